/*
 * Tracks a resource node's health, hides its visual children when health reaches zero, and
 * restores them after a delay through an RPC.
 */
using UnityEngine;
using System.Collections;
using CodeStage.AntiCheat.ObscuredTypes;

public class can : MonoBehaviour {
	public ObscuredInt canz = 100;
	public ObscuredString ismim;
	public GameObject alt1;
	public GameObject alt2;
	public GameObject alt3;
	public GameObject dd;
	public GameObject sd;
	public GameObject sf;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

	}
	[RPC]
	public void canazalt(){
		// The name is read once on the first hit, and for kaya the Rock1 child is found; the other
		// names keep whatever alt1 and alt2 already hold.
		if (alt1 == null) {
			ismim = this.gameObject.name;
			switch((string)ismim){
			case "kaya":
				alt1 = this.transform.FindChild ("Rock1").gameObject;
				break;
			case "agac":
				break;
			case "cimen":
				break;
			}
				}
		// Each hit removes 50, so a node starting at 100 is emptied on the second hit.
		canz -= 50;
		if (canz <= 0) {
			canz = 0;
			switch((string)ismim){
			case "kaya":
				alt1.gameObject.active = false;				
				break;
			case "agac":
				alt1.gameObject.active = false;
				break;
			case "cimen":
				alt1.gameObject.active = false;
				alt2.gameObject.active = false;
				break;
				}
			StartCoroutine(say());
		}
	}
	IEnumerator say(){
		yield return new WaitForSeconds(500);
		// After 500 seconds, every other peer runs kendiniac; RPCMode.Others excludes the caller
		// itself.
		GetComponent<NetworkView>().RPC("kendiniac",RPCMode.Others);
		}
	[RPC]
	public void kendiniac(){
		canz = 100;
		switch((string)ismim){
		case "kaya":
			alt1.gameObject.active = true;				
			break;
		case "agac":
			alt1.gameObject.active = true;
			break;
		case "cimen":
			alt1.gameObject.active = true;
			alt2.gameObject.active = true;
			break;
		}
	}
}
