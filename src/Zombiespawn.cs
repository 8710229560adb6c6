using UnityEngine;
using System.Collections;

// On each "zombispawn" point: spawns a zombie, and on the host a new one once it has died.
public class Zombiespawn : MonoBehaviour {

	public GameObject zombi;
	public GameObject lootum;
	public float sure = 60;

	bool dogdu;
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
		lootum = Network.Instantiate(zombi, transform.position, transform.rotation, 0) as GameObject;
		lootum.GetComponent<kontrol>().spawnim = gameObject;
	}
}
