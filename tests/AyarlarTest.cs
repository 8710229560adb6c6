/*
 * Checks two settings pickers in scenes the test builds itself. The dilsec calls ing and tr store
 * 2 and 1 under the "dil" pref, hide dil and show loading. ceviri objects created afterwards then
 * fill their Text with the English or Turkish string. The grafik picker moves its level between 0
 * and 3, writes it to QualitySettings and its label, and brings the raised level back when the
 * menu scene is loaded again.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class AyarlarTest
{
    [Fact]
    public void DilSecimiPanelleriDegistirirVeCeviriyiGosterir()
    {
        World w = Yardimci.Dunya();
        var sec = Yardimci.Nesne<dilsec>("dilsec");
        sec.dil = new GameObject("dil");
        sec.loading = new GameObject("loading");
        sec.loading.SetActive(false);

        // The ceviri objects are only created after this call, so the text asserted on them can
        // only come from the stored "dil" pref.
        sec.ing();
        Assert.Equal(2, ObscuredPrefs.GetInt("dil"));
        Assert.False(sec.dil.activeSelf);
        Assert.True(sec.loading.activeSelf);
        var ceviri = Yardimci.Nesne<ceviri>("yazi");
        ceviri.degisecektext = ceviri.gameObject.AddComponent<Text>();
        ceviri.turkce = "Giris";
        ceviri.ingilizce = "Login";
        w.Adim(0.1f);
        Assert.Equal("Login", ceviri.degisecektext.text);

        sec.tr();
        Assert.Equal(1, ObscuredPrefs.GetInt("dil"));
        var ceviri2 = Yardimci.Nesne<ceviri>("yazi2");
        ceviri2.degisecektext = ceviri2.gameObject.AddComponent<Text>();
        ceviri2.turkce = "Giris";
        w.Adim(0.1f);
        Assert.Equal("Giris", ceviri2.degisecektext.text);
    }

    /// <summary>
    /// Registers a menu scene holding a Grafiksecenegi with a Text label, loads it and returns the
    /// instance found. Calling it a second time rebuilds the scene, which is how the reload case
    /// below is checked.
    /// </summary>
    static Grafiksecenegi Grafik(World w)
    {
        w.RegisterScene("menu", () =>
        {
            var g = Yardimci.Nesne<Grafiksecenegi>("grafik");
            g.gtext = g.gameObject.AddComponent<Text>();
        });
        w.LoadScene("menu");
        w.Adim(0.1f);
        return Object.FindObjectsOfType<Grafiksecenegi>()[0];
    }

    [Fact]
    public void GrafikSeviyesiAdimlarSinirdaKalirVeYenidenBaslatmadaGeriGelir()
    {
        World w = Yardimci.Dunya();
        Grafiksecenegi g = Grafik(w);
        // Two raises end at level 3, shown as "GOOD".
        g.grafikart();
        g.grafikart();
        Assert.Equal(3, (int)g.grafik);
        Assert.Equal("GOOD", g.gtext.text);
        Assert.Equal(3, QualitySettings.GetQualityLevel());

        // A new start restores the raised level.
        QualitySettings.SetQualityLevel(2, true);
        // The quality is set to 2 before reloading, so the 3 read afterwards can only come from
        // the stored level and not from QualitySettings.
        g = Grafik(w);
        Assert.Equal(3, (int)g.grafik);
        Assert.Equal("GOOD", g.gtext.text);
        Assert.Equal(3, QualitySettings.GetQualityLevel());

        g.grafikazalt();
        Assert.Equal("MEDIUM", g.gtext.text);
        g.grafikazalt();
        Assert.Equal("LOW", g.gtext.text);
        // From 3 the lowers pass MEDIUM (2), LOW (1) and VERY LOW (0). The fourth call finds the
        // level already at 0 and leaves it there.
        g.grafikazalt();
        g.grafikazalt();
        Assert.Equal(0, (int)g.grafik);
        Assert.Equal("VERY LOW", g.gtext.text);
        Assert.Equal(0, QualitySettings.GetQualityLevel());
    }
}
