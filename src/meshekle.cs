using UnityEngine;

public class meshekle : MonoBehaviour {

	public GameObject[] s;

	// Use this for initialization
	void Start () {
	
		// Tagging these objects "staticlerz" makes zombies treat them as obstacles to step around.
		for(int i=0 ; i < s.Length ; i++)
		{
			s[i].gameObject.tag = "staticlerz";
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
