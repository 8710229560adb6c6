using UnityEngine;
using System.Collections;

using CodeStage.AntiCheat.ObscuredTypes;

public class kendinikapa : MonoBehaviour {

    public GameObject alt1; //alt kısımdakiler
    public GameObject alt2; //alt kısımdakiler

     /// <summary>
     /// Seconds to wait before kapa acts; crossd objects get 0.5 at Start.
     /// </summary>
     public ObscuredFloat sure;   //objenin yaşam süresi

     public bool kendinisil; //objeyi destroy olarak yapar.
    public bool crossd; //cross mimde var ise

     public bool kapatma; //bu obje kapatılmasın

     public bool netyok; //network varsa true net yoksa false

    public bool kanfx;

    private bool kaybol;

    private Color yedek;
    private Color yeni;

    private Color yd2;
    private Color y2;

	// Use this for initialization
	void Start () {
        if (crossd)
        {
            sure = 0.5f;
            
        }
	}
	
	// Update is called once per frame
	void Update () {
	}

    //bu objeyi yok edebilmek için bir fonksiyon çalıştırın ve bu objeyi kapat diyin :D
    public void kapat()
    {

        StartCoroutine(kapa());

    }

    IEnumerator kapa()
    {
        yield return new WaitForSeconds(sure);

        // With kapatma set, the object is left as it is once the wait ends.
        if (!kapatma)
        {
          if (kendinisil)    
            {
                // Networked objects are removed through their NetworkView so every peer loses
                // them; with netyok set only the local copy is destroyed.
                if (!netyok)
                {
                   
                    Network.Destroy(GetComponent<NetworkView>().viewID); 
                }
                else
                {
                    Destroy(gameObject);
                }
            }
            else
            {
                // Without kendinisil the object is only deactivated, so it can be reused.
                gameObject.active = false;
            }
        }
    }
}
