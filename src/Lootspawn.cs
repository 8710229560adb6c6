/*
 * ilkdog picks a random prefab from lootlar, network-instantiates it at the point and sends its
 * name and ammo count to all peers as buffered RPCs. On the server, once the spawned item is gone,
 * Update starts one wait of sure seconds before ilkdog spawns again.
 */
using UnityEngine;
using System.Collections;

// On each "loot" point: spawns a random item, and on the host a new one once it is taken.
public class Lootspawn : MonoBehaviour {

	public GameObject[] lootlar;
	public GameObject lootum;
	public float sure = 300;

	bool dogdu;
	/// <summary>
	/// bekliyor keeps Update from starting a second wait while one runs; dogdu keeps it idle before
	/// the first ilkdog.
	/// </summary>
	bool bekliyor;

	void Update () {
		if (Network.isServer && dogdu && lootum == null && !bekliyor) {
			bekliyor = true;
			StartCoroutine(yenidog());
		}
	}

	IEnumerator yenidog() {
		yield return new WaitForSeconds(sure);
		bekliyor = false;
		ilkdog();
	}

	public void ilkdog() {
		dogdu = true;
		GameObject secilen = lootlar[Random.Range(0, lootlar.Length)];
		lootum = Network.Instantiate(secilen, transform.position, transform.rotation, 0) as GameObject;
		lootum.GetComponent<bilgiler>().spawnim = gameObject;
		lootum.GetComponent<NetworkView>().RPC("isim", RPCMode.AllBuffered, (string)secilen.GetComponent<bilgiler>().ismim);
		lootum.GetComponent<NetworkView>().RPC("kac", RPCMode.AllBuffered, (int)secilen.GetComponent<bilgiler>().kacmermi);
	}

	/// <summary>
	/// Clearing lootum is what lets Update see the item gone.
	/// </summary>
	[RPC]
	void lootumyok() {
		lootum = null;
	}
}
