using UnityEngine;

public class fb : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Passes the given string straight to Application.OpenURL.
	/// </summary>
	public void fbac(string s){
		Application.OpenURL(s);
		
	}
}
