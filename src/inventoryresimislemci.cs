/*
 * Mirrors the item-name list held by the Craft component on craftobje into a row of slot images,
 * and handles using, dropping, reloading and picking up items. Control passes through
 * ObscuredPrefs keys that work as shared scratch values: kullanmenugel stores the chosen 1-based
 * slot in "sonkullanilan", and kullan, at and doldur read it back. After each call to
 * Craft.itemcagir, the code reads the item name from "cagirilan" and its value from
 * "cagirilandeger". The fields elimdeki and eldeki hold the name and the 1-based slot of the item
 * in hand. They drive the damage, range and reload logic, which looks values up in the
 * silahlistesi arrays. doldur puts reload costs into the "istenilen" keys, and doldurtamamla
 * spends those costs.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;
using System;
using System.Linq;
/// <summary>
/// craftobje must carry Craft, Animator, NetworkView and FPSPlayerControl components; each one is
/// fetched with GetComponent at every use rather than cached.
/// </summary>
public class inventoryresimislemci : MonoBehaviour {
	
	public GameObject doldurbuton;
	public GameObject canbar;
	public GameObject aclikbar;
	public GameObject susuzlukbar;
	public GameObject agirliktanalinamaditext;
	public GameObject doldurmenu;
	public GameObject dmtahta;
	public GameObject dmot;
	public GameObject dmkaya;
	public GameObject zoomacma;
	/// <summary>
	/// Slot images indexed like the inventory list. sifirlagoruntuleri touches indexes 0 to 19, so
	/// at least 20 entries are needed, and Resimleriguncellesene needs one per inventory entry.
	/// </summary>
	public GameObject[] slotlar;
	public Sprite m4a1;
	public Sprite akm;
	public Sprite awm;
	public Sprite m107;
	public Sprite apple;
	public Sprite soda;
	public Sprite skatana;
	public Sprite shammer;
	public Sprite smedkit;
	/// <summary>
	/// The A-prefixed sprites belong to the item names AM4A1, AAKM, AAWM, AM107, AKATANA and
	/// AHAMMER, and are used exactly like their plain counterparts.
	/// </summary>
	public Sprite am4a1;
	public Sprite aakm;
	public Sprite aawm;
	public Sprite am107;
	public Sprite akatana;
	public Sprite ahammer;
	/// <summary>
	/// Background sprite that every slot is reset to before the redraw; any slot whose name matches
	/// no case keeps it.
	/// </summary>
	public Sprite arkakutus;
	/// <summary>
	/// Shown in the hand image after the held item is dropped.
	/// </summary>
	public Sprite elbos;
	public GameObject craftobje;
	public GameObject kullanmamenu;
	/// <summary>
	/// Resimleriguncellesene assigns Craft.inventorymermisiz to this field, so afterwards both
	/// refer to the same List object rather than to a copy.
	/// </summary>
	public List <string> inventory  = new List<string>();
	public GameObject mermitext;
	public GameObject mermitextz;
	public GameObject elimdekiresim;
	public string[] ayrilantext ;
	/// <summary>
	/// Set by outside code to ask for a redraw on the next Update; it is cleared before the redraw
	/// so the redraw runs once.
	/// </summary>
	public bool yenile;
	public ObscuredString elimdeki; 			// değeri elimdeki item yoksa ("") olacak
	/// <summary>
	/// These four flags cache the last result of the matching acaba method, and each call
	/// overwrites them.
	/// </summary>
	public bool silahmival;
	public bool meleemival;
	public bool assultmu;
	public bool snipermi;
	bool eklendimi;
	public ObscuredInt hasar;
	/// <summary>
	/// 1-based slot of the held item, set in kullan; at compares against it, and doldurtamamla
	/// reloads and rereads this slot.
	/// </summary>
	public ObscuredInt eldeki;
	public ObscuredInt menzil;
	
	/// <summary>
	/// Takes a 1-based slot number, reads that name from Craft.inventorymermisiz[d - 1], and
	/// returns true if the name equals any entry of silahlistesi.silahlist. d must lie between 1
	/// and the list's count, or the list indexer throws.
	/// </summary>
	public bool silahmiacaba(int d){ 
		int b;
		b = d - 1;
		silahmival = false;
		for (int i = 0; i < silahlistesi.silahlist.Length ; i++) {
			if(craftobje.GetComponent<Craft>().inventorymermisiz[b] == silahlistesi.silahlist[i]){
				silahmival = true;
			}
		}
		return silahmival;
	}
	
	
	/// <summary>
	/// Unlike the slot checks, this one tests the held name elimdeki against
	/// silahlistesi.assultlist.
	/// </summary>
	bool assultmuacaba(){
		assultmu = false;
		for (int i = 0; i < silahlistesi.assultlist.Length ; i++) {
			if(elimdeki == silahlistesi.assultlist[i]){
				assultmu = true;
			}
		}
		return assultmu;
	}
	
	public bool snipermiacaba(){
		snipermi = false;
		for (int i = 0; i < silahlistesi.sniperlist.Length ; i++) {
			if(elimdeki == silahlistesi.sniperlist[i]){
				snipermi = true;
			}
		}
		return snipermi;
	}
	
	/// <summary>
	/// Range of the held item. A name found only in assultlist gives silahmenzil[0], and one found
	/// only in sniperlist gives silahmenzil[1]. Anything else, including an empty hand or a name in
	/// both lists, gives 30.
	/// </summary>
	public ObscuredInt menzilgetir(){
		assultmu = assultmuacaba (); 
		snipermi = snipermiacaba ();
		
		menzil = 0;
		
		if(assultmu == true && snipermi == false){
			menzil = silahlistesi.silahmenzil[0];
		}else if(assultmu == false && snipermi == true){
			menzil = silahlistesi.silahmenzil[1];	
		}else{
			menzil = 30;
		}
			
		return menzil;
	}
	
	/// <summary>
	/// Same scan as silahmiacaba, against silahlistesi.meleelist, with the same 1-based slot rule.
	/// </summary>
	public bool meleemiacaba(int d){ 
		int b;
		b = d - 1;
		meleemival = false;
		for (int i = 0; i < silahlistesi.meleelist.Length ; i++) {
			if(craftobje.GetComponent<Craft>().inventorymermisiz[b] == silahlistesi.meleelist[i]){
				meleemival = true;
			}
		}
		return meleemival;
	}
	
	/// <summary>
	/// Classifies the item in slot eldeki, then picks damage by held name. Each plain name and its
	/// A-prefixed variant share an index; for example, AM4A1 gives silahdamage[0], just as M4A1
	/// does. The ranged branch wins if both flags are true. Names with no case return 0.
	/// </summary>
	public ObscuredInt silahhasar(int d){
		int b;
		b = d - 1;
		hasar = 0;
		silahmival = silahmiacaba (eldeki);
		meleemival = meleemiacaba (eldeki);
		if(silahmival == true){
			if(elimdeki == "M4A1"){
				hasar = silahlistesi.silahdamage[0];
			}else if(elimdeki == "AWM"){
				hasar = silahlistesi.silahdamage[1];
			}else if(elimdeki == "AKM"){
				hasar = silahlistesi.silahdamage[2];
			}else if(elimdeki == "M107"){
				hasar = silahlistesi.silahdamage[3];
			}else if(elimdeki == "AM4A1"){
				hasar = silahlistesi.silahdamage[0];
			}else if(elimdeki == "AAWM"){
				hasar = silahlistesi.silahdamage[1];
			}else if(elimdeki == "AAKM"){
				hasar = silahlistesi.silahdamage[2];
			}else if(elimdeki == "AM107"){
				hasar = silahlistesi.silahdamage[3];
			}
		}else if(meleemival == true){
			if(elimdeki == "KATANA"){
				hasar = silahlistesi.meleedamage[0];
			}else if(elimdeki == "HAMMER"){
				hasar = silahlistesi.meleedamage[1];
			}else if(elimdeki == "AKATANA"){
				hasar = silahlistesi.meleedamage[0];
			}else if(elimdeki == "AHAMMER"){
				hasar = silahlistesi.meleedamage[1];
			}
		}
		
		return hasar;
	}
	
	void Start(){
		// Registers the callback that ObscuredPrefs invokes when it detects altered saved data.
		ObscuredPrefs.onAlterationDetected = OnCheatingDetected;
	}
	
	void OnCheatingDetected()
	{
		// Only writes this key; any reaction to it happens in code that reads the key.
		ObscuredPrefs.SetInt("kendinioldur",1);
	}
	
	void Update(){
		if(yenile == true){
			yenile = false;
			Resimleriguncellesene();
		}
		
		// Until zoomacma is set, this searches every frame for an object named "mermi". Once it is
		// found, that object and this whole GameObject are deactivated, which also stops this
		// Update until something re-enables it.
		if(zoomacma == null){
			zoomacma = GameObject.Find("mermi");
			if(zoomacma != null){
				zoomacma.active = false;				
				gameObject.active = false;
			}
		}
	}
	
	/// <summary>
	/// Resets every slot to the background first, so slots whose items were removed do not keep an
	/// old sprite. It then sets the sprite for each recognised name at the same index, and finally
	/// rescales the status bars.
	/// </summary>
	public void Resimleriguncellesene(){
		inventory = craftobje.GetComponent<Craft>().inventorymermisiz;
		sifirlagoruntuleri ();
		// Slot i always shows inventory[i], so the list must not be longer than slotlar.
		for (int i = 0; i < inventory.Count; i++) {
			if(inventory[i] == "M4A1")
			{
				// The reset never disables the Image, so a slot enabled once stays enabled and
				// shows arkakutus when it becomes empty.
				slotlar[i].GetComponent<Image>().enabled = true; 
				slotlar[i].GetComponent<Image>().sprite = m4a1;
			}
			else if(inventory[i] == "AKM")
			{				
				slotlar[i].GetComponent<Image>().enabled = true; 
				slotlar[i].GetComponent<Image>().sprite = akm;
			}
			else if(inventory[i] == "AWM")
			{				
				slotlar[i].GetComponent<Image>().enabled = true; 
				slotlar[i].GetComponent<Image>().sprite = awm;
			}
			else if(inventory[i] == "M107")
			{						
				slotlar[i].GetComponent<Image>().enabled = true; 
				slotlar[i].GetComponent<Image>().sprite = m107;
			}
			else if(inventory[i] == "ELMA")
			{						
				slotlar[i].GetComponent<Image>().enabled = true; 
				slotlar[i].GetComponent<Image>().sprite = apple;
			}
			else if(inventory[i] == "SODA")
			{					
				slotlar[i].GetComponent<Image>().enabled = true; 
				slotlar[i].GetComponent<Image>().sprite = soda;
			}
			else if(inventory[i] == "KATANA")
			{			
				slotlar[i].GetComponent<Image>().enabled = true; 
				slotlar[i].GetComponent<Image>().sprite = skatana;
			}
			else if(inventory[i] == "HAMMER")
			{			
				slotlar[i].GetComponent<Image>().enabled = true; 
				slotlar[i].GetComponent<Image>().sprite = shammer;
			}		
			else if(inventory[i] == "MEDKIT")
			{			
				slotlar[i].GetComponent<Image>().enabled = true; 
				slotlar[i].GetComponent<Image>().sprite = smedkit;
			}
			else if(inventory[i] == "AM4A1")
			{				
				slotlar[i].GetComponent<Image>().enabled = true; 
				slotlar[i].GetComponent<Image>().sprite = am4a1;
			}
			else if(inventory[i] == "AAKM")
			{				
				slotlar[i].GetComponent<Image>().enabled = true; 
				slotlar[i].GetComponent<Image>().sprite = aakm;
			}
			else if(inventory[i] == "AAWM")
			{				
				slotlar[i].GetComponent<Image>().enabled = true; 
				slotlar[i].GetComponent<Image>().sprite = aawm;
			}
			else if(inventory[i] == "AM107")
			{						
				slotlar[i].GetComponent<Image>().enabled = true; 
				slotlar[i].GetComponent<Image>().sprite = am107;
			}
			else if(inventory[i] == "AKATANA")
			{			
				slotlar[i].GetComponent<Image>().enabled = true; 
				slotlar[i].GetComponent<Image>().sprite = akatana;
			}
			else if(inventory[i] == "AHAMMER")
			{			
				slotlar[i].GetComponent<Image>().enabled = true; 
				slotlar[i].GetComponent<Image>().sprite = ahammer;
			}	
		}
		saglikvbyenile ();
	}
	
	void sifirlagoruntuleri(){
		for (int i = 0; i < 20; i++) {
			slotlar[i].GetComponent<Image>().sprite = arkakutus;
		}
	}
	
	/// <summary>
	/// slotnumber is 1-based. An index past the list or an empty name does nothing. Otherwise the
	/// reload button is made interactable only for names in silahlist, the use menu opens, and the
	/// slot is saved. For example, slot 3 checks inventory[2], calls silahmiacaba(3) and stores 3.
	/// </summary>
	public void kullanmenugel(int slotnumber){
		print(slotnumber);
		int i;
		i = slotnumber - 1;
		if(i >= inventory.Count){
			
		}else if(inventory[i] == string.Empty){
			
		}else{
			print(inventory[i]);
			silahmival = silahmiacaba(i + 1);
			if(silahmival == false){
				doldurbuton.GetComponent<Button>().interactable = false;
			}else if(silahmival == true){
				doldurbuton.GetComponent<Button>().interactable = true;
			}
			kullanmamenu.active = true;
			// Restores the 1-based number so "sonkullanilan" matches what kullan and at expect.
			i++;
			ObscuredPrefs.SetInt("sonkullanilan",i);
		}
	}
	
	public void oyundancik(){
		craftobje.GetComponent<Craft>().oyundancikiyorum ();
	}
	
	public void kullan(){	
		kullanmamenu.active = false;
		// Depends on kullanmenugel having stored the slot first.
		int slotnumber = ObscuredPrefs.GetInt("sonkullanilan");
		int i = slotnumber - 1;
		// itemcagir takes a 0-based index, while the acaba checks below take the 1-based
		// slotnumber.
		craftobje.GetComponent<Craft> ().itemcagir (i);
		
		silahmival = silahmiacaba(slotnumber);
		meleemival = meleemiacaba(slotnumber);
		
		// These two lines pick the rifle variant from the item being used. The Assult bool is set
		// again just below from silahmival.
		if(ObscuredPrefs.GetString("cagirilan") == "AKM" || ObscuredPrefs.GetString("cagirilan") == "AAKM"){
			craftobje.GetComponent<Animator>().SetBool("Assult", true);
			craftobje.GetComponent<Animator>().SetBool("Assult2", false);
		}else if(ObscuredPrefs.GetString("cagirilan") == "M4A1" || ObscuredPrefs.GetString("cagirilan") == "AM4A1"){
			craftobje.GetComponent<Animator>().SetBool("Assult", false);
			craftobje.GetComponent<Animator>().SetBool("Assult2", true);
		}
		
		// Melee is likewise driven directly by the slot's melee classification.
		craftobje.GetComponent<Animator>().SetBool("Assult",silahmival);
		craftobje.GetComponent<Animator>().SetBool("Melee",meleemival);
		// Ranged weapons record the slot and name, show the ammo count from "cagirilandeger", and
		// make the zoom control visible only for AWM, M107 and their A variants.
		if(silahmival == true){
			eldeki = slotnumber;
			if(ObscuredPrefs.GetString("cagirilan") == "M4A1"){
				elimdeki = "M4A1";
				zoomacma.active = false;
				mermitext.active = true;
				mermitextz.GetComponent<Text>().text =ObscuredPrefs.GetString("cagirilandeger");
				elimdekiresim.GetComponent<Image>().sprite = m4a1;
			}else if(ObscuredPrefs.GetString("cagirilan") == "AWM"){
				zoomacma.active = true;
				elimdeki = "AWM";
				mermitext.active = true;
				mermitextz.GetComponent<Text>().text =ObscuredPrefs.GetString("cagirilandeger");
				elimdekiresim.GetComponent<Image>().sprite = awm;
			}else if(ObscuredPrefs.GetString("cagirilan") == "AKM"){
				elimdeki = "AKM";
				zoomacma.active = false;
				mermitext.active = true;
				mermitextz.GetComponent<Text>().text =ObscuredPrefs.GetString("cagirilandeger");
				elimdekiresim.GetComponent<Image>().sprite = akm;
			}else if(ObscuredPrefs.GetString("cagirilan") == "M107"){
				elimdeki = "M107";
				zoomacma.active = true;
				mermitext.active = true;
				mermitextz.GetComponent<Text>().text =ObscuredPrefs.GetString("cagirilandeger");
				elimdekiresim.GetComponent<Image>().sprite = m107;
			}else if(ObscuredPrefs.GetString("cagirilan") == "AM4A1"){
				elimdeki = "AM4A1";
				zoomacma.active = false;
				mermitext.active = true;
				mermitextz.GetComponent<Text>().text =ObscuredPrefs.GetString("cagirilandeger");
				elimdekiresim.GetComponent<Image>().sprite = am4a1;
			}else if(ObscuredPrefs.GetString("cagirilan") == "AAWM"){
				zoomacma.active = true;
				elimdeki = "AAWM";
				mermitext.active = true;
				mermitextz.GetComponent<Text>().text =ObscuredPrefs.GetString("cagirilandeger");
				elimdekiresim.GetComponent<Image>().sprite = aawm;
			}else if(ObscuredPrefs.GetString("cagirilan") == "AAKM"){
				elimdeki = "AAKM";
				zoomacma.active = false;
				mermitext.active = true;
				mermitextz.GetComponent<Text>().text =ObscuredPrefs.GetString("cagirilandeger");
				elimdekiresim.GetComponent<Image>().sprite = aakm;
			}else if(ObscuredPrefs.GetString("cagirilan") == "AM107"){
				elimdeki = "AM107";
				zoomacma.active = true;
				mermitext.active = true;
				mermitextz.GetComponent<Text>().text =ObscuredPrefs.GetString("cagirilandeger");
				elimdekiresim.GetComponent<Image>().sprite = am107;
			}
			
			// Craft.mermi is refreshed only after the ammo text has been set.
			craftobje.GetComponent<Craft>().mermi = craftobje.GetComponent<Craft>().mermigetir();
			
			GameObject.Find("ates").GetComponent<Button>().interactable = true;			
			craftobje.GetComponent<FPSPlayerControl>().degisti = true;
			// The degisti flag and the "elimdekidegisti" key both signal that the hand item
			// changed.
			ObscuredPrefs.SetInt("elimdekidegisti",1);
		}
		
		// Food and drink send "ye" or "ic" with 20 to all peers, remove the item from the saved
		// 1-based slot and redraw. They leave elimdeki unchanged.
		if(ObscuredPrefs.GetString("cagirilan") == "ELMA"){
				craftobje.GetComponent<NetworkView>().RPC("ye",RPCMode.All,20);
				craftobje.GetComponent<Craft>().itemsil(ObscuredPrefs.GetInt("sonkullanilan"));
				Resimleriguncellesene();
		}else if(ObscuredPrefs.GetString("cagirilan") == "SODA"){
				craftobje.GetComponent<NetworkView>().RPC("ic",RPCMode.All,20);
				craftobje.GetComponent<Craft>().itemsil(ObscuredPrefs.GetInt("sonkullanilan"));
				Resimleriguncellesene();
		}else if(ObscuredPrefs.GetString("cagirilan") == "KATANA"){
			ObscuredPrefs.SetInt("elimdekidegisti",1);
			eldeki = slotnumber;
			elimdeki = "KATANA";
			zoomacma.active = false;
			mermitext.active = false;
			elimdekiresim.GetComponent<Image>().sprite = skatana;
			
			craftobje.GetComponent<FPSPlayerControl>().degisti = true;
		}else if(ObscuredPrefs.GetString("cagirilan") == "AKATANA"){
			ObscuredPrefs.SetInt("elimdekidegisti",1);
			eldeki = slotnumber;
			elimdeki = "AKATANA";
			zoomacma.active = false;
			mermitext.active = false;
			elimdekiresim.GetComponent<Image>().sprite = akatana;
			craftobje.GetComponent<FPSPlayerControl>().degisti = true;
		}else if(ObscuredPrefs.GetString("cagirilan") == "HAMMER"){
			ObscuredPrefs.SetInt("elimdekidegisti",1);
			eldeki = slotnumber;
			elimdeki = "HAMMER";
			zoomacma.active = false;
			mermitext.active = false;
			elimdekiresim.GetComponent<Image>().sprite = shammer;
			craftobje.GetComponent<FPSPlayerControl>().degisti = true;
		}else if(ObscuredPrefs.GetString("cagirilan") == "AHAMMER"){
			ObscuredPrefs.SetInt("elimdekidegisti",1);
			eldeki = slotnumber;
			elimdeki = "AHAMMER";
			zoomacma.active = false;
			mermitext.active = false;
			elimdekiresim.GetComponent<Image>().sprite = ahammer;
			craftobje.GetComponent<FPSPlayerControl>().degisti = true;
		}else if(ObscuredPrefs.GetString("cagirilan") == "MEDKIT")
		{
			// Health restored depends on "secilenkarakter": 0 gives 100, 1 or 2 give 110, and 3 or
			// 4 give 120. Any other value sends nothing, but the medkit is still removed.
			if(ObscuredPrefs.GetInt("secilenkarakter") == 0){
				craftobje.GetComponent<NetworkView>().RPC("canver",RPCMode.All,100);
				ObscuredPrefs.SetInt("can",100);
			}else if(ObscuredPrefs.GetInt("secilenkarakter") == 1){
				craftobje.GetComponent<NetworkView>().RPC("canver",RPCMode.All,110);
				ObscuredPrefs.SetInt("can",110);
			}else if(ObscuredPrefs.GetInt("secilenkarakter") == 2){
				craftobje.GetComponent<NetworkView>().RPC("canver",RPCMode.All,110);
				ObscuredPrefs.SetInt("can",110);
			}else if(ObscuredPrefs.GetInt("secilenkarakter") == 3){
				craftobje.GetComponent<NetworkView>().RPC("canver",RPCMode.All,120);
				ObscuredPrefs.SetInt("can",120);
			}else if(ObscuredPrefs.GetInt("secilenkarakter") == 4){
				craftobje.GetComponent<NetworkView>().RPC("canver",RPCMode.All,120);
				ObscuredPrefs.SetInt("can",120);
			}
			craftobje.GetComponent<Craft>().itemsil (ObscuredPrefs.GetInt("sonkullanilan"));
			Resimleriguncellesene();
		}
	}
	
	/// <summary>
	/// Drops the item in the saved slot. The slot number goes to 0-based for itemcagir, the name in
	/// "cagirilan" is broadcast with the "at" RPC, and the number returns to 1-based to compare
	/// with eldeki.
	/// </summary>
	public void at(){
		kullanmamenu.active = false;
		int i = ObscuredPrefs.GetInt("sonkullanilan");
		i--;
		craftobje.GetComponent<Craft>().itemcagir(i);
		craftobje.GetComponent<NetworkView>().RPC("at",RPCMode.All,""+ObscuredPrefs.GetString("cagirilan"));
		i++;
		// Captured before itemsil runs, so it compares against the slot as it was when the item
		// was dropped.
		bool eldekiydi = i == eldeki;
		craftobje.GetComponent<Craft>().itemsil(ObscuredPrefs.GetInt("sonkullanilan"));
		// Dropping the held item ends zoom if it is active, clears the hand name, disables the
		// fire button, hides the ammo text and shows elbos.
		if(eldekiydi){
			if(craftobje.GetComponent<FPSPlayerControl>().zoomdurumu){
				craftobje.GetComponent<FPSPlayerControl>().zoomac();
			}
			elimdeki = string.Empty;
			GameObject.Find("ates").GetComponent<Button>().interactable = false;
			mermitext.active = false;
			mermitextz.GetComponent<Text>().text = string.Empty;
			elimdekiresim.GetComponent<Image>().sprite = elbos;
			craftobje.GetComponent<FPSPlayerControl>().degisti = true;
		}
		Resimleriguncellesene();
	}
	
	/// <summary>
	/// Scales each bar's x by its value divided by 100. Health of 100 or more is held at 1 and
	/// negative health at 0; hunger and thirst are only floored at 0. For example, health 45 gives
	/// 0.45, and health -10 gives -0.1, which is then set to 0.
	/// </summary>
	public void saglikvbyenile(){
		
		float saglik = craftobje.GetComponent<Craft>().can;
		if(saglik >= 100){
			canbar.transform.localScale = new Vector3(1,1,1);
		}else{
			saglik = saglik/100;
			canbar.transform.localScale = new Vector3(saglik,1,1);
		}
		
		// For health of 100 or more, saglik keeps its raw value, so this check cannot fire.
		if(saglik <= 0){
			canbar.transform.localScale = new Vector3(0,1,1);
		}
		
		float aclik = craftobje.GetComponent<Craft>().aclik;
		aclik = aclik/100;
		aclikbar.transform.localScale = new Vector3(aclik,1,1);
		if(aclik <= 0){
			aclikbar.transform.localScale = new Vector3(0,1,1);
		}
		
		float susuzluk = craftobje.GetComponent<Craft>().susuzluk;
		susuzluk = susuzluk/100;
		susuzlukbar.transform.localScale = new Vector3(susuzluk,1,1);
		if(susuzluk <= 0){
			susuzlukbar.transform.localScale = new Vector3(0,1,1);
		}
		
	}
	
	/// <summary>
	/// Opens the reload menu and costs the missing rounds. Capacity is 30 for M4A1, 20 for AKM, 10
	/// for AWM and 5 for M107, and the same for each A variant. k is capacity minus current ammo,
	/// and each cost is a per-round rate times k. Costs are stored doubled and shown halved. A held
	/// name with no case leaves the previous costs in place and shows them.
	/// </summary>
	public void doldur(){
		doldurmenu.active = true;
		switch(elimdeki){
			case "M4A1":			
			// Reads ammo from the slot saved in "sonkullanilan", not from eldeki. int.Parse throws
			// if the stored value is not an integer.
			craftobje.GetComponent<Craft>().itemcagir(ObscuredPrefs.GetInt("sonkullanilan")-1);
			if(int.Parse(ObscuredPrefs.GetString("cagirilandeger")) < 30){
				int k = 30 - int.Parse(ObscuredPrefs.GetString("cagirilandeger"));
				// Example with 12 rounds: k = 18, so 360 is stored for tahta (shown as 180), 108
				// for ot (shown as 54) and 0 for kaya.
				ObscuredPrefs.SetInt("istenilentahta",10 * k * 2);
				ObscuredPrefs.SetInt("istenilenot",3 * k * 2);
				ObscuredPrefs.SetInt("istenilenkaya",0 * k * 2);	
			}
			else{
				ObscuredPrefs.SetInt("istenilentahta",0);
				ObscuredPrefs.SetInt("istenilenot",0);
				ObscuredPrefs.SetInt("istenilenkaya",0);
			}
				break;
			case "AKM":
			craftobje.GetComponent<Craft>().itemcagir(ObscuredPrefs.GetInt("sonkullanilan")-1);
			if(int.Parse(ObscuredPrefs.GetString("cagirilandeger")) < 20){ 
				int k = 20 - int.Parse(ObscuredPrefs.GetString("cagirilandeger"));
				ObscuredPrefs.SetInt("istenilentahta",5 * k * 2);
				ObscuredPrefs.SetInt("istenilenot",1 * k * 2);
				ObscuredPrefs.SetInt("istenilenkaya",0 * k * 2);		
			}
			else{
				ObscuredPrefs.SetInt("istenilentahta",0);
				ObscuredPrefs.SetInt("istenilenot",0);
				ObscuredPrefs.SetInt("istenilenkaya",0);
			}
				break;
			case "AWM":
			craftobje.GetComponent<Craft>().itemcagir(ObscuredPrefs.GetInt("sonkullanilan")-1);
			if(int.Parse(ObscuredPrefs.GetString("cagirilandeger")) < 10){ 
				int k = 10 - int.Parse(ObscuredPrefs.GetString("cagirilandeger"));
				ObscuredPrefs.SetInt("istenilentahta",5 * k * 2);
				ObscuredPrefs.SetInt("istenilenot",6 * k * 2);
				ObscuredPrefs.SetInt("istenilenkaya",10 * k * 2);	
			}
			else{
				ObscuredPrefs.SetInt("istenilentahta",0);
				ObscuredPrefs.SetInt("istenilenot",0);
				ObscuredPrefs.SetInt("istenilenkaya",0);
			}
				break;	
			case "M107":
			craftobje.GetComponent<Craft>().itemcagir(ObscuredPrefs.GetInt("sonkullanilan")-1);
			if(int.Parse(ObscuredPrefs.GetString("cagirilandeger")) < 5){ 
				int k = 5 - int.Parse(ObscuredPrefs.GetString("cagirilandeger"));
				ObscuredPrefs.SetInt("istenilentahta",2 * k * 2);
				ObscuredPrefs.SetInt("istenilenot",4 * k * 2);
				ObscuredPrefs.SetInt("istenilenkaya",12 * k * 2);	
			}
			else{
				ObscuredPrefs.SetInt("istenilentahta",0);
				ObscuredPrefs.SetInt("istenilenot",0);
				ObscuredPrefs.SetInt("istenilenkaya",0);
			}
				break;
			case "AM4A1":			
			craftobje.GetComponent<Craft>().itemcagir(ObscuredPrefs.GetInt("sonkullanilan")-1);
			if(int.Parse(ObscuredPrefs.GetString("cagirilandeger")) < 30){
				int k = 30 - int.Parse(ObscuredPrefs.GetString("cagirilandeger"));
				ObscuredPrefs.SetInt("istenilentahta",10 * k * 2);
				ObscuredPrefs.SetInt("istenilenot",3 * k * 2);
				ObscuredPrefs.SetInt("istenilenkaya",0 * k * 2);	
			}
			else{
				ObscuredPrefs.SetInt("istenilentahta",0);
				ObscuredPrefs.SetInt("istenilenot",0);
				ObscuredPrefs.SetInt("istenilenkaya",0);
			}
				break;
			case "AAKM":
			craftobje.GetComponent<Craft>().itemcagir(ObscuredPrefs.GetInt("sonkullanilan")-1);
			if(int.Parse(ObscuredPrefs.GetString("cagirilandeger")) < 20){ 
				int k = 20 - int.Parse(ObscuredPrefs.GetString("cagirilandeger"));
				ObscuredPrefs.SetInt("istenilentahta",5 * k * 2);
				ObscuredPrefs.SetInt("istenilenot",1 * k * 2);
				ObscuredPrefs.SetInt("istenilenkaya",0 * k * 2);		
			}
			else{
				ObscuredPrefs.SetInt("istenilentahta",0);
				ObscuredPrefs.SetInt("istenilenot",0);
				ObscuredPrefs.SetInt("istenilenkaya",0);
			}
				break;
			case "AAWM":
			craftobje.GetComponent<Craft>().itemcagir(ObscuredPrefs.GetInt("sonkullanilan")-1);
			if(int.Parse(ObscuredPrefs.GetString("cagirilandeger")) < 10){ 
				int k = 10 - int.Parse(ObscuredPrefs.GetString("cagirilandeger"));
				ObscuredPrefs.SetInt("istenilentahta",5 * k * 2);
				ObscuredPrefs.SetInt("istenilenot",6 * k * 2);
				ObscuredPrefs.SetInt("istenilenkaya",10 * k * 2);	
			}
			else{
				ObscuredPrefs.SetInt("istenilentahta",0);
				ObscuredPrefs.SetInt("istenilenot",0);
				ObscuredPrefs.SetInt("istenilenkaya",0);
			}
				break;	
			case "AM107":
			craftobje.GetComponent<Craft>().itemcagir(ObscuredPrefs.GetInt("sonkullanilan")-1);
			if(int.Parse(ObscuredPrefs.GetString("cagirilandeger")) < 5){ 
				int k = 5 - int.Parse(ObscuredPrefs.GetString("cagirilandeger"));
				ObscuredPrefs.SetInt("istenilentahta",2 * k * 2);
				ObscuredPrefs.SetInt("istenilenot",4 * k * 2);
				ObscuredPrefs.SetInt("istenilenkaya",12 * k * 2);	
			}
			else{
				ObscuredPrefs.SetInt("istenilentahta",0);
				ObscuredPrefs.SetInt("istenilenot",0);
				ObscuredPrefs.SetInt("istenilenkaya",0);
			}
			break;
		}
		// Halving undoes the doubling applied when storing, which gives the actual cost.
		dmtahta.GetComponent<Text>().text = ""+ObscuredPrefs.GetInt("istenilentahta")/2;
		dmot.GetComponent<Text>().text = ""+ObscuredPrefs.GetInt("istenilenot")/2;
		dmkaya.GetComponent<Text>().text = ""+ObscuredPrefs.GetInt("istenilenkaya")/2;
	}
	
	/// <summary>
	/// Runs only if tahta, ot and kaya each cover their halved cost. Otherwise nothing happens and
	/// the reload menu stays open.
	/// </summary>
	public void doldurtamamla(){
		if(craftobje.GetComponent<Craft>().tahta >= ObscuredPrefs.GetInt("istenilentahta")/2 && craftobje.GetComponent<Craft>().ot >= ObscuredPrefs.GetInt("istenilenot")/2 && craftobje.GetComponent<Craft>().kaya >= ObscuredPrefs.GetInt("istenilenkaya")/2){
			// New totals are computed from the local values and sent to all peers.
			craftobje.GetComponent<NetworkView>().RPC ("tahtaguncelle",RPCMode.All, craftobje.GetComponent<Craft>().tahta - ObscuredPrefs.GetInt("istenilentahta")/2);
			craftobje.GetComponent<NetworkView>().RPC ("otguncelle", RPCMode.All, craftobje.GetComponent<Craft>().ot - ObscuredPrefs.GetInt("istenilenot")/2);
			craftobje.GetComponent<NetworkView>().RPC ("kayaguncelle", RPCMode.All, craftobje.GetComponent<Craft>().kaya - ObscuredPrefs.GetInt("istenilenkaya")/2);
			switch(elimdeki){
				case "M4A1":
				case "AM4A1":
				// mermiguncelle receives the full capacity, not the number of rounds added.
				craftobje.GetComponent<Craft>().mermiguncelle(eldeki,elimdeki,30);
					break;
				case "AKM":
				case "AAKM":
				craftobje.GetComponent<Craft>().mermiguncelle(eldeki,elimdeki,20);
					break;
				case "AWM":
				case "AAWM":
				craftobje.GetComponent<Craft>().mermiguncelle(eldeki,elimdeki,10);
					break;
				case "M107":
				case "AM107":
				craftobje.GetComponent<Craft>().mermiguncelle(eldeki,elimdeki,5);
					break;
			}
			doldurmenu.active = false;
			kullanmamenu.SetActive(false);
			mermitext.active = true;
			// Rereads the held slot so that the ammo text shows the reloaded value.
			craftobje.GetComponent<Craft>().itemcagir(eldeki-1);
			mermitextz.GetComponent<Text>().text = ObscuredPrefs.GetString("cagirilandeger");
			ObscuredPrefs.SetInt("elimdekidegisti",1);
			craftobje.GetComponent<Craft>().itemleritextle();
			craftobje.GetComponent<Craft>().crafttextle();
			// Needs a GameObject named "Server" with a Serverislemci component to exist.
			GameObject.Find("Server").GetComponent<Serverislemci>().bilgiguncelle();
		}
	}
	
	/// <summary>
	/// Picks up the object the camera's Neyebakiyorum is targeting, but only if its
	/// bilgiler.kullanildim flag is false.
	/// </summary>
	public void itemekle(){
		if(craftobje.GetComponent<Craft>().kamera.GetComponent<Neyebakiyorum>().alinacakgobje.GetComponent<bilgiler>().kullanildim == false)
		{ 
			// Marks the object as used on all peers before trying to add it, and releases the mark
			// if the add fails.
			craftobje.GetComponent<Craft>().kamera.GetComponent<Neyebakiyorum>().alinacakgobje.GetComponent<NetworkView>().RPC("kullanildimmi", RPCMode.All,true);
			eklendimi = false;
			// itemeklez receives the object name and its value turned into a string, and returns
			// whether the item fit.
			eklendimi = craftobje.GetComponent<Craft>().itemeklez(craftobje.GetComponent<Craft>().kamera.GetComponent<Neyebakiyorum>().alinacakobje,""+craftobje.GetComponent<Craft>().kamera.GetComponent<Neyebakiyorum>().alinacakobjedeger);
			
			if(eklendimi == true){
				if(craftobje.GetComponent<Craft>().kamera.GetComponent<Neyebakiyorum>().alinacakgobje != null)
				{
					craftobje.GetComponent<Craft>().kamera.GetComponent<Neyebakiyorum>().alinacakgobje.GetComponent<NetworkView>().RPC("kaybol",RPCMode.All);
				}
				}else if(eklendimi == false){
				craftobje.GetComponent<Craft>().kamera.GetComponent<Neyebakiyorum>().alinacakgobje.GetComponent<NetworkView>().RPC("kullanildimmi",RPCMode.All,false);
				// On failure, shows the message object and has kendinikapa close it, with sure set
				// to 1.
				agirliktanalinamaditext.active = true;
				agirliktanalinamaditext.GetComponent<kendinikapa>().sure = 1;
				agirliktanalinamaditext.GetComponent<kendinikapa>().kapat();
			}
		}
	}
}
