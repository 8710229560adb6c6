/*
 * Runs the local player's inventory, crafting resources, survival stats and session lifecycle.
 * Items and the three resources (tahta, ot, kaya) are kept as '%'-separated "name&value" strings
 * in ObscuredPrefs, split into lists at Start and written back by the *textle methods after each
 * change. Update compares tahta, ot, kaya and can against their *yedek copies to push changes into
 * craftlist, the UI and the save. Timed coroutines drain hunger and thirst, play voice lines, show
 * ads and check online status, while network RPCs keep other peers in sync.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine.UI;
using System.Text;


public class Craft : MonoBehaviour {
public bool yollabana=true;    
	public AudioClip[] seslendirmeler;
	
	public bool testicinb;
	
	public GameObject haritasprite;
	public GameObject testicin;
	
	public GameObject anamenu;
	
	public GameObject spawnkoruma;
	public GameObject harita;
	public GameObject kovalayan;
	public ObscuredInt mermi;
	public GameObject[] silahmodeller;
	
	public GameObject[] itemler;
	
	public GameObject craftmenu;
	public GameObject tahtatext;
	public GameObject ottext;
	public GameObject kayatext;
	
	/// <summary>
	/// Pieces of craftText split on '%'; the default text yields four pieces, the last one empty.
	/// </summary>
	public string[] craftfull = new string[3];
	
	
	public GameObject kutu;
	public GameObject touch;
	
	
	
	/// <summary>
	/// Each entry is "name&amp;value", for example "AAKM&amp;30"; the list is capped at 20 by
	/// itemeklez.
	/// </summary>
	public List<string> inventory=new List<string>();
	/// <summary>
	/// Name parts of the inventory entries, in the same order, used by itemsil to pick which
	/// entries may be removed.
	/// </summary>
	public List<string> inventorymermisiz=new List<string>();
	
	/// <summary>
	/// Holds resource entries at fixed positions: 0 tahta, 1 ot, 2 kaya, followed by the empty
	/// piece left after the trailing '%'.
	/// </summary>
	public List<string> craftlist=new List<string>();
	
	public GameObject cam;
	
	public string itemText;
	public string craftText;
	public string[] craftayrilan;
	public string[] fullName;
	public string[] fullName2;
	public string[] ayrilantext;
	
	public string birlesmis;
	public string craftbirlesmis;
	
	public GameObject menu;
	public GameObject menu2;

	public GameObject spawnnoktasi;
	
	public GameObject kamera;
	
	public GameObject menu3;
	
	public GameObject atilanobje;

	
	public GameObject inv;
	
	
	public ObscuredInt aclik = 100;
	public ObscuredInt susuzluk = 100;
	
	public ObscuredInt can;
	/// <summary>
	/// Last health value seen by Update; a difference from can triggers the hit effect and the
	/// death check.
	/// </summary>
	public ObscuredInt canyedek;
	
	
	
	
	
	
	
	public bool eklendi = false;
	public bool ds;
	public bool teksefer=false;
	
	
	
	public ObscuredInt tahta = 0;
	
	public ObscuredInt ot = 0;
	public ObscuredInt kaya = 0;
	
	/// <summary>
	/// Shadow copies compared every frame so craftguncelle runs only when a resource count actually
	/// changes.
	/// </summary>
	public ObscuredInt tahtayedek = 0;
	public ObscuredInt otyedek = 0;
	
	public ObscuredInt kayayedek = 0;
	
	
	
	/// <summary>
	/// eldeki is a 1-based slot, so the entry in hand is inventory[eldeki-1]; itemcagir stores its
	/// value part in "cagirilandeger", which is parsed back here as the ammo count.
	/// </summary>
	public ObscuredInt mermigetir() {
		
		mermi=0;
		itemcagir(
	            inv.GetComponent<inventoryresimislemci>().eldeki-1
	            );
		
		mermi=int.Parse(ObscuredPrefs.GetString("cagirilandeger"));
		
		return mermi;
	}
	
	/// <summary>
	/// Returns true only when kovalayan is null and no other player stands within 100 units while
	/// four or more players exist.
	/// </summary>
	public bool reklamsorgu() {
		
		
		bool gelebilirmi=false;
		
		
		GameObject[] players= GameObject.FindGameObjectsWithTag("Player");
		
		
		if(kovalayan==null) {
			gelebilirmi=true;
			
		}
		else {
			
			gelebilirmi=false;
			
		}
		
		
		// With fewer than four players the distance check is skipped, and the result depends only
		// on kovalayan.
		if(players.Length>=4){
			for (int s = 0; s < players.Length; s++) {
				
				float distance= Vector3.Distance(this.gameObject.transform.position,players[s].gameObject.transform.position);
				// Any other player within 100 stops the ad; the player's own character is skipped.
				if(distance<100 && players[s]!=this.gameObject){
					gelebilirmi=false;
					
					
					// Each nearby player sets reksay and starts a 200 second timer, but
					// beklemedeyim2 clears the flag, so one pending wait shows at most one ad.
					reksay=true;
					
					StartCoroutine(beklemedeyim2());
				}
			}
		}
		return gelebilirmi;
		
	}
	
	
	/// <summary>
	/// Order matters here: inv must be found before itemleriayir and craftayir run, because both
	/// refresh the inventory display through it.
	/// </summary>
	void Start () {
		
		
		// Health and its shadow copy are re-synced several times below, so the canver RPCs do not
		// count as damage in Update.
		canyedek=can;
		
		PlayerPrefs.SetInt("ops",0);
		
		

		StartCoroutine(kontroletonline());


		
		GetComponent<NetworkView>().RPC("kimimben",RPCMode.AllBuffered,ObscuredPrefs.GetString("kullaniciadi"));
		benimsurem=ObscuredPrefs.GetInt("benimsurem");
		inv = GameObject.Find("Inventory");
		
		inv.GetComponent<inventoryresimislemci>().craftobje=this.gameObject;
		ObscuredPrefs.onAlterationDetected = OnCheatingDetected;
		
		PlayerPrefs.SetInt("hareketizin",1);
		bekliyor=true;
		
		GameObject.Find("Data").GetComponent<agaclar>().dd=this.gameObject;
		GameObject.Find("Data").GetComponent<agaclar>().uzaklik();
		anim = GetComponentInChildren<Animator>();
		
		
		// The two menus are moved under a new empty root object.
		GameObject menuler = new GameObject();
		menu.transform.parent=menuler.transform;
		menu2.transform.parent=menuler.transform;
		
		
		
		
		// An empty save, or one with only two resources, is replaced with all three at zero, so
		// craftlist always has a slot for kaya.
		if(ObscuredPrefs.GetString("crafttext")==string.Empty || ObscuredPrefs.GetString("crafttext")==null || ObscuredPrefs.GetString("crafttext")=="tahta&0%ot&0%") {
			ObscuredPrefs.SetString("crafttext","tahta&0%ot&0%kaya&0%");
			
		}
		craftText=ObscuredPrefs.GetString("crafttext");
		
		
		
		itemText=ObscuredPrefs.GetString("itemtext");
		anamenu= GameObject.Find("Anamenu");
		menu3=GameObject.Find("Canvas");
		
		
		
		
		
		craftmenu=GameObject.Find("craftmenu");
		tahtatext=GameObject.Find("tahtatext");
		ottext=GameObject.Find("ottext");
		kayatext=GameObject.Find("kayatext");
		
		
		
		
		itemleriayir();
		craftayir();
		
		// A stored health of zero forces the stats to be reset below.
		if(ObscuredPrefs.GetInt("can")==0) {
			ObscuredPrefs.SetInt("canyenileyebilir",1);
		}
		
		// The values 0 and 1 mean the stats need a reset; writing 11 marks them as set up, so
		// later starts restore the saved health, hunger and thirst instead.
		if(ObscuredPrefs.GetInt("canyenileyebilir")==0 || ObscuredPrefs.GetInt("canyenileyebilir")==1) {
			ObscuredPrefs.SetInt("canyenileyebilir",11);
			ObscuredPrefs.SetInt("aclik",100);
			ObscuredPrefs.SetInt("susuzluk",100);
			aclik=100;
			susuzluk=100;
			// Starting health depends on the chosen character: 0 gives 100, 1 and 2 give 110, 3
			// and 4 give 120; any other index sends no canver.
			if(ObscuredPrefs.GetInt("secilenkarakter")==0) {
				GetComponent<NetworkView>().RPC("canver",RPCMode.AllBuffered,100);
				ObscuredPrefs.SetInt("can",100);
			}
			else if(ObscuredPrefs.GetInt("secilenkarakter")==1) {
				GetComponent<NetworkView>().RPC("canver",RPCMode.AllBuffered,110);
				ObscuredPrefs.SetInt("can",110);
			}
			else if(ObscuredPrefs.GetInt("secilenkarakter")==2) {
				GetComponent<NetworkView>().RPC("canver",RPCMode.AllBuffered,110);
				ObscuredPrefs.SetInt("can",110);
			}
			else if(ObscuredPrefs.GetInt("secilenkarakter")==3) {
				GetComponent<NetworkView>().RPC("canver",RPCMode.AllBuffered,120);
				ObscuredPrefs.SetInt("can",120);
			}
			else if(ObscuredPrefs.GetInt("secilenkarakter")==4) {
				GetComponent<NetworkView>().RPC("canver",RPCMode.AllBuffered,120);
				ObscuredPrefs.SetInt("can",120);
			}
			
			
			canyedek=can;
			
		}
		else {
			canyedek=can;
			GetComponent<NetworkView>().RPC("canver",RPCMode.AllBuffered,ObscuredPrefs.GetInt("can"));
			aclik=ObscuredPrefs.GetInt("aclik");
			susuzluk=ObscuredPrefs.GetInt("susuzluk");
		}
		
		
		
		
		
		craftmenu.SetActive(false);
		
		
		
		
		
		
		
		GetComponent<FPSPlayerControl>().inv=inv;
		
		StartCoroutine(hayattakal());
				
		PlayerPrefs.SetInt("hareketizin",1);
		
		GameObject.Find("Data").GetComponent<agaclar>().dd=this.gameObject;
		


		
		StartCoroutine(reklamsay());

		
		
		// Character 0 never starts the voice line timer.
		if(ObscuredPrefs.GetInt("secilenkarakter")!=0) {
			
			StartCoroutine(konusmasay());
		}
		
		
		
		
		haritasprite.SetActive(true);
		
		
		
		
		
		
		canyedek=can;
		
		inv.GetComponent<inventoryresimislemci>().saglikvbyenile();
		
	}
	/// <summary>
	/// Leaves the match: it announces the exit, saves the inventory and craft strings, shows the
	/// banner and destroys every object tagged "zombis" or "item" in this scene.
	/// </summary>
	public void oyundancikiyorum() {
		GetComponent<NetworkView>().RPC("spawnac",RPCMode.AllBuffered);
		
		PlayerPrefs.SetInt("hareketizin",0);
		
		GameObject.Find("Server").GetComponent<NetworkView>().RPC("ciktimben",RPCMode.AllBuffered,""+ObscuredPrefs.GetString("kullaniciadi"));
		
		
		
		
		menu.SetActive(false);
		menu2.SetActive(false);
		menu3.SetActive(false);
		
		bilgileriyolla();
		
		
		craftmenu.SetActive(true);
		GetComponent<FPSPlayerControl>().crossd.SetActive(true);
		
		
		
		
		
		// ops=1 stops the disconnect watchdog in Update from sending the player back to the menu.
		PlayerPrefs.SetInt("ops",1);
		
		PlayerPrefs.SetInt("cikmayibekliyorum",1);
		
		GameObject.Find("Data").GetComponent<AndroidAdMobBannerInterstitial>().ShowBanner();
		
		GameObject[] destroy = GameObject.FindGameObjectsWithTag("zombis");
		GameObject[] destroy2 = GameObject.FindGameObjectsWithTag("item");
		
		
		for (var i = 0; i < destroy.Length; i++) {
			Destroy(destroy[i]);
		}
		for (var i = 0; i < destroy2.Length; i++) {
			Destroy(destroy2[i]);
		}
		
		
		
		
		
	}
	
	
	[RPC]
	public void atbeni() {
		
		transform.parent=GameObject.Find("insanlar").gameObject.transform;
		
	}
	
	/// <summary>
	/// Only raises a flag; Update turns it into a damage RPC equal to the full current health.
	/// </summary>
	void OnCheatingDetected() {
		
		ObscuredPrefs.SetInt("kendinioldur",1);
		
		
		
		
		
	}
	
	/// <summary>
	/// Posts to the backend until the reply is a number of zero or more. Zero announces this player
	/// to the server; any other value disconnects and loads the menu.
	/// </summary>
	IEnumerator kontroletonline() {
		
		while(true){
					
			
			WWWForm form = new WWWForm();
			form.AddField("komut", "onlinegel");
			form.AddField("kullaniciadi", ObscuredPrefs.GetString("kullaniciadi"));
			
			var url = "http://gamebackend.example/zombiedb.php";
			
			WWW w= new WWW(url, form);
			
			yield return w;
			
			if(w.text!=null) {
				// An answer that is not a number counts as not free.
				int online;
				ObscuredPrefs.SetInt("online",int.TryParse(w.text, out online) ? online : 1);
			}
			// A negative reply keeps the loop running, and another request is sent straight away.
			if(ObscuredPrefs.GetInt("online")>=0) {
				break;
			}
			
		}
		
		if(ObscuredPrefs.GetInt("online")==0) {
			
			GameObject.Find("Server").GetComponent<NetworkView>().RPC("geldimben",RPCMode.AllBuffered,""+ObscuredPrefs.GetString("kullaniciadi"));
			
		}
		else {
			Network.Disconnect();
			Application.LoadLevel("menu");
		}
		
	}
	
	/// <summary>
	/// Every 200 seconds a random clip index in [0, seslendirmeler.Length) is broadcast, and the
	/// coroutine then restarts itself.
	/// </summary>
	IEnumerator konusmasay() {
		
		yield return new WaitForSeconds(200);
		
		GetComponent<NetworkView>().RPC("konus",RPCMode.AllBuffered,UnityEngine.Random.Range(0,seslendirmeler.Length));
		
		StartCoroutine(konusmasay());
	}
	
	/// <summary>
	/// Ad cycle: after 600 seconds it shows an ad if reklamsorgu allows it, otherwise it retries
	/// every 60 seconds through beklemedeyim, and after each shown ad it starts over at 600.
	/// </summary>
	IEnumerator reklamsay() {
		yield return new WaitForSeconds(600);
		
		bool gelebilirmi=reklamsorgu();
		
		if(gelebilirmi) {
			
			reklamgel();
			
			StartCoroutine(reklamsay());
		}
		else {
			
			
			
			StartCoroutine(beklemedeyim());
			
		}
		
		
	}
	
	IEnumerator beklemedeyim() {
		yield return new WaitForSeconds(60);
		
		bool gelebilirmi=reklamsorgu();
		
		if(gelebilirmi) {
			
			reklamgel();
			
			StartCoroutine(reklamsay());
		}
		else {
			
			StartCoroutine(beklemedeyim());
			
		}
	}
	public bool reksay;
	/// <summary>
	/// Delayed ad armed by reklamsorgu; it fires only if reksay is still set after 200 seconds.
	/// </summary>
	IEnumerator beklemedeyim2() {
		yield return new WaitForSeconds(200);
		if(reksay) {
			reksay=false;
			reklamgel();
		}
	}
	
	/// <summary>
	/// Sends spawnac over the network before the ad and sets "reklamactim" in the prefs.
	/// </summary>
	void reklamgel() {
		GetComponent<NetworkView>().RPC("spawnac",RPCMode.AllBuffered);
		ObscuredPrefs.SetInt("reklamactim",1);
		GameObject.Find("Data").GetComponent<AndroidAdMobBannerInterstitial>().ShowBanner();
		
	}
	
	
	
	
	/// <summary>
	/// Every 20 seconds hunger and thirst drop by 1 through rpcler and the health display is
	/// refreshed; the coroutine restarts itself.
	/// </summary>
	IEnumerator hayattakal() {
		yield return new WaitForSeconds(20);
		GetComponent<rpcler>().acliksusuzlukazalt(1);
		inv.GetComponent<inventoryresimislemci>().saglikvbyenile();
		
		StartCoroutine(hayattakal());
	}
	
	
	public bool bekliyor;
	
	public void camac() {
		cam.SetActive(true);
		// A stored draw distance of 0 means it was never set, so 2000 is used as the default.
		if(ObscuredPrefs.GetFloat("uzaklikmesafem")==0) {
			ObscuredPrefs.SetFloat("uzaklikmesafem",2000);
		}
		
		cam.GetComponent<Camera>().farClipPlane=ObscuredPrefs.GetFloat("uzaklikmesafem");
		
		
		
		
		
		anamenu.SetActive(false);
		touch.SetActive(true);
		
		// Deactivating and reactivating the canvas re-runs the OnDisable and OnEnable of its
		// components.
		GameObject canvas = GameObject.Find("Canvas");
		canvas.SetActive(false);
		canvas.SetActive(true);
		
		GetComponentInChildren<Neyebakiyorum>().enabled=true;
		GetComponent<NetworkView>().RPC("spawnkapa",RPCMode.AllBuffered);
	}
	
	void OnApplicationQuit()
	{
		
		
		
		
		GameObject.Find("Server").GetComponent<NetworkView>().RPC("ciktimben",RPCMode.AllBuffered,""+ObscuredPrefs.GetString("kullaniciadi"));
		
		
	}
	
	public bool disbitti=false;
	ObscuredFloat benimsurem;
	
	public bool bilgisil;
	
	void Update() {
		
		// Frame time builds up to one second, then the stored play-time counter goes up by one and
		// the accumulator resets.
		benimsurem+=Time.deltaTime;
		
		if(benimsurem>=1) {
			benimsurem=0;
			ObscuredPrefs.SetInt("benimsurem",ObscuredPrefs.GetInt("benimsurem")+1);
		}
		
		if(testicinb) {
			testicinb=false;
			
			float distance= Vector3.Distance(this.gameObject.transform.position,testicin.gameObject.transform.position);
			Debug.Log(distance);
		}
		
		
		// Both flags are cleared, so camac runs once for each time disbitti is raised while
		// bekliyor is set.
		if(bekliyor && disbitti) {
			bekliyor=false;
			disbitti=false;
			camac();
		}
		
		if(ObscuredPrefs.GetInt("kendinioldur")==1) {
			ObscuredPrefs.SetInt("kendinioldur",0);
			
			GetComponent<NetworkView>().RPC("damage",RPCMode.AllBuffered,(int)can);
		}
		
		// While not connected and not leaving on purpose (ops 0), a 2 second check is started; if
		// the connection is still missing then, the player is sent back to the menu.
		if(!Network.isServer && !Network.isClient && PlayerPrefs.GetInt("ops")==0) {
			
			
			StartCoroutine(baglantigecikmekontrol());
			
			
			
		}
		
		// ops=2 removes this player and re-enables the AudioListener on Data, so the scene still
		// has one.
		if(PlayerPrefs.GetInt("ops")==2)
		{
			Destroy(this.gameObject);
			GameObject.Find("Data").GetComponent<AudioListener>().enabled = true;
		}
		
		// The index passed to craftguncelle is the resource's fixed slot in craftlist.
		if(tahta!=tahtayedek) {
			tahtayedek=tahta;
			craftguncelle(0,"tahta",tahta);
			
		}
		
		if(ot!=otyedek) {
			otyedek=ot;
			craftguncelle(1,"ot",ot);
		}
		
		if(kaya!=kayayedek) {
			kayayedek=kaya;
			craftguncelle(2,"kaya",kaya);
			
		}
		
		// Any health change shows the blood effect; health at zero or below broadcasts
		// herseyikapa, which leaves the match after 5 seconds.
		if(can!=canyedek) {
			GetComponent<rpcler>().kanfx.SetActive(true);
			GetComponent<rpcler>().kanfx.GetComponent<kendinikapa>().kapat();
			inv.GetComponent<inventoryresimislemci>().saglikvbyenile();
			if(can<=0) {
				
				GetComponent<NetworkView>().RPC("herseyikapa",RPCMode.AllBuffered);
			}
			
			canyedek=can;
		}
		
		
		
		
		
		
		
	}

    /// <summary>
    /// Hides the inventory and menus, stops the look script and starts the 5 second countdown back
    /// to the menu.
    /// </summary>
    [RPC]
    private void herseyikapa() {
        inv.active = false;
        menu.active = false;
        menu2.active = false;
        menu3.active = false;

        GetComponentInChildren<Neyebakiyorum>().enabled = false;
        StartCoroutine(gerisaycik());
    }

    IEnumerator baglantigecikmekontrol() {
		yield return new WaitForSeconds(2);
		if(!Network.isServer && !Network.isClient) {
			Network.Destroy(gameObject);
			Network.Disconnect();
			Application.LoadLevel("menu");
		}
	}
	
	
	IEnumerator gerisaycik() {
		yield return new WaitForSeconds(5);
		
		Network.Destroy(gameObject);
		Network.Disconnect();
		Application.LoadLevel("menu");
	}
	
	
	
	/// <summary>
	/// Saves both strings, and only while alive flags the data for sending and sets zorunluyolla on
	/// the server object.
	/// </summary>
	public void bilgileriyolla() {
		
		itemleritextle();
		crafttextle();
		
		if(can>0) {
		ObscuredPrefs.SetInt("yolladim",1);
		GameObject.Find("Server").GetComponent<Serverislemci>().zorunluyolla=true;
		}
		
	}
	
	
	/// <summary>
	/// Rebuilds inventory and inventorymermisiz from itemText, skipping the empty piece after the
	/// trailing '%'. For example, "AAKM&amp;30%tahta2&amp;5%" gives two entries.
	/// </summary>
	public void itemleriayir() {
		inventory.Clear();
		if(itemText!=null) {
			
			fullName = itemText.Split('%');
			for (int s = 0; s < fullName.Length; s++) {
				if(s==fullName.Length-1) {
					break;
				}
				inventory.Add(""+fullName[s]);
			}
			
		}
		
		
		
		inventorymermisiz.Clear();
		if(itemText!=null) {
			
			// The number of '&' marks equals the number of entries: the example splits into three
			// pieces, so the loop runs twice and takes the name part of fullName[0] and
			// fullName[1].
			fullName2 = itemText.Split('&');
			for (int s = 0; s < fullName2.Length; s++) {
				if(s==fullName2.Length-1) {
					break;
				}
				ayrilantext=null;
				ayrilantext= fullName[s].Split('&');
				inventorymermisiz.Add(""+ayrilantext[0]);
				
				
			}
			
		}
		
		if(itemText==null) {
			
			inventorymermisiz.Clear();
		inventory.Clear();	
			
		}
		
		
		inv.GetComponent<inventoryresimislemci>().Resimleriguncellesene();
		
		itemleritextle();
	}
	
	/// <summary>
	/// Splits craftText into craftlist, then sends each of the three resource counts over the
	/// network in slot order and saves the text again.
	/// </summary>
	void craftayir() {
		craftlist.Clear();
		if(craftText!=null) {
			
			craftfull = craftText.Split('%');
			for (int s = 0; s < craftfull.Length; s++) {
				craftlist.Add(""+craftfull[s]);
			}
			
		}
		for(int s=0;s<craftfull.Length;s++)
		{
			// The last piece, which is empty, is not parsed, so the switch handles it with the
			// value already stored from slot 2.
			if(s!=craftfull.Length-1) {
				craftcagir(s);
			}
			
			switch(s) {
				case 0:
				GetComponent<NetworkView>().RPC("tahtaguncelle",RPCMode.AllBuffered,int.Parse(ObscuredPrefs.GetString("craftcagirilandeger")));
				break;
				
				case 1:
				GetComponent<NetworkView>().RPC("otguncelle",RPCMode.AllBuffered,int.Parse(ObscuredPrefs.GetString("craftcagirilandeger")));
				break;
				
				case 2:
				GetComponent<NetworkView>().RPC("kayaguncelle",RPCMode.AllBuffered,int.Parse(ObscuredPrefs.GetString("craftcagirilandeger")));
				break;
				
			}
			
		}
		
		
		crafttextle();
	}
	
	/// <summary>
	/// Stores the name and value of craftlist[s] in the prefs, where craftayir reads the value
	/// back.
	/// </summary>
	public void craftcagir(int s) {
		craftayrilan=null;
		craftayrilan = craftlist[s].Split('&');
		ObscuredPrefs.SetString("craftcagirilan", ""+craftayrilan[0]);
		ObscuredPrefs.SetString("craftcagirilandeger", ""+craftayrilan[1]);
		GetComponent<NetworkView>().RPC("sondeger2",RPCMode.AllBuffered,int.Parse(craftayrilan[1]));
		
		
	}
	
	public void crafttextle() {
		craftbirlesmis = null;
		
		// Count-1 leaves out the trailing empty piece, so the text keeps one '%' after each
		// resource, for example "tahta&3%ot&0%kaya&1%".
		for (int s = 0; s < craftlist.Count-1; s++) {
			
			craftbirlesmis = craftbirlesmis + "" + craftlist[s] + "%";
			
			
		}
		craftText=craftbirlesmis;
		ObscuredPrefs.SetString("crafttext", ""+craftbirlesmis);
	}
	
	
	
	/// <summary>
	/// Overwrites the resource's slot, updates its label if it was found, and saves both strings.
	/// </summary>
	public void craftguncelle(int s,string isim,int deger) {
		
		craftlist[s]=""+isim+"&"+deger;
		
		if(isim=="tahta") {
			if(tahtatext!=null) {
				tahtatext.GetComponent<Text>().text=""+deger;
			}
		}
		else if(isim=="ot") {
			if(ottext!=null) {
				ottext.GetComponent<Text>().text=""+deger;
			}
		}
		else if(isim=="kaya") {
			if(kayatext!=null) {
				kayatext.GetComponent<Text>().text=""+deger;
			}
		}
		
		
		itemleritextle();
		crafttextle();
		ObscuredPrefs.SetInt("yolladim",1);
		
	}
	
	
	/// <summary>
	/// An empty inventory leaves birlesmis null, which is saved as an empty string and later splits
	/// back into no entries.
	/// </summary>
	public void itemleritextle() {
		birlesmis = null;
		
		for (int s = 0; s < inventory.Count; s++) {
			
			birlesmis = birlesmis + "" + inventory[s] + "%";
			
			
		}
		itemText=birlesmis;
		ObscuredPrefs.SetString("itemtext", ""+itemText);
	}
	
	/// <summary>
	/// s is a 0-based index; the value part must parse as an int, or the RPC argument throws.
	/// </summary>
	public void itemcagir(int s) {
		
		ayrilantext=null;
		ayrilantext = inventory[s].Split('&');
		ObscuredPrefs.SetString("cagirilan", ""+ayrilantext[0]);
		ObscuredPrefs.SetString("cagirilandeger", ""+ayrilantext[1]);
		GetComponent<NetworkView>().RPC("sondeger",RPCMode.AllBuffered,int.Parse(ayrilantext[1]));
		
		
	}
	
	/// <summary>
	/// s arrives 1-based and is made 0-based. Entries whose name is one of the listed weapon codes
	/// stay in place; any other entry is removed.
	/// </summary>
	public void itemsil(int s) {
		
		s-=1;
		
		
		
		if(inventorymermisiz[s]=="AAKM" ) {
			
			
			
		}
		else if(inventorymermisiz[s]=="AM4A1" ) {
			
		}
		else if(inventorymermisiz[s]=="AAWM" ) {
			
		}
		else if(inventorymermisiz[s]=="AM107" ) {
			
		}
		else if(inventorymermisiz[s]=="AKATANA" ) {
			
		}
		else if(inventorymermisiz[s]=="AHAMMER" ) {
			
		}
		else {
			
			inventory.RemoveAt(s);
			// A slot removed above the one in hand moves the hand's slot up with its item.
			if(s+1<inv.GetComponent<inventoryresimislemci>().eldeki) {
				inv.GetComponent<inventoryresimislemci>().eldeki-=1;
			}
			
			
			
			// Splitting again after saving rebuilds inventorymermisiz so it matches the shortened
			// inventory.
			itemleritextle();
			itemleriayir();
			crafttextle();
			if(can>0) {
			ObscuredPrefs.SetInt("yolladim",1);
			GameObject.Find("Server").GetComponent<Serverislemci>().bilgiguncelle();
			}
		}
		
		
		
		
		
	}
	
	/// <summary>
	/// Replaces the value of slot s (1-based) with deger and saves the item text.
	/// </summary>
	public void mermiguncelle(int s,string isim ,int deger) {
		s-=1;
		
		inventory[s]=""+isim+"&"+deger;
		
		itemleritextle();
		ObscuredPrefs.SetInt("yolladim",1);
	}
	
	/// <summary>
	/// Resources go to their counters through RPCs and always count as added. Other items are
	/// appended only while the inventory is below 20 entries, and only that branch saves and
	/// refreshes the inventory.
	/// </summary>
	public bool itemeklez(string isim,string deger) {
		eklendi=false;
		
		
		if(isim=="tahta") {
			GetComponent<NetworkView>().RPC("tahtaart",RPCMode.AllBuffered,int.Parse(deger));
			eklendi=true;
		}
		else if(isim=="ot") {
			GetComponent<NetworkView>().RPC("otart",RPCMode.AllBuffered,int.Parse(deger));
			eklendi=true;
		}
		else if(isim=="kaya") {
			GetComponent<NetworkView>().RPC("kayaart",RPCMode.AllBuffered,int.Parse(deger));
			eklendi=true;
		}
		else {
		
		if(inventory.Count!=20) {
			inventory.Add(""+isim+"&"+deger);
			
			eklendi=true;
		}
		
		
		
		itemleritextle();
		crafttextle();
		if(can>0) {
		ObscuredPrefs.SetInt("yolladim",1);
		GameObject.Find("Server").GetComponent<Serverislemci>().bilgiguncelle();
		}
		
		// Re-splitting refreshes inventorymermisiz and the item pictures after the append.
		itemleriayir();
		inv.GetComponent<inventoryresimislemci>().yenile=true;
		}
		
		return eklendi;
	}
	
	
	public Animator anim;
	
	
	
	
}
