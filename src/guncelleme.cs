/*
 * Sends newly joined players the full item and zombie state. A connection sets a flag, and Update
 * then looks for a player whose Craft.yollabana is set and adds it to gidecek. For every listed
 * player, it streams the item array sizes, then each item's pose, view ID, name and ammo. It then
 * streams zombie positions and view IDs. The order matches how the baglanti receivers count slots.
 */
using UnityEngine;

public class guncelleme : MonoBehaviour {
	public GameObject[] itemler;
	public GameObject[] playerlar;
	public GameObject[] yenilist;
	/// <summary>
	/// Players already synced; the list grows by one per match and is resent in full each time.
	/// </summary>
	public GameObject[] gidecek;
	public GameObject[] gyedek;
	public GameObject[] pyedek;
	public GameObject[] zombiler;
	public string[] itemisim;
	public int[] itemmermi;

	bool kontrol;
	int silinecek;
	// Use this for initialization
	void Start () {
		playerlar = GameObject.FindGameObjectsWithTag ("Player");
	}
	
	// Update is called once per frame
	void Update () {
		// If no player has yollabana set, the flag stays on and the scan repeats every frame.
		if (kontrol) {
			playerlar = GameObject.FindGameObjectsWithTag("Player");
						for (int z = 0; z < playerlar.Length; z++) {
								// Objects named beden or kafa carry the Player tag but are
								// skipped.
								if (playerlar [z].gameObject.name != "beden" && playerlar [z].gameObject.name != "kafa"  && playerlar[z].GetComponent<Craft>().yollabana) {
					playerlar [z].GetComponent<NetworkView> ().RPC("yollabana",RPCMode.All);
										kontrol = false;
										itemler = GameObject.FindGameObjectsWithTag ("item");
					zombiler = GameObject.FindGameObjectsWithTag("zombis");
										gyedek = gidecek;
										// Grows by copying: with 2 entries, a 3-slot array is
										// made, slots 0 and 1 are copied, and the new player is
										// stored at 2.
										gidecek = new GameObject[gidecek.Length + 1];
										for (int y = 0; y < gyedek.Length; y++) {
												gidecek [y] = gyedek [y];
										}
										gidecek [gyedek.Length] = playerlar [z];
										// Names and ammo are captured once, so every recipient
										// gets the same values at index x.
										itemmermi = new int[itemler.Length];
										itemisim = new string[itemler.Length];
										for (int u = 0; u < itemler.Length; u++) {
												itemmermi [u] = itemler [u].GetComponent<bilgiler> ().kacmermi;
												itemisim [u] = itemler [u].GetComponent<bilgiler> ().ismim;
										}
					for(int i = 0 ; i < gidecek.Length ; i++){
						if(gidecek[i].gameObject.name != "beden"  && gidecek[i].gameObject.name != "kafa"){
							gidecek[i].GetComponent<NetworkView>().RPC("vecrotidlen",RPCMode.Others,itemler.Length);
							gidecek[i].GetComponent<NetworkView>().RPC("isimlen",RPCMode.Others,itemisim.Length);
							gidecek[i].GetComponent<NetworkView>().RPC("mermilen",RPCMode.Others,itemmermi.Length);
						// Each item's values go out before kontrolart, so the receiver writes them
						// into one slot and then advances to the next.
						for(int x = 0 ; x < itemler.Length ; x++){
							gidecek[i].GetComponent<NetworkView>().RPC("itemvectorler",RPCMode.Others,itemler[x].transform.position);
							gidecek[i].GetComponent<NetworkView>().RPC("itemrotation",RPCMode.Others,itemler[x].transform.rotation);
							gidecek[i].GetComponent<NetworkView>().RPC("itemviewid",RPCMode.Others,itemler[x].GetComponent<NetworkView>().viewID);
							gidecek[i].GetComponent<NetworkView>().RPC("itemisim",RPCMode.Others,itemisim[x]);
							gidecek[i].GetComponent<NetworkView>().RPC("itemmermi",RPCMode.Others,itemmermi[x]);
							gidecek[i].GetComponent<NetworkView>().RPC("kontrolart",RPCMode.Others,1);
						}
							// Sent after the last item, so the receiver's Update applies the batch
							// once every slot has been written.
							gidecek[i].GetComponent<NetworkView>().RPC("bitti",RPCMode.Others,true);

							gidecek[i].GetComponent<NetworkView>().RPC("zomvecrotidlen",RPCMode.Others,zombiler.Length);
							for(int q = 0 ; q < zombiler.Length ; q++){
								gidecek[i].GetComponent<NetworkView>().RPC("zomitemvectorler",RPCMode.Others,zombiler[q].transform.position);
								gidecek[i].GetComponent<NetworkView>().RPC("zomitemviewid",RPCMode.Others,zombiler[q].GetComponent<NetworkView>().viewID);
								gidecek[i].GetComponent<NetworkView>().RPC("zomkontrolart",RPCMode.Others,1);
							}
							gidecek[i].GetComponent<NetworkView>().RPC("zombitti",RPCMode.Others,true);
						}
					}
				}
			}
		}
	}
	
	void OnPlayerConnected(NetworkPlayer player) {
		kontrol = true;
	}
	void OnPlayerDisconnected(NetworkPlayer player) {
		silinecek = 0;
	}
}
