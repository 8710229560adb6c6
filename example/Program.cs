// The start: does the engine's part and no more. Builds scene "menu" in a host world and a
// player world, logs the player in (registering first when the backend does not know the name),
// presses play, and steps both worlds in real time, printing the scripts' log and the player's
// state every few seconds. Usage: Example <name> <password> <seconds>
using System;
using System.Diagnostics;
using System.Threading;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;

/// <summary>
/// Two worlds are built from the same scene builder and differ only in the server flag, then
/// advanced together by a fixed 1/30-second step paced against a stopwatch. Each frame the player
/// world is made current, and a string state machine drives the login components found on "Data".
/// It fills the login fields and submits, then waits for the main menu or for the g1 marker. When
/// g1 appears it registers and returns to login. Once the main menu is up it presses play and waits
/// for the character's camera script to come on. Oyuncum and Yazdir read the resulting state;
/// Yazdir changes the current world itself.
/// </summary>
public static class Program
{
    /// <summary>
    /// The scene is registered as a delegate over Sahne.Kur with the server flag captured, then
    /// loaded under the same name.
    /// </summary>
    public static World Dunya(string ad, bool server)
    {
        var w = new World(ad);
        w.RegisterScene("menu", () => Sahne.Kur(server));
        w.LoadScene("menu");
        return w;
    }

    public static void Main(string[] args)
    {
        string ad = args.Length > 0 ? args[0] : "oyuncu1";
        string sifre = args.Length > 1 ? args[1] : "1234";
        // float.Parse follows the current culture and throws on text that is not a number; with no
        // third argument the run lasts 30 seconds.
        float saniye = args.Length > 2 ? float.Parse(args[2]) : 30;

        World host = Dunya("host", true), oyuncu = Dunya("oyuncu", false);
        host.Logged += s => Console.WriteLine("[host] " + s);
        oyuncu.Logged += s => Console.WriteLine("[oyuncu] " + s);

        string durum = "giris";
        float sonYazdirma = 0;
        var saat = Stopwatch.StartNew();
        // Both worlds advance by the same 1/30 s every frame, however long the frame really took.
        const float dt = 1f / 30;
        // kare counts from 1 so that kare * dt is the stopwatch time at which frame kare should
        // end; the loop ends on stopwatch time, not world time.
        for (int kare = 1; saat.Elapsed.TotalSeconds < saniye; kare++)
        {
            host.Step(dt);
            oyuncu.Step(dt);
            // Yazdir leaves the host world current, so the player world is made current every
            // frame before any Find below.
            oyuncu.MakeCurrent();
            KullaniciKayit kk = GameObject.Find("Data")?.GetComponent<KullaniciKayit>();
            // States go from giris to girisbekle to oyun to oynuyor, with a detour from girisbekle
            // to kayitbekle and back to giris when registering; "oynuyor" matches no case, so
            // after joining the loop only steps and prints.
            switch (durum)
            {
                case "giris":
                    kk.id.text = ad;
                    kk.pass.text = sifre;
                    kk.Girisyapb();
                    durum = "girisbekle";
                    break;
                // Until one of the two panels turns active this state just repeats each frame.
                case "girisbekle":
                    if (kk.anamenu.activeSelf)
                    {
                        Console.WriteLine("== logged in as " + ad + ", pressing play");
                        GameObject.Find("Data").GetComponent<oyungiris>().baglan();
                        durum = "oyun";
                    }
                    else if (kk.g1.activeSelf)
                    {
                        Console.WriteLine("== the backend does not know " + ad + ": registering");
                        // g1 is hidden first so that, back in girisbekle after registering, the
                        // old marker alone cannot start a second registration.
                        kk.g1.SetActive(false);
                        kk.YeniKayit();
                        kk.Kullaniciadi.text = ad;
                        kk.sifre.text = sifre;
                        kk.sifre2.text = sifre;
                        kk.Kayitol();
                        durum = "kayitbekle";
                    }
                    break;
                case "oyun":
                    Craft ben = Oyuncum();
                    // The camera's Neyebakiyorum starts disabled on every character Sahne builds,
                    // so the check waits past an enabled Craft until that script is switched on
                    // too.
                    if (ben != null && ben.kamera.GetComponent<Neyebakiyorum>().enabled)
                    {
                        Console.WriteLine("== joined the host; " + ben.name + " spawned at " + ben.transform.position + ", the host's items and zombies placed");
                        durum = "oynuyor";
                    }
                    break;
                case "kayitbekle":
                    // After success the state returns to giris, which fills the login fields again
                    // with the same name and password.
                    if (kk.kayitbasarili.activeSelf)
                    {
                        kk.AnaMenu();
                        durum = "giris";
                    }
                    break;
            }
            // Prints at most once per 5 seconds of the player world's clock; sonYazdirma keeps the
            // clock value of the last print.
            if (oyuncu.time - sonYazdirma >= 5)
            {
                sonYazdirma = oyuncu.time;
                Yazdir(host, oyuncu);
            }
            // Example: frame 30 should end at 30 * 1/30 = 1.0 s; if the stopwatch reads 0.96 s the
            // thread sleeps 0.04 s. A late frame gets no sleep, and no extra step is taken to
            // catch up.
            double bekle = kare * dt - saat.Elapsed.TotalSeconds;
            if (bekle > 0) Thread.Sleep(TimeSpan.FromSeconds(bekle));
        }
        Yazdir(host, oyuncu);
        host.Shutdown();
        oyuncu.Shutdown();
    }

    // The player's own character in the current world.
    public static Craft Oyuncum()
    {
        // Every Craft that Sahne builds starts disabled, so the first enabled one found is taken
        // as the player's; null until one is enabled.
        foreach (Craft k in UnityEngine.Object.FindObjectsOfType<Craft>()) if (k.enabled) return k;
        return null;
    }

    /// <summary>
    /// Reports the player world first and the host second, making each current in turn, so the host
    /// is current on return.
    /// </summary>
    static void Yazdir(World host, World oyuncu)
    {
        oyuncu.MakeCurrent();
        Craft c = Oyuncum();
        // Counts cover the player world only; "zombis" is the zombie root's tag, while its body
        // parts use "zombi".
        int esya = GameObject.FindGameObjectsWithTag("item").Length, zombi = GameObject.FindGameObjectsWithTag("zombis").Length;
        // Needs the "itemler" and "zombiler" objects that Sahne builds in the player world.
        string yerlesen = " (" + GameObject.Find("itemler").transform.childCount + " under 'itemler', " + GameObject.Find("zombiler").transform.childCount + " under 'zombiler')";
        // itemtext is read through ObscuredPrefs while the player world is current.
        Console.WriteLine(c == null
            ? "== t=" + oyuncu.time.ToString("0") + "s: no player yet; items " + esya + ", zombies " + zombi + " in the player's world"
            : "== t=" + oyuncu.time.ToString("0") + "s: " + c.name + " health " + c.can + ", hunger " + c.aclik + ", thirst " + c.susuzluk
              + ", items '" + ObscuredPrefs.GetString("itemtext") + "', wood " + c.tahta + ", grass " + c.ot + ", stone " + c.kaya
              + "; items " + esya + ", zombies " + zombi + " in the player's world" + yerlesen);
        host.MakeCurrent();
        // baglitext is looked up in the host world, made current on the line above.
        Console.WriteLine("== host: " + GameObject.Find("baglitext").GetComponent<UnityEngine.UI.Text>().text);
    }
}
