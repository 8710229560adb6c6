/*
 * Sets a Text to its Turkish or English string from the saved dil preference, and can trigger the
 * KullaniciKayit check on the Data object.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine.UI;

public class ceviri : MonoBehaviour {
	public Text degisecektext;
	public string turkce;
	public string ingilizce;
	public bool kontrolid;
	// Use this for initialization
	void Start () {
		// A value of 1 selects turkce and 2 selects ingilizce; any other value leaves the text as
		// it is.
		if(ObscuredPrefs.GetInt("dil") == 1){
			degisecektext.text = turkce;
		}
		else if(ObscuredPrefs.GetInt("dil") == 2){
			
			degisecektext.text = ingilizce;
		}
		if (kontrolid) {
			GameObject.Find("Data").GetComponent<KullaniciKayit>().kontrolid();
				}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
