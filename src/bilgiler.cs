/*
 * Holds an item's ammo, name, spawn point and used flag, set through RPCs, and removes the item if
 * it stays unnamed or untagged.
 */
using UnityEngine;
using System.Collections;
using CodeStage.AntiCheat.ObscuredTypes;

public class bilgiler : MonoBehaviour {
	public ObscuredInt kacmermi;
	public ObscuredString ismim;
	public GameObject spawnim;
	public bool kullanildim;
	// Use this for initialization
	void Start () {
		StartCoroutine (kontroletitem ());
		
	}
	/// <summary>
	/// Three seconds after Start, an item that still has no name is destroyed.
	/// </summary>
	IEnumerator kontroletitem (){
		yield return new WaitForSeconds (3);
		if (ismim == null || ismim == string.Empty) {
			Destroy (this.gameObject);
				}
		}
	
	// Update is called once per frame
	void Update () {
		// The kac RPC tags the object as item; while it is Untagged, it is destroyed on the next
		// frame.
		if (this.gameObject.tag == "Untagged") {
			Destroy (this.gameObject);		
		}
	}
	[RPC]
	void kac(int s){
		this.gameObject.tag = "item";
		kacmermi = s;
	}
	[RPC]
	void isim(string s){
		ismim = s;
	}
	[RPC]
	void kullanildimmi(bool s){
		kullanildim = s;
	}
	[RPC]
	void kaybol(){
		// Only the server marks the item used, notifies its spawn point's peers and destroys it
		// network-wide.
		if(Network.isServer){
			kullanildim = true;
			if(spawnim != null){
				spawnim.GetComponent<NetworkView>().RPC("lootumyok",RPCMode.Others);
			}
			Network.Destroy(this.GetComponent<NetworkView>().viewID);
		}
	}
}
