using UnityEngine;

public class kameraac : MonoBehaviour {

    public Camera ds;

	// Use this for initialization
	void Start () {

        // Only the owning instance keeps this script running; every other copy of the player
        // disables it so it never drives a remote player's view.
        if (!networkView.isMine) //sahnedeki bütün oyuncular server ile bağlanan kişide aktif olucak.
        {
            enabled = false;
        }

        // The camera is switched on only for the local player, so each client renders through its
        // own character.
        if (networkView.isMine) //sahnedeki bütün oyuncular server ile bağlanan kişide aktif olucak.
        {
            ds.active = true;
        }

	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
