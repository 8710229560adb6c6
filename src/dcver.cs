/*
 * Sends a dc RPC to other peers once each time dcat is set, either through every Player-tagged
 * object or only through dcplayer.
 */
using UnityEngine;

public class dcver : MonoBehaviour {
	public NetworkView dcplayer;
	public bool herkesemi;
	public bool dcat;
	GameObject[] playerlar;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(dcat){
			// Cleared first so that one request sends only once.
			dcat = false;
						if(herkesemi){
				playerlar = GameObject.FindGameObjectsWithTag("Player");
				for(int a = 0 ; a < playerlar.Length ; a++){
					playerlar[a].GetComponent<NetworkView>().RPC("dc",RPCMode.Others);
				}
				
			}else{
				dcplayer.RPC("dc",RPCMode.Others);
				
			}
			
		}
	}
}
