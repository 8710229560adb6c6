/*
 * Applies RPC changes to the Craft and FPSPlayerControl on the same character. These cover health,
 * hunger, thirst and resource counts, weapon models and sounds, dropping an item, and
 * disconnecting. Health, hunger and thirst changes go through kaydet, which copies them to
 * ObscuredPrefs only on this peer's own copy. silahac stores a weapon code that sescal later
 * reads.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

// Receives the RPCs that the scripts send to the player and no other script takes.
public class rpcler : MonoBehaviour {

	public GameObject kanfx;
	public int sondeger2deger;
	int silahkodu;

	/// <summary>
	/// Both components are looked up again on every access.
	/// </summary>
	Craft craft { get { return GetComponent<Craft>(); } }
	FPSPlayerControl fps { get { return GetComponent<FPSPlayerControl>(); } }

	// On the owner's copy the values are kept in ObscuredPrefs as well.
	void kaydet() {
		if (networkView.isMine) {
			ObscuredPrefs.SetInt("can", craft.can);
			ObscuredPrefs.SetInt("aclik", craft.aclik);
			ObscuredPrefs.SetInt("susuzluk", craft.susuzluk);
		}
	}

	[RPC]
	void kimimben(string s) {
		gameObject.name = s;
	}

	[RPC]
	void canver(int s) {
		craft.can = s;
		kaydet();
	}

	[RPC]
	void damage(int s) {
		craft.can -= s;
		kaydet();
	}

	[RPC]
	void ye(int s) {
		craft.aclik += s;
		kaydet();
	}

	[RPC]
	void ic(int s) {
		craft.susuzluk += s;
		kaydet();
	}

	/// <summary>
	/// Not an RPC; s = 2 takes 2 off hunger and 2 off thirst before saving.
	/// </summary>
	public void acliksusuzlukazalt(int s) {
		craft.aclik -= s;
		craft.susuzluk -= s;
		kaydet();
	}

	[RPC]
	void tahtaart(int s) { craft.tahta += s; }
	[RPC]
	void otart(int s) { craft.ot += s; }
	[RPC]
	void kayaart(int s) { craft.kaya += s; }
	[RPC]
	void tahtaguncelle(int s) { craft.tahta = s; }
	[RPC]
	void otguncelle(int s) { craft.ot = s; }
	[RPC]
	void kayaguncelle(int s) { craft.kaya = s; }

	[RPC]
	void sondeger(int s) { craft.mermi = s; }
	[RPC]
	void sondeger2(int s) { sondeger2deger = s; }

	[RPC]
	void spawnac() { craft.spawnkoruma.SetActive(true); }
	[RPC]
	void spawnkapa() { craft.spawnkoruma.SetActive(false); }

	[RPC]
	void konus(int i) {
		GetComponent<AudioSource>().PlayOneShot(craft.seslendirmeler[i]);
	}

	[RPC]
	void animbul() {
		GetComponent<karakterbilgileri>().anim = GetComponent<Animator>();
	}

	// 1 AKM, 2 M4A1, 3 AWM, 4 M107, 5 none; every other gun and melee model is hidden.
	[RPC]
	void silahac(int s) {
		silahkodu = s;
		GameObject[] modeller = {fps.sakm, fps.sm4a1, fps.sawm, fps.sm107, fps.skatana, fps.shammer};
		for (int i = 0; i < modeller.Length; i++) {
			// Only index s - 1 is shown: s = 2 shows sm4a1, and any s outside 1 to 4 hides all
			// six, melee included.
			modeller[i].SetActive(s <= 4 && i == s - 1);
		}
	}

	// 1 KATANA, 2 HAMMER.
	[RPC]
	void meleeac(int s) {
		// Gun models are left as they are; any other value hides both melee models.
		fps.skatana.SetActive(s == 1);
		fps.shammer.SetActive(s == 2);
	}

	[RPC]
	void sescal() {
		AudioClip[] sesler = {fps.akm, fps.m4a1, fps.awm, fps.m107};
		// Uses the code from the last silahac in the same 1 to 4 order; before any silahac, or
		// after code 5, no sound plays.
		if (silahkodu >= 1 && silahkodu <= 4) {
			GetComponent<AudioSource>().PlayOneShot(sesler[silahkodu - 1]);
		}
	}

	[RPC]
	void sescal2() {
		GetComponent<AudioSource>().Play();
	}

	[RPC]
	void at(string s) {
		// Only the owner instantiates, so one item is created across the network.
		if (!networkView.isMine) {
			return;
		}
		for (int i = 0; i < craft.itemler.Length; i++) {
			if (craft.itemler[i].name == s) {
				craft.atilanobje = Network.Instantiate(craft.itemler[i], craft.spawnnoktasi.transform.position, craft.spawnnoktasi.transform.rotation, 0) as GameObject;
				craft.atilanobje.GetComponent<NetworkView>().RPC("isim", RPCMode.AllBuffered, s);
				// cagirilandeger must parse as an int.
				craft.atilanobje.GetComponent<NetworkView>().RPC("kac", RPCMode.AllBuffered, int.Parse(ObscuredPrefs.GetString("cagirilandeger")));
				break;
			}
		}
	}

	[RPC]
	void yollabana() {
		craft.yollabana = false;
	}

	[RPC]
	void dc() {
		// Only the owner's peer disconnects.
		if (networkView.isMine) {
			Network.Disconnect();
		}
	}
}
