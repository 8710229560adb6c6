/*
 * Shows one of four panels or the weapons panel, as chosen by ac, and hides the others.
 */
using UnityEngine;

public class bilgilerac : MonoBehaviour {
	public GameObject k1;
	public GameObject k2;
	public GameObject k3;
	public GameObject k4;
	public GameObject silahlar;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Values 1 to 4 pick k1 to k4, and 5 picks silahlar; any other value leaves every panel
	/// unchanged.
	/// </summary>
	public void ac(int s){
		if (s == 1) {
			k1.active = true;
			k2.active = false;
			k3.active = false;
			k4.active = false;
			silahlar.active = false;			
		}
		else if(s == 2){
			k1.active = false;
			k2.active = true;
			k3.active = false;
			k4.active = false;
			silahlar.active = false;
		}
		else if(s == 3){
			k1.active = false;
			k2.active = false;
			k3.active = true;
			k4.active = false;
			silahlar.active = false;
		}
		else if(s == 4){
			k1.active = false;
			k2.active = false;
			k3.active = false;
			k4.active = true;
			silahlar.active = false;
		}
		else if(s == 5){
			k1.active = false;
			k2.active = false;
			k3.active = false;
			k4.active = false;
			silahlar.active = true;
		}
	}
}
