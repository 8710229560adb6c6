using UnityEngine;

// On "Data", enabled on the host: a player who drops is marked offline in the backend, unless
// another connected player's character still carries the name (a second device sent back).
public class onlinekontrol : MonoBehaviour {

	void OnPlayerDisconnected(NetworkPlayer player) {
		GameObject[] playerlar = GameObject.FindGameObjectsWithTag("Player");
		for (int i = 0; i < playerlar.Length; i++) {
			if (playerlar[i].GetComponent<NetworkView>().owner == player && !baskasinda(playerlar, player, playerlar[i].name)) {
				GameObject.Find("Server").GetComponent<Serverislemci>().ciktimben(playerlar[i].name);
			}
		}
	}

	bool baskasinda(GameObject[] playerlar, NetworkPlayer player, string isim) {
		for (int i = 0; i < playerlar.Length; i++) {
			if (playerlar[i].name == isim && playerlar[i].GetComponent<NetworkView>().owner != player) {
				return true;
			}
		}
		return false;
	}
}
