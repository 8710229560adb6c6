/*
 * Drives the KullaniciKayit login screen against the ZombieDb server, whose Kullanicilar
 * dictionary the tests seed and read. The cases are sign-up success and its errors, and a login
 * that loads the stored profile into ObscuredPrefs. They also cover login errors (wrong password,
 * already online, an error-page reply, no connection), remember-me across a reload, and a version
 * mismatch that loads guncellemeyap. KayitOl and GirisYap call the panel method, fill the fields
 * and press the button. Dugmeler reports whether both buttons are interactable again, which every
 * error path must restore.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class HesapTest
{
    static bool Dugmeler(KullaniciKayit k)
    {
        return k.ggirisbuton.GetComponent<Button>().interactable && k.kkayitbuton.GetComponent<Button>().interactable;
    }

    static void KayitOl(KullaniciKayit k, string ad, string sifre, string sifre2, string referans = "")
    {
        k.YeniKayit();
        k.Kullaniciadi.text = ad;
        k.sifre.text = sifre;
        k.sifre2.text = sifre2;
        k.refz.text = referans;
        k.Kayitol();
    }

    static void GirisYap(KullaniciKayit k, string ad, string sifre)
    {
        k.AnaMenu();
        k.id.text = ad;
        k.pass.text = sifre;
        k.Girisyapb();
    }

    [Fact]
    public void KayitBasarili()
    {
        World w = Oyun.Dunya();
        w.Adim(0.1f);
        KullaniciKayit k = Oyun.Kayit;
        string ad = Oyun.YeniAd();
        KayitOl(k, ad, "gizli", "gizli");
        // The sign-up button is disabled right after the press and enabled again by the time the
        // success panel shows.
        Assert.False(k.kkayitbuton.GetComponent<Button>().interactable);
        w.Bekle(() => k.kayitbasarili.activeSelf);
        Assert.True(Dugmeler(k));
        // The stored password equals the typed text.
        Assert.Equal("gizli", ZombieDb.Sunucu.Kullanicilar[ad].sifre);
    }

    [Fact]
    public void KayitHatalari()
    {
        World w = Oyun.Dunya();
        w.Adim(0.1f);
        KullaniciKayit k = Oyun.Kayit;
        string ad = Oyun.YeniAd();
        KayitOl(k, ad, "a", "a");
        w.Bekle(() => k.kayitbasarili.activeSelf);

        // A taken name.
        KayitOl(k, ad, "b", "b");
        // k1 marks the taken name, and the success panel from the first sign-up must be hidden
        // again.
        w.Bekle(() => k.k1.activeSelf);
        Assert.False(k.kayitbasarili.activeSelf);
        Assert.True(Dugmeler(k));

        // Different passwords.
        KayitOl(k, Oyun.YeniAd(), "a", "b");
        // Mismatched passwords show k2 and k3 at once, with no waiting.
        Assert.True(k.k2.activeSelf && k.k3.activeSelf);
        Assert.True(Dugmeler(k));

        // A reference equal to the name, with different passwords.
        string ad2 = Oyun.YeniAd();
        // With the reference equal to the name, krefz shows and no user is stored under ad2.
        KayitOl(k, ad2, "a", "b", ad2);
        Assert.True(k.krefz.activeSelf);
        Assert.True(Dugmeler(k));
        Assert.False(ZombieDb.Sunucu.Kullanicilar.ContainsKey(ad2));
    }

    [Fact]
    public void GirisProfiliYukleyipAnamenuyuGosterir()
    {
        string ad = Oyun.YeniAd();
        // Every seeded field is checked after login. The item and craft strings, knp into KNPoint
        // and the label, and the four stats are read back. kilitler has 1 at indexes 0 and 3, read
        // back as kadin1kilit and erkek3kilit.
        ZombieDb.Sunucu.Kullanicilar[ad] = new ZombieDb.Kullanici
        {
            sifre = "s", itemtext = "M4A1&12%ELMA&1%", crafttext = "tahta&5%ot&6%kaya&7%",
            knp = 9, can = 80, aclik = 70, susuzluk = 60, sure = 33, kilitler = new[] { 1, 0, 0, 1 }
        };
        World w = Oyun.Dunya();
        w.Adim(0.1f);
        KullaniciKayit k = Oyun.Kayit;
        GirisYap(k, ad, "s");
        w.Bekle(() => k.anamenu.activeSelf);
        Assert.False(k.KullaniciGirisi.activeSelf);
        Assert.Equal(ad, ObscuredPrefs.GetString("kullaniciadi"));
        Assert.Equal("M4A1&12%ELMA&1%", ObscuredPrefs.GetString("itemtext"));
        Assert.Equal("tahta&5%ot&6%kaya&7%", ObscuredPrefs.GetString("crafttext"));
        Assert.Equal(9, ObscuredPrefs.GetInt("KNPoint"));
        Assert.Equal("9", k.knptext.text);
        Assert.Equal(1, ObscuredPrefs.GetInt("kadin1kilit"));
        Assert.Equal(1, ObscuredPrefs.GetInt("erkek3kilit"));
        Assert.Equal(80, ObscuredPrefs.GetInt("can"));
        Assert.Equal(70, ObscuredPrefs.GetInt("aclik"));
        Assert.Equal(60, ObscuredPrefs.GetInt("susuzluk"));
        Assert.Equal(33, ObscuredPrefs.GetInt("sure"));
        // Login also enables agaclar on Data.
        Assert.True(GameObject.Find("Data").GetComponent<agaclar>().enabled);
    }

    [Fact]
    public void GirisHatalari()
    {
        string ad = Oyun.YeniAd(), cevrimici = Oyun.YeniAd();
        ZombieDb.Sunucu.Kullanicilar[ad] = new ZombieDb.Kullanici { sifre = "s" };
        ZombieDb.Sunucu.Kullanicilar[cevrimici] = new ZombieDb.Kullanici { sifre = "s", online = 1 };
        World w = Oyun.Dunya();
        w.Adim(0.1f);
        KullaniciKayit k = Oyun.Kayit;

        // A wrong password shows g1 and g2, restores the buttons and leaves anamenu closed.
        GirisYap(k, ad, "yanlis");
        w.Bekle(() => k.g1.activeSelf && k.g2.activeSelf);
        Assert.True(Dugmeler(k));
        Assert.False(k.anamenu.activeSelf);

        GirisYap(k, cevrimici, "s");
        // A user already online gets onlinehata, and one more second confirms that anamenu does
        // not open late.
        w.Bekle(() => k.onlinehata.activeSelf);
        Assert.True(Dugmeler(k));
        w.Adim(1);
        Assert.False(k.anamenu.activeSelf);

        // The online check answered with an error page, then no connection at all.
        w.LoadScene("menu");
        w.Adim(0.1f);
        // The reloaded menu scene has a new KullaniciKayit, so Oyun.Kayit is read again.
        k = Oyun.Kayit;
        Oyun.ArizaliArka();
        GirisYap(k, ad, "s");
        w.Bekle(() => Dugmeler(k));
        // An error-page reply to the online check also shows onlinehata. With Proxy(1), the
        // failure shows g1 and g2 instead.
        Assert.True(k.onlinehata.activeSelf);
        Oyun.Proxy(1);
        GirisYap(k, ad, "s");
        w.Bekle(() => Dugmeler(k));
        Assert.True(k.g1.activeSelf && k.g2.activeSelf);
        Assert.False(k.anamenu.activeSelf);
        Oyun.VarsayilanArka();
    }

    [Fact]
    public void BeniHatirlaBirSonrakiBaslangictaBosAlanlarlaGirer()
    {
        string ad = Oyun.YeniAd();
        ZombieDb.Sunucu.Kullanicilar[ad] = new ZombieDb.Kullanici { sifre = "s" };
        World w = Oyun.Dunya();
        w.Adim(0.1f);
        KullaniciKayit k = Oyun.Kayit;
        // With hatirla on, the reloaded menu shows the name as the id placeholder and keeps the
        // toggle on. Pressing login with the fields empty signs in as that user.
        k.hatirla.isOn = true;
        GirisYap(k, ad, "s");
        w.Bekle(() => k.anamenu.activeSelf);

        w.LoadScene("menu");
        w.Adim(0.1f);
        k = Oyun.Kayit;
        Assert.Equal(ad, k.id.placeholder.GetComponent<Text>().text);
        Assert.True(k.hatirla.isOn);
        k.Girisyapb();
        w.Bekle(() => k.anamenu.activeSelf);
        Assert.Equal(ad, ObscuredPrefs.GetString("kullaniciadi"));
    }

    [Fact]
    public void BaskaSurumGuncellemeSahnesiniYukler()
    {
        string ad = Oyun.YeniAd();
        ZombieDb.Sunucu.Kullanicilar[ad] = new ZombieDb.Kullanici { sifre = "s" };
        World w = Oyun.Dunya();
        w.RegisterScene("guncellemeyap", () => new GameObject("guncelle"));
        w.Adim(0.1f);
        try
        {
            // With the backend from Arka("2"), login loads guncellemeyap. The finally block
            // restores the default backend even when an assertion fails.
            Oyun.Arka("2");
            GirisYap(Oyun.Kayit, ad, "s");
            w.Bekle(() => Application.loadedLevelName == "guncellemeyap");
            Assert.NotNull(GameObject.Find("guncelle"));
        }
        finally { Oyun.VarsayilanArka(); }
    }
}
