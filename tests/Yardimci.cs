using System.Linq;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;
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

    // A failing backend: it logs any user in, but answers every other command with an error page.
    static readonly System.Lazy<int> arizali = new System.Lazy<int>(() =>
    {
        WebApplicationBuilder b = WebApplication.CreateBuilder(new[] { "--urls", "http://127.0.0.1:0" });
        b.Logging.ClearProviders();
        WebApplication app = b.Build();
        app.Run(async c =>
        {
            IFormCollection f = c.Request.HasFormContentType ? await c.Request.ReadFormAsync() : null;
            if (f == null) return;
            if (f["komut"] == "girisyap") { await c.Response.WriteAsync(f["kullaniciadi"] + f["sifre"]); return; }
            c.Response.StatusCode = 500;
            await c.Response.WriteAsync("<html>Internal Server Error</html>");
        });
        app.StartAsync().Wait();
        return new System.Uri(app.Urls.First()).Port;
    });
    public static void ArizaliArka() { Proxy(arizali.Value); }

    // A world with scene "menu" built as the example builds it.
    public static World Dunya(bool server = false)
    {
        VarsayilanArka();
        World w = Program.Dunya(server ? "host" : "oyuncu", server);
        w.MakeCurrent();
        return w;
    }

    // Steps the world until the condition holds, waiting for the backend's answers.
    public static void Bekle(this World w, System.Func<bool> kosul) { Bekle(() => w.Step(0.1f), w, kosul); }

    // Takes steps, looking at the given world, until the condition holds.
    public static void Bekle(System.Action adim, World bakilan, System.Func<bool> kosul)
    {
        var saat = System.Diagnostics.Stopwatch.StartNew();
        bakilan.MakeCurrent();
        while (!kosul())
        {
            Assert.True(saat.Elapsed.TotalSeconds < 20, "timed out");
            adim();
            bakilan.MakeCurrent();
            System.Threading.Thread.Sleep(2);
        }
    }

    public static KullaniciKayit Kayit { get { return GameObject.Find("Data").GetComponent<KullaniciKayit>(); } }

    public static string YeniAd() { return "u" + System.Guid.NewGuid().ToString("N").Substring(0, 10); }
}

// A host world and player worlds in scene "menu", the players logged in; all leave the network
// when disposed.
sealed class Mac : System.IDisposable
{
    public readonly World host = Oyun.Dunya(true);
    public readonly System.Collections.Generic.List<World> oyuncular = new System.Collections.Generic.List<World>();
    public World oyuncu { get { return oyuncular[0]; } }
    public string ad;

    public Mac(int karakter = 0, string itemtext = "", string crafttext = "")
    {
        ad = Ekle(karakter, itemtext, crafttext);
    }

    public string Ekle(int karakter = 0, string itemtext = "", string crafttext = "")
    {
        string ad = Oyun.YeniAd();
        ZombieDb.Sunucu.Kullanicilar[ad] = new ZombieDb.Kullanici { sifre = "s", itemtext = itemtext, crafttext = crafttext };
        World w = Oyun.Dunya(false);
        oyuncular.Add(w);
        Giris(w, ad);
        CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("secilenkarakter", karakter);
        return ad;
    }

    // Logs the world's player in as the given user, at the menu.
    public void Giris(World w, string ad)
    {
        Adim(0.2f);
        w.MakeCurrent();
        Oyun.Kayit.id.text = ad;
        Oyun.Kayit.pass.text = "s";
        Oyun.Kayit.Girisyapb();
        Bekle(() => Oyun.Kayit.anamenu.activeSelf, w);
    }

    public void Adim(float saniye, float dt = 0.1f)
    {
        for (float t = 0; t < saniye - 1e-4f; t += dt)
        {
            host.Step(dt);
            foreach (World w in oyuncular) w.Step(dt);
        }
    }

    public void Bekle(System.Func<bool> kosul, World bakilan = null) { Oyun.Bekle(() => Adim(0.1f), bakilan ?? oyuncu, kosul); }

    // Presses play and waits until the player is in the game: its character spawned and the
    // host's items and zombies placed.
    public Craft Katil(World w = null)
    {
        w = w ?? oyuncu;
        w.MakeCurrent();
        GameObject.Find("Data").GetComponent<oyungiris>().baglan();
        Bekle(() => Program.Oyuncum() != null && Program.Oyuncum().kamera.GetComponent<Neyebakiyorum>().enabled, w);
        return Program.Oyuncum();
    }

    public void Dispose()
    {
        foreach (World w in oyuncular) w.Shutdown();
        host.Shutdown();
    }
}
