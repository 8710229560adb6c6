/*
 * A button handler that, depending on three flags, hides kapatilacak, shows acilacak, does both,
 * or quits the application.
 */
using UnityEngine;

public class kapatac : MonoBehaviour
{

    public bool sadecekapat;
    public bool oyunukapat;
    public bool sadeceac;

    public GameObject kapatilacak;
    public GameObject acilacak;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    //buton basılınca
    public void kapat()
    {
        if (sadecekapat)
        {
            kapatilacak.active = false;
        }
        else if (!sadecekapat && !sadeceac && !oyunukapat)
        {
            kapatilacak.active = false;
            acilacak.active = true;

        }
        if (oyunukapat)
        {
            Application.Quit();
        }
        if (sadeceac)
        {
            acilacak.active = true;
        }
    }
}
