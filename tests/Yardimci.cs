using UnityEngine;
using Xunit;

// The network, the master list and the backend are shared by the process: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Yardimci
{
    public static World Dunya(string ad = "test")
    {
        var w = new World(ad);
        w.MakeCurrent();
        return w;
    }

    // Steps the world for the given seconds of game time.
    public static void Adim(this World w, float saniye, float dt = 0.1f)
    {
        for (float t = 0; t < saniye - 1e-4f; t += dt) w.Step(dt);
        w.MakeCurrent();
    }

    public static T Nesne<T>(string ad) where T : Component, new()
    {
        return new GameObject(ad).AddComponent<T>();
    }
}

static class Oyun
{
    // The backend stand-in, started once in this process; the game's fixed hosts reach it
    // through HttpClient.DefaultProxy, as http_proxy does for the start command.
    static readonly int port = Arka("1");

    public static int Arka(string surum)
    {
        var dinleyici = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
        dinleyici.Start();
        int p = ((System.Net.IPEndPoint)dinleyici.LocalEndpoint).Port;
        dinleyici.Stop();
        _ = ZombieDb.Sunucu.Baslat(new[] { "--urls", "http://127.0.0.1:" + p, "--surum", surum });
        using (var c = new System.Net.Http.HttpClient())
            for (int i = 0; i < 100; i++)
            {
                try { c.GetAsync("http://127.0.0.1:" + p + "/").Wait(); break; }
                catch { System.Threading.Thread.Sleep(100); }
            }
        Proxy(p);
        return p;
    }

    public static void Proxy(int p) { System.Net.Http.HttpClient.DefaultProxy = new System.Net.WebProxy("http://127.0.0.1:" + p); }
    public static void VarsayilanArka() { Proxy(port); }

    // A world with scene "menu" built as the example builds it.
    public static World Dunya(bool server = false)
    {
        VarsayilanArka();
        World w = Program.Dunya(server ? "host" : "oyuncu", server);
        w.MakeCurrent();
        return w;
    }

    // Steps the world until the condition holds, waiting for the backend's answers.
    public static void Bekle(this World w, System.Func<bool> kosul, float dt = 0.1f)
    {
        var saat = System.Diagnostics.Stopwatch.StartNew();
        w.MakeCurrent();
        while (!kosul())
        {
            Assert.True(saat.Elapsed.TotalSeconds < 20, "timed out");
            w.Step(dt);
            w.MakeCurrent();
            System.Threading.Thread.Sleep(2);
        }
    }

    public static KullaniciKayit Kayit { get { return GameObject.Find("Data").GetComponent<KullaniciKayit>(); } }

    public static string YeniAd() { return "u" + System.Guid.NewGuid().ToString("N").Substring(0, 10); }
}
