using UnityEngine;
using CodeStage.AntiCheat.Detectors;
using CodeStage.AntiCheat.ObscuredTypes;

public class dllinjectkontrol : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Both detectors share one callback, so either detection sets "kendinioldur" and quits.
		InjectionDetector.StartDetection( OnInjectionDetected );
		SpeedHackDetector.StartDetection( OnInjectionDetected );
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnInjectionDetected(){
		ObscuredPrefs.SetInt ("kendinioldur", 1);
		Application.Quit ();
	}
}
