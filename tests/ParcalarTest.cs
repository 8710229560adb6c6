/*
 * Tests small game components, each in a fresh World that Yardimci.Dunya makes current before any
 * GameObject is built. The components covered are panel switching and quitting, tab selection,
 * child toggling, slider text, URL opening, ETCArea visibility and corner presets, ground
 * scrolling, self-removing effects, per-player camera and animator flags, and inventory ordering.
 * Timed behaviour is checked between calls to w.Adim, which advances game time in 0.1 s steps. The
 * networked test uses Mac, which starts a host and a logged-in player and shuts both down when
 * disposed.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ParcalarTest
{
    [Fact]
    public void PanellerKapanirDegisirAcilirVeOyunuKapatir()
    {
        World w = Yardimci.Dunya();
        var k = Yardimci.Nesne<kapatac>("k");
        k.kapatilacak = new GameObject("a");
        k.acilacak = new GameObject("b");
        k.acilacak.SetActive(false);
        // With every flag false, kapat hides kapatilacak and shows acilacak.
        k.kapat();
        Assert.False(k.kapatilacak.activeSelf);
        Assert.True(k.acilacak.activeSelf);
        k.sadecekapat = true;
        k.kapatilacak.SetActive(true);
        k.acilacak.SetActive(false);
        // With sadecekapat set, only kapatilacak is hidden, so acilacak stays inactive.
        k.kapat();
        Assert.False(k.kapatilacak.activeSelf || k.acilacak.activeSelf);
        k.sadecekapat = false;
        k.sadeceac = true;
        // With sadeceac set, acilacak is shown.
        k.kapat();
        Assert.True(k.acilacak.activeSelf);
        k.oyunukapat = true;
        // With oyunukapat set, kapat raises the world's quitRequested.
        k.kapat();
        Assert.True(w.quitRequested);

        var b = Yardimci.Nesne<bilgilerac>("b");
        GameObject[] sekmeler = { b.k1 = new GameObject("1"), b.k2 = new GameObject("2"), b.k3 = new GameObject("3"), b.k4 = new GameObject("4"), b.silahlar = new GameObject("5") };
        // The tab argument is 1-based: ac(3) leaves only index 2 (k3) active, and ac(5) selects
        // silahlar.
        b.ac(3);
        for (int i = 0; i < 5; i++) Assert.Equal(i == 2, sekmeler[i].activeSelf);
        b.ac(5);
        for (int i = 0; i < 5; i++) Assert.Equal(i == 4, sekmeler[i].activeSelf);

        var ko = Yardimci.Nesne<kontrolet>("agac");
        ko.altobjeler = new[] { new GameObject("y") };
        ko.meshkapat();
        Assert.False(ko.altobjeler[0].activeSelf);
        ko.kendiniac = true;
        // kendiniac is one-shot: after one step the children are active again and the flag is back
        // to false.
        w.Adim(0.1f);
        Assert.True(ko.altobjeler[0].activeSelf);
        Assert.False(ko.kendiniac);
    }

    [Fact]
    public void ArayuzParcalari()
    {
        World w = Yardimci.Dunya();
        var st = Yardimci.Nesne<SliderText>("s");
        st.gameObject.AddComponent<Text>();
        st.SetText(0.5f);
        // The value is written with two decimals, so 0.5 becomes "0.50".
        Assert.Equal("0.50", st.GetComponent<Text>().text);

        Yardimci.Nesne<fb>("fb").fbac("https://example.invalid/sayfa");
        Assert.Contains("OpenURL https://example.invalid/sayfa", w.Log);

        var gizli = new GameObject("gizli");
        gizli.AddComponent<RectTransform>();
        gizli.AddComponent<Image>();
        // After a step, an area with show false has its Image disabled, and one left at the
        // default has its Image enabled even if it started disabled.
        gizli.AddComponent<ETCArea>().show = false;
        var acik = new GameObject("acik");
        acik.AddComponent<Image>().enabled = false;
        acik.AddComponent<ETCArea>();
        w.Adim(0.1f);
        Assert.False(gizli.GetComponent<Image>().enabled);
        Assert.True(acik.GetComponent<Image>().enabled);
    }

    /// <summary>
    /// With an 800x600 parent, each preset sizes the area to half the parent (400x300) and anchors
    /// it at the chosen corner. The area is then offset inward by half its size; for TopRight, the
    /// anchor is (1,1) and the position is (-200,-150).
    /// </summary>
    [Theory]
    [InlineData(ETCArea.AreaPreset.TopRight, -200, -150, 1, 1)]
    [InlineData(ETCArea.AreaPreset.TopLeft, 200, -150, 0, 1)]
    [InlineData(ETCArea.AreaPreset.BottomRight, -200, 150, 1, 0)]
    [InlineData(ETCArea.AreaPreset.BottomLeft, 200, 150, 0, 0)]
    public void EtcAlaniKoseHazirAyarlari(ETCArea.AreaPreset kose, float x, float y, float ax, float ay)
    {
        Yardimci.Dunya();
        var ust = new GameObject("ust").AddComponent<RectTransform>();
        ust.sizeDelta = new Vector2(800, 600);
        var g = new GameObject("alan");
        g.AddComponent<RectTransform>();
        g.transform.parent = ust;
        ETCArea alan = g.AddComponent<ETCArea>();
        alan.ApplyPreset(kose);
        RectTransform r = alan.rectTransform();
        Assert.Equal(new Vector2(400, 300), r.sizeDelta);
        Assert.Equal(new Vector2(x, y), r.anchoredPosition);
        Assert.Equal(new Vector2(ax, ay), r.anchorMin);
        Assert.Equal(r.anchorMin, r.anchorMax);
    }

    [Fact]
    public void EtkilerKayarSilinirVeKapanir()
    {
        World w = Yardimci.Dunya();
        var zemin = Yardimci.Nesne<GroundControl>("zemin");
        zemin.gameObject.AddComponent<Renderer>();
        w.Adim(1);
        // The texture scrolls downward at 0.6 per second of game time, checked to 3 decimals.
        Assert.Equal(-0.6f * Time.time, zemin.renderer.material.mainTextureOffset.y, 3);

        var etki = new GameObject("etki");
        // With a duration of 1, the effect still exists at 0.5 s and has been destroyed by 1.2 s,
        // where Unity's == null reports true.
        etki.AddComponent<ParticleSystem>().duration = 1;
        etki.AddComponent<ImpactEffect>();
        w.Adim(0.5f);
        Assert.True(etki != null);
        w.Adim(0.7f);
        Assert.True(etki == null);

        var gizlenen = Yardimci.Nesne<kendinikapa>("kan");
        gizlenen.sure = 0.5f;
        var silinen = Yardimci.Nesne<kendinikapa>("parca");
        silinen.sure = 0.5f;
        silinen.kendinisil = silinen.netyok = true;
        var kalan = Yardimci.Nesne<kendinikapa>("esya");
        kalan.kapatma = true;
        // gizlenen becomes inactive after its 0.5 s (active at 0.3 s, inactive at 0.6 s). silinen,
        // with kendinisil set, is destroyed instead, and kalan, with kapatma set, stays active.
        foreach (var k in new[] { gizlenen, silinen, kalan }) k.kapat();
        w.Adim(0.3f);
        Assert.True(gizlenen.gameObject.activeSelf);
        w.Adim(0.3f);
        Assert.False(gizlenen.gameObject.activeSelf);
        Assert.True(silinen == null);
        Assert.True(kalan.gameObject.activeSelf);
    }

    [Fact]
    public void OyuncuParcalariKendiKamerasiVeAnimasyonBayraklari()
    {
        using (var m = new Mac())
        {
            Craft ben = m.Katil();
            Assert.True(ben.kamera.activeSelf);
            karakterbilgileri kb = ben.GetComponent<karakterbilgileri>();
            kb.animolumlu("Shoot");
            m.Adim(0.1f);
            // The player's world is made current again before its Animator is read.
            m.oyuncu.MakeCurrent();
            Assert.True(ben.GetComponent<Animator>().GetBool("Shoot"));
            kb.animolumsuz("Shoot");
            m.Adim(0.1f);
            m.oyuncu.MakeCurrent();
            Assert.False(ben.GetComponent<Animator>().GetBool("Shoot"));

            // In the host world, the player's Craft copy has its camera object and kameraac turned
            // off.
            m.host.MakeCurrent();
            Craft kopya = Object.FindObjectsOfType<Craft>()[0];
            Assert.False(kopya.kamera.activeSelf);
            Assert.False(kopya.GetComponent<kameraac>().enabled);
        }
    }

    [Fact]
    public void EnvanterListesiGuceGoreSiralanir()
    {
        var l = new List<Inventorylist> { new Inventorylist("AWM", 80), new Inventorylist("KATANA", 50), new Inventorylist("M4A1", 30) };
        // Sort orders by ascending power: 30, 50, 80.
        l.Sort();
        Assert.Equal(new[] { "M4A1", "KATANA", "AWM" }, l.ConvertAll(i => i.name));
        // CompareTo(null) returns 1, so a null entry would sort first.
        Assert.Equal(1, l[0].CompareTo(null));
    }
}
