/*
 * Receives a streamed snapshot of item and zombie state over RPCs and applies it to the matching
 * local objects. Size RPCs allocate parallel arrays. Each per-entry RPC writes into the slot
 * chosen by a counter, and a matching increment RPC moves that counter on. A finish RPC raises a
 * flag, and Update then resets the counter and runs ekle or zomekle. Those two methods match each
 * received view ID against the cached tagged objects. Every RPC shares the same counters and
 * arrays, so entries must arrive in the sender's order.
 */
using UnityEngine;

public class baglanti : MonoBehaviour {
	public GameObject[] itemler;
	public GameObject[] itemlerim;
	public GameObject[] zombiler;
	public GameObject[] zombispawn;
	public GameObject[] itemspawn;
	public GameObject[] silinecekitemler;
	public GameObject[] silinecekzombiler;
	public GameObject item;
	public GameObject kendim;
	public GameObject zombi;
	
	public bool bittimi;
	public bool zombittimi;
	/// <summary>
	/// The size of 99 holds only until a size RPC replaces these arrays; the bounds checks drop any
	/// entry past the current length.
	/// </summary>
	public NetworkViewID[] viewIDler = new NetworkViewID[99];
	public NetworkViewID[] zomviewIDler = new NetworkViewID[99];
	public Vector3[] vectorler = new Vector3[99];
	public Vector3[] zomvectorler = new Vector3[99];
	public Quaternion[] rotlar = new Quaternion[99];
	public int[] mermiler = new int[99];
	public string[] isimler = new string[99];
	/// <summary>
	/// Slot index for item RPCs: itemviewid, itemvectorler, itemrotation, itemisim and itemmermi
	/// all write at it, and kontrolart advances it, so one item's five values share a slot.
	/// </summary>
	private int kontrol;
	private int zomkontrol;
	// Use this for initialization
	void Start () {
		kontrol = 0;
		itemler = GameObject.FindGameObjectsWithTag ("item");
		zombiler = GameObject.FindGameObjectsWithTag ("zombis");
		zombispawn = GameObject.FindGameObjectsWithTag ("zombispawn");
		itemspawn = GameObject.FindGameObjectsWithTag("loot");
	}
	[RPC]
	public void zomvecrotidlen (int s){
		// Negative sizes become zero, so creating the arrays never throws; with length 0, every
		// later write is skipped by the bounds checks.
		s = Mathf.Max (s, 0);
		zomviewIDler = new NetworkViewID[s];
		zomvectorler = new Vector3[s];
	}
	[RPC]
	public void vecrotidlen(int s){
		s = Mathf.Max (s, 0);
		viewIDler = new NetworkViewID[s];
		vectorler = new Vector3[s];
		rotlar = new Quaternion[s];
	}
	[RPC]
	public void isimlen(int s){
		isimler = new string[Mathf.Max (s, 0)];
	}
	[RPC]
	public void mermilen(int s){
		mermiler = new int[Mathf.Max (s, 0)];
	}
	[RPC]
	public void bitti(bool s){
		bittimi = s;
		// Update undoes this increment by resetting kontrol to 0 before ekle reads the arrays.
		kontrol++;
	}
	[RPC]
	public void zombitti(bool s){
		zombittimi = s;
		zomkontrol++;
	}
	[RPC]
	public void itemviewid (NetworkViewID s){
		if (kontrol >= 0 && kontrol < viewIDler.Length) {
			viewIDler[kontrol] = s;
		}
	}
	[RPC]
	public void zomitemviewid (NetworkViewID s){
		if (zomkontrol >= 0 && zomkontrol < zomviewIDler.Length) {
			zomviewIDler[zomkontrol] = s;
		}
	}
	[RPC]	
	public void itemvectorler (Vector3 s){
		if (kontrol >= 0 && kontrol < vectorler.Length) {
			vectorler[kontrol] = s;
		}
	}
	[RPC]	
	public void zomitemvectorler (Vector3 s){
		if (zomkontrol >= 0 && zomkontrol < zomvectorler.Length) {
			zomvectorler[zomkontrol] = s;
		}
	}
	[RPC]
	public void itemrotation (Quaternion s){
		if (kontrol >= 0 && kontrol < rotlar.Length) {
			rotlar[kontrol] = s;
		}
	}
	[RPC]
	public void itemisim (string s){
		if (kontrol >= 0 && kontrol < isimler.Length) {
			isimler[kontrol] = s;
		}
	}
	[RPC]
	public void itemmermi (int s){
		if (kontrol >= 0 && kontrol < mermiler.Length) {
			mermiler[kontrol] = s;
		}
	}
	[RPC]
	public void kontrolart(int s){
		kontrol += 1;
	}
	[RPC]
	public void zomkontrolart(int s){
		zomkontrol += 1;
	}
	// Update is called once per frame
	void Update () {
		// Items are applied before zombies within a frame; zomekle then refreshes the cached item
		// and zombie lists, so a later ekle matches against objects present at that time.
		if(bittimi){
			zombispawn = GameObject.FindGameObjectsWithTag ("zombispawn");
			bittimi = false;
			kontrol = 0;
			ekle ();
		}
		if (zombittimi) {
			zombittimi = false;
			zomkontrol = 0;
			zomekle();
		}
	}
	public void ekle(){
		for(int a = 0 ; a < viewIDler.Length ; a++){
			// Stops at the shortest parallel array: with 5 view IDs but 3 names, only slots 0 to 2
			// are applied.
			if(a >= isimler.Length || a >= mermiler.Length || a >= vectorler.Length || a >= rotlar.Length){
				break;
			}
			for(int b = 0 ; b < itemler.Length ; b++){
				// Every object whose view ID matches gets the slot's name, ammo, pose and a parent
				// under the object named itemler.
				if(itemler[b].GetComponent<NetworkView>().viewID == viewIDler[a]){
					item = itemler[b];
					item.gameObject.name = isimler[a];
					item.GetComponent<bilgiler>().ismim = isimler[a];
					item.GetComponent<bilgiler>().kacmermi = mermiler[a];
					item.transform.position = vectorler[a];
					item.transform.rotation = rotlar[a];
					item.active = true;
					item.transform.parent = GameObject.Find("itemler").gameObject.transform;
					itemleriac(item);
				}
			}
		}
	}
	public void zomekle(){
		for(int a = 0 ; a < zomviewIDler.Length ; a++){
			if(a >= zomvectorler.Length){
				break;
			}
			for(int b = 0 ; b < zombiler.Length ; b++){
				if(zombiler[b].GetComponent<NetworkView>().viewID == zomviewIDler[a]){
					zombi = zombiler[b];
					zombi.transform.position = zomvectorler[a];
					zombi.transform.parent = GameObject.Find("zombiler").gameObject.transform;
				}
			}
		}

		// Refreshing here lets the next ekle and zomekle see objects spawned since Start; after
		// that, the player's Craft and Neyebakiyorum are turned on.
		itemler = GameObject.FindGameObjectsWithTag ("item");
		zombiler = GameObject.FindGameObjectsWithTag ("zombis");
		kendim.GetComponent<Craft>().camac();
		kendim.GetComponentInChildren<Neyebakiyorum> ().enabled = true;
	}
	public void itemleriac(GameObject s){
		s.active = true;
		// Sets the item's kendinikapa flag while the object is active.
		s.GetComponent<kendinikapa>().kapatma = true;
				
		s.active = true;
	}
}
