using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

// On the player's camera: what the player looks at, for picking up and gathering.
public class Neyebakiyorum : MonoBehaviour {

	public GameObject alinacakgobje;
	public ObscuredString alinacakobje;
	public ObscuredInt alinacakobjedeger;
	public GameObject al;

	private Camera kamera;
	private RaycastHit hit;

	void Start () {
		kamera = GetComponent<Camera>();
		al = GameObject.Find("al");
	}

	void Update () {
		alinacakgobje = null;
		if (Physics.Raycast(kamera.ViewportPointToRay(new Vector3(0.5f, 0.5f, 0f)), out hit) && hit.distance < 4.9f && hit.transform.gameObject.tag == "item") {
			alinacakgobje = hit.transform.gameObject;
			alinacakobje = alinacakgobje.GetComponent<bilgiler>().ismim;
			alinacakobjedeger = alinacakgobje.GetComponent<bilgiler>().kacmermi;
		}
		al.SetActive(alinacakgobje != null);
	}

	// A melee swing at a rock, tree or grass lowers it on every peer and gives its resource.
	public void craftvur() {
		if (Physics.Raycast(kamera.ViewportPointToRay(new Vector3(0.5f, 0.5f, 0f)), out hit) && hit.distance < 4.9f) {
			can kaynak = hit.transform.GetComponent<can>();
			if (kaynak != null && kaynak.canz > 0) {
				kaynak.GetComponent<NetworkView>().RPC("canazalt", RPCMode.All);
				switch ((string)kaynak.ismim) {
				case "kaya":
					transform.root.GetComponent<Craft>().itemeklez("kaya", "10");
					break;
				case "agac":
					transform.root.GetComponent<Craft>().itemeklez("tahta", "10");
					break;
				case "cimen":
					transform.root.GetComponent<Craft>().itemeklez("ot", "10");
					break;
				}
			}
		}
	}
}
