/*
 * Shows or hides every object in altobjeler together. Setting kendiniac makes the next Update show
 * them once and clear the flag.
 */
using UnityEngine;

public class kontrolet : MonoBehaviour
{
    public GameObject[] altobjeler;
    public bool kendiniac;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (kendiniac)
        {
            // The flag is cleared before meshac runs, so the objects are shown only once per
            // request.
            kendiniac = false;
            meshac();
        }
    }

    public void meshkapat()
    {
        for (int i = 0; i < altobjeler.Length; i++)
        {
            altobjeler[i].active = false;
        }
    }

    public void meshac()
    {
        for (int i = 0; i < altobjeler.Length; i++)
        {
            altobjeler[i].active = true;
        }
    }
}
