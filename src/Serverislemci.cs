using UnityEngine;
using System.Collections;
using CodeStage.AntiCheat.ObscuredTypes;

// On "Server": saves the player's state to the backend and marks users online and offline.
public class Serverislemci : MonoBehaviour {

	public bool zorunluyolla;

	string url = "http://gamebackend.example/zombiedb.php";

	// A save left pending when the last game ended (the player object that would have sent it
	// is gone) is sent from the menu, so that oyungiris.baglan stops waiting for it.
	void Start () {
		if (ObscuredPrefs.GetInt("yolladim") == 1) {
			bilgiguncelle();
		}
	}

	void Update () {
		if (zorunluyolla) {
			zorunluyolla = false;
			bilgiguncelle();
		}
	}

	public void bilgiguncelle() {
		StartCoroutine(bilgiyolla());
	}

	IEnumerator bilgiyolla() {
		WWWForm form = new WWWForm();
		form.AddField("komut", "bilgikaydet");
		form.AddField("kullaniciadi", ObscuredPrefs.GetString("kullaniciadi"));
		form.AddField("itemtext", ObscuredPrefs.GetString("itemtext"));
		form.AddField("crafttext", ObscuredPrefs.GetString("crafttext"));
		form.AddField("can", "" + ObscuredPrefs.GetInt("can"));
		form.AddField("aclik", "" + ObscuredPrefs.GetInt("aclik"));
		form.AddField("susuzluk", "" + ObscuredPrefs.GetInt("susuzluk"));
		WWW w = new WWW(url, form);
		yield return w;
		if (w.error == null) {
			ObscuredPrefs.SetInt("yolladim", 0);
		}
		// The player chose to leave and waited for this save.
		if (PlayerPrefs.GetInt("cikmayibekliyorum") == 1) {
			PlayerPrefs.SetInt("cikmayibekliyorum", 0);
			PlayerPrefs.SetInt("ops", 2);
			Network.Disconnect();
			Application.LoadLevel("menu");
		}
	}

	IEnumerator onlinekaydet(string kullaniciadi, string online) {
		WWWForm form = new WWWForm();
		form.AddField("komut", "onlinekaydet");
		form.AddField("kullaniciadi", kullaniciadi);
		form.AddField("online", online);
		WWW w = new WWW(url, form);
		yield return w;
	}

	[RPC]
	void geldimben(string s) {
		if (Network.isServer) {
			StartCoroutine(onlinekaydet(s, "1"));
		}
	}

	[RPC]
	public void ciktimben(string s) {
		if (Network.isServer) {
			StartCoroutine(onlinekaydet(s, "0"));
		}
	}
}
