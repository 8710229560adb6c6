/*
 * Drives a login and registration screen: button handlers check the form fields, a connectivity
 * probe gates both the register and the login request, and a successful login starts a chain of
 * coroutines. The chain pulls the player's stored values from a form-posting web endpoint into
 * ObscuredPrefs, one request at a time. The four buttons are disabled when a handler starts and
 * re-enabled on each failure branch, so they stay unusable while a request sequence is pending.
 * Remembered credentials live in the prefs keys kid, kpass and kayitoldumu, and kayitkontrol
 * records whether they were present when the screen loaded. The chain ends by showing the main
 * menu, or by loading another scene if the server's number differs from Surumkontrol.surum.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;

public class KullaniciKayit : MonoBehaviour
{
    public GameObject cameram;
    public GameObject girismenu;
    public GameObject ggirisbuton;
    public GameObject gkayitbuton;
    public GameObject kkayitbuton;
    public GameObject kgirisbuton;
    public GameObject k1;
    public GameObject k2;
    public GameObject k3;
    public GameObject krefz;
    public GameObject g1;
    public GameObject g2;
    public GameObject onlinehata;
    public GameObject kayitbasarili;
    public GameObject anamenu;
    public GameObject KullaniciGirisi;
    public GameObject KullaniciKayitz;
    /// <summary>
    /// 1 when saved credentials were found by Start or kontrolid, otherwise 0; Girisyapb and
    /// Girisyap use it to decide whether empty fields mean logging in with the stored kid and
    /// kpass.
    /// </summary>
    ObscuredInt kayitkontrol = 0;
    ObscuredInt degisken;
    public InputField id;
    public InputField pass;
    public InputField Kullaniciadi;
    public InputField sifre;
    public InputField sifre2;
    public InputField refz;
    /// <summary>
    /// Refreshed every frame from the cikisyapti pref by Update.
    /// </summary>
    public ObscuredInt cikis;
    public ObscuredInt guvenlik;
    public Text knptext;
    /// <summary>
    /// Remember-me toggle: when on, Girisyapb stores the typed credentials; when off, it clears the
    /// kayitoldumu flag.
    /// </summary>
    public Toggle hatirla;
    Text myPlaceholderText;
    /// <summary>
    /// Registers the tamper callback before any ObscuredPrefs read below, hides the error objects,
    /// resets the tamam pref to 0 and prefills the login placeholders when a remembered login
    /// exists.
    /// </summary>
    void Start()
    {
        ObscuredPrefs.onAlterationDetected = OnCheatingDetected;
        k1.SetActive(false);
       k2.SetActive(false);
       k3.SetActive(false);
       g1.SetActive(false);
       g2.SetActive(false);
        ObscuredPrefs.SetInt("tamam", 0);
      
        // Only the placeholders are filled, so id.text and pass.text stay empty; Girisyap relies
        // on that to send the stored kid and kpass instead of the fields.
        if (ObscuredPrefs.GetInt("kayitoldumu") == 1)
        {
            id.placeholder.GetComponent<Text>().text = ObscuredPrefs.GetString("kid");
            // A fixed mask is shown, not the stored password.
            pass.placeholder.GetComponent<Text>().text = "*****";
            kayitkontrol = 1;
            hatirla.isOn = true;
        }
    }
    /// <summary>
    /// Called by ObscuredPrefs when it detects altered stored data; it only sets the kendinioldur
    /// flag.
    /// </summary>
    void OnCheatingDetected() { ObscuredPrefs.SetInt("kendinioldur", 1); }
    /// <summary>
    /// Same prefill as Start, for callers that need it while the screen is already running.
    /// </summary>
    public void kontrolid()
    {
        if (ObscuredPrefs.GetInt("kayitoldumu") == 1)
        {
            id.placeholder.GetComponent<Text>().text = ObscuredPrefs.GetString("kid");
            pass.placeholder.GetComponent<Text>().text = "*****";
            kayitkontrol = 1;
            hatirla.isOn = true;
        }
    }
    void Update()
    {

        cikis = ObscuredPrefs.GetInt("cikisyapti");


    }
    /// <summary>
    /// Switches from the login panel to the registration panel and hides any earlier success
    /// message.
    /// </summary>
    public void YeniKayit()
    {
        KullaniciGirisi.SetActive(false);
        KullaniciKayitz.SetActive(true);
        kayitbasarili.SetActive(false);

    }

    /// <summary>
    /// Reverse of YeniKayit: back to the login panel with the success message hidden.
    /// </summary>
    public void AnaMenu()
    {
        KullaniciGirisi.SetActive(true);
        KullaniciKayitz.SetActive(false);
        kayitbasarili.SetActive(false);
    }
    /// <summary>
    /// Registration handler. The order of tests matters: a username equal to the referral is
    /// reported even when the passwords also differ, because that branch is tested before the
    /// password one. For example, username a, referral a and passwords x and y shows only krefz.
    /// </summary>
    public void Kayitol()
    {
        ggirisbuton.GetComponent<Button>().interactable = false;
        gkayitbuton.GetComponent<Button>().interactable = false;
        kgirisbuton.GetComponent<Button>().interactable = false;
        kkayitbuton.GetComponent<Button>().interactable = false;
        // Both rules must hold before any network traffic; an empty username with an empty
        // referral counts as equal and is rejected.
        if (sifre.text == sifre2.text && Kullaniciadi.text != refz.text)
        {
		
		k2.SetActive (false);
		k3.SetActive (false);
        // Mode 1 makes InternetKontrol go on to VerileriGonder after a successful probe.
        StartCoroutine(InternetKontrol(1));
        }
        else if(Kullaniciadi.text==refz.text)
        {    krefz.SetActive(true);
           

		
		
		ggirisbuton.GetComponent<Button>().interactable =true;
		gkayitbuton.GetComponent<Button>().interactable =true;
		kgirisbuton.GetComponent<Button>().interactable =true;
		kkayitbuton.GetComponent<Button>().interactable =true;
	    }
          else if(sifre.text!=sifre2.text)
        {
            // Reached only when the referral differs from the username, so the password mismatch
            // is the only error shown; the buttons come back because no request was sent.
            k2.SetActive(true);
            k3.SetActive(true);
            
            ggirisbuton.GetComponent<Button>().interactable =true;
			gkayitbuton.GetComponent<Button>().interactable =true;
			kgirisbuton.GetComponent<Button>().interactable =true;
			kkayitbuton.GetComponent<Button>().interactable =true;
		}

    }

    /// <summary>
    /// Login handler: updates the remembered credentials first, then probes connectivity in mode 2,
    /// after which Girisyap posts the login.
    /// </summary>
    public void Girisyapb()
    {
        ggirisbuton.GetComponent<Button>().interactable = false;
        gkayitbuton.GetComponent<Button>().interactable = false;
        kgirisbuton.GetComponent<Button>().interactable = false;
        kkayitbuton.GetComponent<Button>().interactable = false;
        // With no remembered login, whatever is typed, even empty text, is saved when remember is
        // on.
        if(kayitkontrol==0)
        {
            if(hatirla.isOn)
            {
                ObscuredPrefs.SetString("kid", "" + id.text);
                ObscuredPrefs.SetString("kpass", "" + pass.text);
                ObscuredPrefs.SetInt("kayitoldumu", 1);
            }
        }
        else if (kayitkontrol==1)
        {
            // With a remembered login, an empty field leaves the stored pair untouched, so logging
            // in through the placeholders keeps it.
            if (id.text != "" && pass.text != ""&&hatirla.isOn)
            {
                ObscuredPrefs.SetString("kid", "" + id.text);
                ObscuredPrefs.SetString("kpass", "" + pass.text);
                ObscuredPrefs.SetInt("kayitoldumu", 1);
            }

        }
       
            // Only the flag is cleared; kid and kpass stay stored, but Start and kontrolid no
            // longer prefill from them.
            if (hatirla.isOn == false)
            {
                ObscuredPrefs.SetInt("kayitoldumu", 0);
            }

            StartCoroutine(InternetKontrol(2));
        


    }
    /// <summary>
    /// Probes connectivity by fetching a fixed public page; any fetch error counts as offline. s
    /// picks what follows a successful probe: 1 registers, 2 logs in, and any other value does
    /// nothing.
    /// </summary>
    IEnumerator InternetKontrol(int s)
    {

        WWW www = new WWW("http://www.google.com.tr");
        yield return www;
        if (www.error != null)
        {
            // No connection: the buttons come back and the register or login failure shows.
            ggirisbuton.GetComponent<Button>().interactable = true;
            gkayitbuton.GetComponent<Button>().interactable = true;
            kgirisbuton.GetComponent<Button>().interactable = true;
            kkayitbuton.GetComponent<Button>().interactable = true;
            if (s == 1)
            {
                k1.SetActive(true);
            }
            if (s == 2)
            {
                g1.SetActive(true);
                g2.SetActive(true);
            }
        }
        else
        {
            if (s == 1)
            {
                StartCoroutine(VerileriGonder());
            }
            if(s==2)
            {
                StartCoroutine(Girisyap());
            }
		

        }
    }
    /// <summary>
    /// Posts the registration form; only the exact reply eklendi counts as success, and any other
    /// text, including an empty reply, shows k1 with the buttons restored.
    /// </summary>
    IEnumerator VerileriGonder()
    {
        
        WWWForm form = new WWWForm();
        form.AddField("komut","kullanicikaydet");
        form.AddField("kullaniciadi", Kullaniciadi.text);
        form.AddField("sifre", sifre.text);
        form.AddField("referans", refz.text);
		
		
		string url = "http://gameserver.example/zombiedb.php";
      
        WWW w = new WWW(url, form);
        yield return w;
        Debug.Log(w.text);
        if(w.text=="eklendi")
        {
            kayitbasarili.SetActive(true);
            ggirisbuton.GetComponent<Button>().interactable =true;
		gkayitbuton.GetComponent<Button>().interactable =true;
		kgirisbuton.GetComponent<Button>().interactable =true;
		kkayitbuton.GetComponent<Button>().interactable =true;

        }
        else
        {
              kayitbasarili.SetActive(false);
               ggirisbuton.GetComponent<Button>().interactable =true;
		gkayitbuton.GetComponent<Button>().interactable =true;
		kgirisbuton.GetComponent<Button>().interactable =true;
		kkayitbuton.GetComponent<Button>().interactable =true;
		k1.SetActive(true);
       
        }

    }
    
    /// <summary>
    /// Posts the login form and compares the reply with the username and password joined together:
    /// for id ali and pass 123 the server must answer ali123. On a match it polls the onlinegel
    /// command until the reply is a non-negative number; 0 starts the data chain through itemtext,
    /// and a positive value shows onlinehata with the buttons restored.
    /// </summary>
    IEnumerator Girisyap()
    {
        
      
        WWWForm form = new WWWForm();
        form.AddField("komut", "girisyap");
        // Both fields empty with a remembered login means the placeholders were in use, so the
        // stored pair is sent; any typed text takes priority over the stored pair.
        if(id.text==string.Empty && pass.text==string.Empty)
        {
            if(kayitkontrol==1)
            {
                form.AddField("kullaniciadi", ObscuredPrefs.GetString("kid"));
                form.AddField("sifre", ObscuredPrefs.GetString("kpass"));
            }
            else
            {
                form.AddField("kullaniciadi", id.text);
                form.AddField("sifre", pass.text);
            }
          
        }
        else
        { 
         form.AddField("kullaniciadi", id.text);
          Debug.Log(id.text);
         form.AddField("sifre", pass.text);
        }
		string url = "http://gameserver.example/zombiedb.php";
        WWW w = new WWW(url, form);
        yield return w;
        // The same empty-field test is repeated after the request, so the reply is checked against
        // the same pair that was sent.
        if (id.text == string.Empty && pass.text == string.Empty)
        {
            if (kayitkontrol == 1)
            {
                if (w.text == ObscuredPrefs.GetString("kid")+ObscuredPrefs.GetString("kpass"))
                {
                    // Each pass posts onlinegel and waits for its reply; a negative number repeats
                    // the request at once, with no delay between attempts.
                    while (true)
                    {
                        WWWForm onlineform = new WWWForm();
                        onlineform.AddField("komut", "onlinegel");
                        onlineform.AddField("kullaniciadi",ObscuredPrefs.GetString("kid"));
                        WWW onlinecevap = new WWW(url, onlineform);
                        yield return onlinecevap;
                        if (onlinecevap.text != null)
                        {
                            // An answer that is not a number counts as not free.
                            int online;
                            ObscuredPrefs.SetInt("online", int.TryParse(onlinecevap.text, out online) ? online : 1);
                        }
                        if (ObscuredPrefs.GetInt("online") >= 0)
                        {
                            break;
                        }
                    }
                    if (ObscuredPrefs.GetInt("online") == 0)
                    {
                        // itemtext is started before the kullaniciadi pref is written, which works
                        // because itemtext yields on its first request, long before sure compares
                        // that pref with sonsecen.
                        onlinehata.SetActive(false); StartCoroutine(itemtext(ObscuredPrefs.GetString("kid")));
                        ObscuredPrefs.SetString("kullaniciadi",ObscuredPrefs.GetString("kid"));
                       
                    }
                    else
                    {
                        onlinehata.SetActive(true);
                        ggirisbuton.GetComponent<Button>().interactable =true;
		gkayitbuton.GetComponent<Button>().interactable =true;
		kgirisbuton.GetComponent<Button>().interactable =true;
		kkayitbuton.GetComponent<Button>().interactable =true;
                    }
                }
                else
                {
                    // The reply did not match the stored pair: the login failure objects show, and
                    // onlinehata is hidden in case an earlier attempt showed it.
                    onlinehata.SetActive(false);
                     ggirisbuton.GetComponent<Button>().interactable =true;
		gkayitbuton.GetComponent<Button>().interactable =true;
		kgirisbuton.GetComponent<Button>().interactable =true;
		kkayitbuton.GetComponent<Button>().interactable =true;
                    g1.SetActive(true);
                    g2.SetActive(true);

                }


            }
            else if (w.text == id.text + pass.text)
            {
                // Same online poll as the remembered path, keyed by the typed id.text.
                while (true)
                {
                    WWWForm onlineform = new WWWForm();
                    onlineform.AddField("komut", "onlinegel");
                    onlineform.AddField("kullaniciadi", id.text);
                    WWW onlinecevap = new WWW(url, onlineform);
                    yield return onlinecevap;
                    Debug.Log(onlinecevap.text);
                    int online;
                    ObscuredPrefs.SetInt("online", int.TryParse(onlinecevap.text, out online) ? online : 1);
                    if (ObscuredPrefs.GetInt("online") >= 0)
                    {
                        break;
                    }
                }
                if (ObscuredPrefs.GetInt("online") == 0)
                {
                    onlinehata.SetActive(false);
                    ObscuredPrefs.SetString("kullaniciadi", id.text);
                    StartCoroutine(itemtext(id.text));
                }
                else
                {
                    onlinehata.SetActive(true);
                    ggirisbuton.GetComponent<Button>().interactable =true;
		gkayitbuton.GetComponent<Button>().interactable =true;
		kgirisbuton.GetComponent<Button>().interactable =true;
		kkayitbuton.GetComponent<Button>().interactable =true;
                }
            }
            else
            {
                onlinehata.SetActive(false);
                ggirisbuton.GetComponent<Button>().interactable =true;
		gkayitbuton.GetComponent<Button>().interactable =true;
		kgirisbuton.GetComponent<Button>().interactable =true;
		kkayitbuton.GetComponent<Button>().interactable =true;
                g1.SetActive(true);
                g2.SetActive(true);


            }
        }
        else if (w.text == id.text + pass.text)
        {
            // Typed-credentials path: the same poll and outcome handling as above, keyed by
            // id.text.
            while (true)
            {
                WWWForm onlineform = new WWWForm();
                onlineform.AddField("komut", "onlinegel");
                onlineform.AddField("kullaniciadi", id.text);
                WWW onlinecevap = new WWW(url, onlineform);
                yield return onlinecevap;
                Debug.Log(onlinecevap.text);
                int online;
                ObscuredPrefs.SetInt("online", int.TryParse(onlinecevap.text, out online) ? online : 1);
                if (ObscuredPrefs.GetInt("online") >= 0)
                {
                    break;
                }
            }
            if (ObscuredPrefs.GetInt("online") == 0)
            {
                onlinehata.SetActive(false);
                ObscuredPrefs.SetString("kullaniciadi", id.text);
                StartCoroutine(itemtext(id.text));
            }
            else
            {
                onlinehata.SetActive(true);
                ggirisbuton.GetComponent<Button>().interactable =true;
		gkayitbuton.GetComponent<Button>().interactable =true;
		kgirisbuton.GetComponent<Button>().interactable =true;
		kkayitbuton.GetComponent<Button>().interactable =true;
            }
        }
        else
        {
            // The reply did not match: the failure objects show and the buttons return.
            onlinehata.SetActive(false);
             ggirisbuton.GetComponent<Button>().interactable =true;
		gkayitbuton.GetComponent<Button>().interactable =true;
		kgirisbuton.GetComponent<Button>().interactable =true;
		kkayitbuton.GetComponent<Button>().interactable =true;
            g1.SetActive(true);
            g2.SetActive(true);

        }
		
    }
    /// <summary>
    /// First link of the post-login chain. Each link posts one command for user s, stores the reply
    /// in a pref and then starts the next link, so the keys are written strictly in this order:
    /// itemtext, crafttext, KNPoint, ilk, version check, referansim, the four kilit keys, can,
    /// aclik, susuzluk, sure.
    /// </summary>
    IEnumerator itemtext(ObscuredString s)
    {
       
        WWWForm form = new WWWForm();
        form.AddField("komut", "itemtextgel");
        form.AddField("kullaniciadi", s);
        ObscuredString url = "http://gameserver.example/zombiedb.php";
        WWW w = new WWW(url, form);
        yield return w;
        // Stored as received, even when empty; this link has no retry.
        ObscuredPrefs.SetString("itemtext",""+w.text);
       StartCoroutine(crafttext(s));
    }
    IEnumerator crafttext(ObscuredString s)
    {
       
        WWWForm form = new WWWForm();
        form.AddField("komut", "crafttextgel");
        form.AddField("kullaniciadi", s);
        ObscuredString url = "http://gameserver.example/zombiedb.php";
        WWW w = new WWW(url, form);
        yield return w;
        // An empty reply, or exactly the shorter value shown here, is replaced by the fixed
        // default on the next line; any other reply is stored unchanged.
        if (w.text == string.Empty || w.text == null || w.text == "tahta&0%ot&0%")
        {
            ObscuredPrefs.SetString("crafttext", "tahta&0%ot&0%kaya&0%");
        }
        else
        {
            ObscuredPrefs.SetString("crafttext", "" + w.text);
        }
       StartCoroutine(knp(s));
    }
    IEnumerator knp(ObscuredString s)
    {
       
        WWWForm form = new WWWForm();
        form.AddField("komut", "knpgel");
        form.AddField("kullaniciadi", s);
        ObscuredString url = "http://gameserver.example/zombiedb.php";
        WWW w = new WWW(url, form);
        yield return w;
        // An empty reply repeats the same request at once by starting a fresh coroutine. A
        // non-numeric reply makes int.Parse throw, which ends this coroutine and every later link.
        if (w.text == string.Empty || w.text == null)
        {
            StartCoroutine(knp(s));
        }
        else
        {
            ObscuredPrefs.SetInt("KNPoint", int.Parse(w.text));
            // The raw reply text is displayed, not the parsed number, so a reply of 007 is stored
            // as 7 but shown as 007.
            knptext.text = "" + w.text;
           StartCoroutine(ilk(s));
        }

    }
    /// <summary>
    /// Same retry-then-parse pattern as knp, storing the reply in the ilk pref.
    /// </summary>
    IEnumerator ilk(ObscuredString s)
    {

        WWWForm form = new WWWForm();
        form.AddField("komut", "ilkgel");
        form.AddField("kullaniciadi", s);
        ObscuredString url = "http://gameserver.example/zombiedb.php";
        WWW w = new WWW(url, form);
        yield return w;
        if (w.text == string.Empty || w.text == null)
        {
            StartCoroutine(ilk(s));
        }
        else
        {
            ObscuredPrefs.SetInt("ilk", int.Parse(w.text));
           StartCoroutine(surum(s));
        }

    }
    /// <summary>
    /// Version gate. The request uses the fixed username admin rather than s, so every player gets
    /// the same number, and s is only passed on to referans. A number equal to Surumkontrol.surum
    /// continues the chain; any other number loads the guncellemeyap scene, and the chain stops.
    /// </summary>
    IEnumerator surum(ObscuredString s)
	{
		WWWForm form = new WWWForm();
		form.AddField("komut", "surum");
		form.AddField("kullaniciadi", "admin");
		ObscuredString url = "http://gameserver.example/zombiedb.php";
		WWW w = new WWW(url, form);
		yield return w;
		if (w.text == string.Empty || w.text == null)
		{
			StartCoroutine(surum(s));
		}
		else
		{
			int surumdurumu = int.Parse(w.text);
			if(surumdurumu==Surumkontrol.surum)
			{
				StartCoroutine(referans(s));
			}
			else
			{
				Application.LoadLevel("guncellemeyap");
			}
          
		}
		
	}
    /// <summary>
    /// Like itemtext, this link stores the reply without an empty check or retry.
    /// </summary>
    IEnumerator referans(ObscuredString s)
    {

        WWWForm form = new WWWForm();
        form.AddField("komut", "referansgel");
        form.AddField("kullaniciadi", s);
        ObscuredString url = "http://gameserver.example/zombiedb.php";
        WWW w = new WWW(url, form);
        yield return w;
        ObscuredPrefs.SetString("referansim", w.text);
        StartCoroutine(kk1(s));
      
       

    }
    /// <summary>
    /// The four kk links share one pattern: retry on an empty reply, parse and store, then start
    /// the next. Together they fill kadin1kilit, erkek2kilit, kadin2kilit and erkek3kilit in that
    /// order.
    /// </summary>
    IEnumerator kk1(ObscuredString s)
    {

        WWWForm form = new WWWForm();
        form.AddField("komut", "k1gel");
        form.AddField("kullaniciadi", s);
        ObscuredString url = "http://gameserver.example/zombiedb.php";
        WWW w = new WWW(url, form);
        yield return w;
        if (w.text == string.Empty || w.text == null)
        {
            StartCoroutine(kk1(s));
        }
        else
        {
            ObscuredPrefs.SetInt("kadin1kilit", int.Parse(w.text));
           StartCoroutine (kk2(s));
        }

    }
    IEnumerator kk2(ObscuredString s)
    {

        WWWForm form = new WWWForm();
        form.AddField("komut", "k2gel");
        form.AddField("kullaniciadi", s);
        ObscuredString url = "http://gameserver.example/zombiedb.php";
        WWW w = new WWW(url, form);
        yield return w;
        if (w.text == string.Empty || w.text == null)
        {
           StartCoroutine(kk2(s));
        }
        else
        {
            ObscuredPrefs.SetInt("erkek2kilit", int.Parse(w.text));
           StartCoroutine(kk3(s));
        }

    }
    IEnumerator kk3(ObscuredString s)
    {

        WWWForm form = new WWWForm();
        form.AddField("komut", "k3gel");
        form.AddField("kullaniciadi", s);
        ObscuredString url = "http://gameserver.example/zombiedb.php";
        WWW w = new WWW(url, form);
        yield return w;
        if (w.text == string.Empty || w.text == null)
        {
           StartCoroutine(kk3(s));
        }
        else
        {
            ObscuredPrefs.SetInt("kadin2kilit", int.Parse(w.text));
           StartCoroutine(kk4(s));
        }

    }
    IEnumerator kk4(ObscuredString s)
    {

        WWWForm form = new WWWForm();
        form.AddField("komut", "k4gel");
        form.AddField("kullaniciadi", s);
        ObscuredString url = "http://gameserver.example/zombiedb.php";
        WWW w = new WWW(url, form);
        yield return w;
        if (w.text == string.Empty || w.text == null)
        {
            StartCoroutine (kk4(s));
        }
        else
        {
            ObscuredPrefs.SetInt("erkek3kilit", int.Parse(w.text));
			// Written to plain PlayerPrefs, not ObscuredPrefs; sure writes the same key again at
			// the end.
			PlayerPrefs.SetInt ("marketkontrol",1);
           StartCoroutine(can(s));
        }

    }
    /// <summary>
    /// can, aclik and susuzluk each fetch one integer into the pref of the same name, with the same
    /// retry rule as the kk links.
    /// </summary>
    IEnumerator can(ObscuredString s)
    {

        WWWForm form = new WWWForm();
        form.AddField("komut", "cangel");
        form.AddField("kullaniciadi", s);
        ObscuredString url = "http://gameserver.example/zombiedb.php";
        WWW w = new WWW(url, form);
        yield return w;
        if (w.text == string.Empty || w.text == null)
        {
            StartCoroutine(can(s));
        }
        else
        {
            ObscuredPrefs.SetInt("can", int.Parse(w.text));
            StartCoroutine(aclik(s));
        }

    }
    IEnumerator aclik(ObscuredString s)
    {

        WWWForm form = new WWWForm();
        form.AddField("komut", "aclikgel");
        form.AddField("kullaniciadi", s);
        ObscuredString url = "http://gameserver.example/zombiedb.php";
        WWW w = new WWW(url, form);
        yield return w;
        if (w.text == string.Empty || w.text == null)
        {
            StartCoroutine(aclik(s));
        }
        else
        {
            ObscuredPrefs.SetInt("aclik", int.Parse(w.text));
            StartCoroutine(susuzluk(s));
        }

    }
    IEnumerator susuzluk(ObscuredString s)
    {

        WWWForm form = new WWWForm();
        form.AddField("komut", "susuzlukgel");
        form.AddField("kullaniciadi", s);
        ObscuredString url = "http://gameserver.example/zombiedb.php";
        WWW w = new WWW(url, form);
        yield return w;
        if (w.text == string.Empty || w.text == null)
        {
            StartCoroutine(susuzluk(s));
        }
        else
        {
            ObscuredPrefs.SetInt("susuzluk", int.Parse(w.text));
            StartCoroutine(sure(s));
        }

    }

    /// <summary>
    /// Last link. After storing sure, it hides both login panels, shows the main menu and enables
    /// the agaclar component on the scene object named Data, so that component is enabled only
    /// after every earlier key has been written.
    /// </summary>
    IEnumerator sure(ObscuredString s)
    {

        WWWForm form = new WWWForm();
        form.AddField("komut", "suregel");
        form.AddField("kullaniciadi", s);
        ObscuredString url = "http://gameserver.example/zombiedb.php";
        WWW w = new WWW(url, form);
        yield return w;
        if (w.text == string.Empty || w.text == null)
        {
            StartCoroutine(sure(s));
        }
        else
        {
            ObscuredPrefs.SetInt("sure", int.Parse(w.text));
			KullaniciGirisi.SetActive(false);
			KullaniciKayitz.SetActive(false);
			anamenu.SetActive(true);
		GameObject.Find("Data").GetComponent<agaclar>().enabled=true;
		PlayerPrefs.SetInt("marketkontrol",1);
            // When the user logging in differs from the one who last selected, the selection
            // resets to 0 and sonsecen takes the new name; the same user keeps the previous
            // secilenkarakter.
            if(ObscuredPrefs.GetString("sonsecen")!=ObscuredPrefs.GetString("kullaniciadi"))
            {
                ObscuredPrefs.SetInt("secilenkarakter", 0);
                ObscuredPrefs.SetString("sonsecen", ObscuredPrefs.GetString("kullaniciadi"));

            }
            // marketkontrol ends as 1 in both the plain and the obscured prefs.
            PlayerPrefs.SetInt("marketkontrol", 1);
            ObscuredPrefs.SetInt("marketkontrol", 1);
        }
    }


}
