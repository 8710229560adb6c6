/*
 * For a market slot chosen by s from 1 to 4, chooses between the children b1 and b2 using a saved
 * unlock value. A value of 1 shows b2 and hides b1, and 0 does the reverse. Start only hides one
 * child and then stores marketkontrol as 1. After that, Update reapplies the choice every frame
 * while that pref equals 1, so a changed unlock value shows up right away. Any other s, or any
 * unlock value besides 0 or 1, leaves both children as they are.
 */
using UnityEngine;

using CodeStage.AntiCheat.ObscuredTypes;

public class kontroletmarket : MonoBehaviour
{
    public int s;

    public GameObject b1;
    public GameObject b2;
    // Use this for initialization
    void Start()
    {
        kontroletsene();
        PlayerPrefs.SetInt("marketkontrol", 1);
    }

    void kontroletsene()
    {
        // The children are looked up by the names "b1" and "b2", which replaces whatever was
        // assigned to these fields.
        b1 = transform.FindChild("b1").gameObject;
        b2 = transform.FindChild("b2").gameObject;

        // Slots map to keys as follows: 1 to kadin1kilit, 2 to erkek2kilit, 3 to kadin2kilit and 4
        // to erkek3kilit. Here a child is only deactivated, never activated.
        switch (s)
        {
            case 1:
                if (ObscuredPrefs.GetInt("kadin1kilit") == 1)
                {
                    b1.gameObject.active = false;
                }
                else if (ObscuredPrefs.GetInt("kadin1kilit") == 0)
                {
                    b2.gameObject.active = false;
                }
                break;
            case 2:
                if (ObscuredPrefs.GetInt("erkek2kilit") == 1)
                {
                    b1.gameObject.active = false;
                }
                else if (ObscuredPrefs.GetInt("erkek2kilit") == 0)
                {
                    b2.gameObject.active = false;
                }
                break;
            case 3:
                if (ObscuredPrefs.GetInt("kadin2kilit") == 1)
                {
                    b1.gameObject.active = false;
                }
                else if (ObscuredPrefs.GetInt("kadin2kilit") == 0)
                {
                    b2.gameObject.active = false;
                }
                break;
            case 4:
                if (ObscuredPrefs.GetInt("erkek3kilit") == 1)
                {
                    b1.gameObject.active = false;
                }
                else if (ObscuredPrefs.GetInt("erkek3kilit") == 0)
                {
                    b2.gameObject.active = false;
                }
                break;
        }
    }
    // Update is called once per frame
    void Update()
    {
       // Start stores 1 for this key, so the check holds from the first frame on as long as the
       // stored value stays 1.
       if(PlayerPrefs.GetInt("marketkontrol") == 1)
	   {
		      	switch (s)
        {
            case 1:
                if (ObscuredPrefs.GetInt("kadin1kilit") == 1)
                {
                    b2.gameObject.active = true;
                    b1.gameObject.active = false;
                } else if (ObscuredPrefs.GetInt("kadin1kilit") == 0)
                {
                    b1.gameObject.active = true;
                    b2.gameObject.active = false;
                }
                break;
            case 2:
                if (ObscuredPrefs.GetInt("erkek2kilit") == 1)
                {
                    b2.gameObject.active = true;
                    b1.gameObject.active = false;
                }
                else if(ObscuredPrefs.GetInt("erkek2kilit") == 0)
                {
                    b1.gameObject.active = true;
                    b2.gameObject.active = false;
                }
                break;
            case 3:
                if (ObscuredPrefs.GetInt("kadin2kilit") == 1)
                {
                    b2.gameObject.active = true;
                    b1.gameObject.active = false;
                } else if (ObscuredPrefs.GetInt("kadin2kilit") == 0)
                {
                    b1.gameObject.active = true;
                    b2.gameObject.active = false;
                }
                break;
            case 4:
                if (ObscuredPrefs.GetInt("erkek3kilit") == 1)
                {
                    b2.gameObject.active = true;
                    b1.gameObject.active = false;} else if (ObscuredPrefs.GetInt("erkek3kilit") == 0)
                {
                    b1.gameObject.active = true;
                    b2.gameObject.active = false;
                }
                break;
        }
	   }
    }
}
