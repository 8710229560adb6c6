using UnityEngine;

// On "Data", enabled on the host: a player who drops is marked offline in the backend.
public class onlinekontrol : MonoBehaviour {

	void OnPlayerDisconnected(NetworkPlayer player) {
		GameObject[] playerlar = GameObject.FindGameObjectsWithTag("Player");
		for (int i = 0; i < playerlar.Length; i++) {
			if (playerlar[i].GetComponent<NetworkView>().owner == player) {
				GameObject.Find("Server").GetComponent<Serverislemci>().ciktimben(playerlar[i].name);
			}
		}
	}
}
