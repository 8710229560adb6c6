using UnityEngine;

/// <summary>
/// Holds a NetworkView reference and has no behaviour of its own.
/// </summary>
public class benimnet : MonoBehaviour {
	public NetworkView nt;
	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
