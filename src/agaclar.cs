using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

// On "Data": shows the trees and zombies within the view distance of the player (dd) and hides
// the rest.
public class agaclar : MonoBehaviour {

	public GameObject dd;

	public void uzaklik() {
		float mesafe = ObscuredPrefs.GetFloat("uzaklikmesafem");
		if (mesafe == 0) {
			mesafe = 2000;
		}
		kontrolet[] agaclarim = FindObjectsOfType<kontrolet>();
		for (int i = 0; i < agaclarim.Length; i++) {
			if (Vector3.Distance(dd.transform.position, agaclarim[i].transform.position) <= mesafe) {
				agaclarim[i].meshac();
			} else {
				agaclarim[i].meshkapat();
			}
		}
		kontrol[] zombiler = FindObjectsOfType<kontrol>();
		for (int i = 0; i < zombiler.Length; i++) {
			if (Vector3.Distance(dd.transform.position, zombiler[i].transform.position) <= mesafe) {
				zombiler[i].meshac();
			} else {
				zombiler[i].meshkapat();
			}
		}
	}
}
