using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class dilsec : MonoBehaviour {
	public GameObject dil;
	public GameObject loading;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void tr(){
		// Stores language code 1, which ceviri reads back.
		ObscuredPrefs.SetInt ("dil", 1);
		dil.active = false;
		loading.active = true;
		
	}
	public void ing(){
		// Stores language code 2, which ceviri reads back.
		ObscuredPrefs.SetInt ("dil", 2);
		dil.active = false;
		loading.active = true;
		
	}
}
