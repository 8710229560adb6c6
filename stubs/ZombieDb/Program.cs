// Stand-in for the game's PHP backend (zombiedb.php): a small web program on 127.0.0.1 (port
// from --urls) with the users kept in memory. It answers the commands the game's scripts send;
// any other request (the login's connectivity check) gets 200. Not the game's server.
using System;
using System.Collections.Concurrent;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Logging;

namespace ZombieDb
{
    public class Kullanici
    {
        public string sifre, referans, itemtext = "", crafttext = "";
        public int online, knp, ilk, can, aclik, susuzluk, sure;
        // The characters' purchase locks: 0, not bought; no command changes them.
        public int[] kilitler = new int[4];
    }

    public static class Sunucu
    {
        public static readonly ConcurrentDictionary<string, Kullanici> Kullanicilar = new ConcurrentDictionary<string, Kullanici>();

        public static void Main(string[] args)
        {
            Baslat(args).Wait();
        }

        // Builds and starts the web program; `--surum N` sets the version it reports.
        public static Task Baslat(string[] args)
        {
            WebApplicationBuilder builder = WebApplication.CreateBuilder(args);
            builder.Logging.ClearProviders();
            WebApplication app = builder.Build();
            // By default the game's own Surumkontrol.surum.
            string surum = app.Configuration["surum"] ?? "1";
            app.Run(async istek =>
            {
                string cevap = "";
                if (istek.Request.Method == "POST" && istek.Request.Path == "/zombiedb.php" && istek.Request.HasFormContentType)
                {
                    IFormCollection f = await istek.Request.ReadFormAsync();
                    cevap = Komut(f["komut"], f, surum);
                }
                await istek.Response.WriteAsync(cevap);
            });
            return app.RunAsync();
        }

        static string Komut(string komut, IFormCollection f, string surum)
        {
            string ad = f["kullaniciadi"];
            Kullanicilar.TryGetValue(ad ?? "", out Kullanici k);
            k = k ?? new Kullanici();
            switch (komut)
            {
                case "kullanicikaydet":
                    return Kullanicilar.TryAdd(ad, new Kullanici { sifre = f["sifre"], referans = f["referans"] }) ? "eklendi" : "mevcut";
                case "girisyap":
                    return k.sifre != null && k.sifre == f["sifre"] ? ad + k.sifre : "hatali";
                case "onlinegel": return "" + k.online;
                case "itemtextgel": return k.itemtext;
                case "crafttextgel": return k.crafttext;
                case "referansgel": return k.referans ?? "";
                case "knpgel": return "" + k.knp;
                case "ilkgel": return "" + k.ilk;
                case "cangel": return "" + k.can;
                case "aclikgel": return "" + k.aclik;
                case "susuzlukgel": return "" + k.susuzluk;
                case "suregel": return "" + k.sure;
                case "k1gel": return "" + k.kilitler[0];
                case "k2gel": return "" + k.kilitler[1];
                case "k3gel": return "" + k.kilitler[2];
                case "k4gel": return "" + k.kilitler[3];
                case "surum": return surum;
                case "bilgikaydet":
                    k.itemtext = f["itemtext"];
                    k.crafttext = f["crafttext"];
                    int.TryParse(f["can"], out k.can);
                    int.TryParse(f["aclik"], out k.aclik);
                    int.TryParse(f["susuzluk"], out k.susuzluk);
                    return "tamam";
                case "onlinekaydet":
                    int.TryParse(f["online"], out k.online);
                    return "tamam";
            }
            return "";
        }
    }
}
