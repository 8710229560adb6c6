/*
 * Covers gameplay for a joined player. The cases include inventory loading and slot sprites,
 * picking up a looked-at item and the full-inventory warning, and using weapons, food and medkits.
 * They also include dropping items, reload costs, harvesting resource nodes and their respawn, and
 * damage by hit point for guns and melee against players and zombies. The rest covers the scope,
 * walking, hunger and thirst, damage and death, the banner and spawnkoruma rules, and cheat
 * detection. Mac's string arguments seed the player's item and craft strings in the NAME&count%
 * form that later appears in the stored itemtext. The helpers select the player's world again
 * after each step so that later lookups read its objects.
 */
using System.Linq;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class OynanisTest
{
    /// <summary>
    /// Returns the inventory handler on the player's inv object.
    /// </summary>
    static inventoryresimislemci Env(Craft ben) { return ben.inv.GetComponent<inventoryresimislemci>(); }

    // Chooses the slot and uses it, then lets a frame pass for the hand to change.
    static void Kullan(Mac m, Craft ben, int slot)
    {
        // kullanmenugel takes a 1-based slot number, so slot 1 is the first entry of the seeded
        // string.
        Env(ben).kullanmenugel(slot);
        Env(ben).kullan();
        m.Adim(0.2f);
        m.oyuncu.MakeCurrent();
    }

    // Looks at the point and fires (or swings) once.
    static void Ates(Mac m, Craft ben, Vector3 nokta)
    {
        ben.kamera.transform.LookAt(nokta);
        // Fire is pressed and released back to back. The 1.3 s step lets the single shot or swing
        // land before anything is read.
        ben.GetComponent<FPSPlayerControl>().atesbasla();
        ben.GetComponent<FPSPlayerControl>().atesdur();
        m.Adim(1.3f);
        m.oyuncu.MakeCurrent();
    }

    static string Label(Craft ben) { return Env(ben).mermitextz.GetComponent<Text>().text; }

    /// <summary>
    /// Leaves w as the current world; callers that must keep their own world go through Can.
    /// </summary>
    static Craft Kopya(World w, string ad)
    {
        w.MakeCurrent();
        return Object.FindObjectsOfType<Craft>().Single(c => c.name == ad);
    }

    [Fact]
    public void KayitliEsyalarYuvalaraResimleriyleDolar()
    {
        using (var m = new Mac(0, "M4A1&12%ELMA&1%"))
        {
            Craft ben = m.Katil();
            var e = Env(ben);
            // inventorymermisiz holds the names without counts. Slots past the items show
            // arkakutus.
            Assert.Equal(new[] { "M4A1", "ELMA" }, ben.inventorymermisiz);
            Assert.Equal(e.m4a1, e.slotlar[0].GetComponent<Image>().sprite);
            Assert.Equal(e.apple, e.slotlar[1].GetComponent<Image>().sprite);
            Assert.Equal(e.arkakutus, e.slotlar[2].GetComponent<Image>().sprite);
        }
    }

    [Fact]
    public void BakilanEsyaAlinirVeDoluEnvanterUyarir()
    {
        // 19 SODA entries plus one picked item make 20, and the next pickup is refused.
        using (var m = new Mac(0, string.Concat(Enumerable.Repeat("SODA&1%", 19))))
        {
            Craft ben = m.Katil();
            // Items are sorted by x. The player stands 2 units in front of the first and looks
            // just above its position, which makes al appear.
            GameObject[] esyalar = GameObject.FindGameObjectsWithTag("item").OrderBy(g => g.transform.position.x).ToArray();
            GameObject al = GameObject.Find("al");
            string ad = esyalar[0].GetComponent<bilgiler>().ismim;
            ben.transform.position = esyalar[0].transform.position - new Vector3(0, 0, 2);
            ben.kamera.transform.LookAt(esyalar[0].transform.position + new Vector3(0, 0.3f, 0));
            m.Adim(0.1f);
            m.oyuncu.MakeCurrent();
            Assert.True(al.activeSelf);
            // The pickup grows the inventory to 20 with the item's name last, destroys the object
            // and hides al. On the host one item remains and one loot point's lootum is empty.
            Env(ben).itemekle();
            m.Adim(0.3f);
            m.oyuncu.MakeCurrent();
            Assert.Equal(20, ben.inventory.Count);
            Assert.Equal(ad, ben.inventorymermisiz[19]);
            Assert.True(esyalar[0] == null);
            Assert.False(al.activeSelf);
            m.host.MakeCurrent();
            Assert.Single(GameObject.FindGameObjectsWithTag("item"));
            Assert.Contains(GameObject.FindGameObjectsWithTag("loot"), n => n.GetComponent<Lootspawn>().lootum == null);

            // A full inventory shows the warning and leaves the item.
            m.oyuncu.MakeCurrent();
            ben.transform.position = esyalar[1].transform.position - new Vector3(0, 0, 2);
            ben.kamera.transform.LookAt(esyalar[1].transform.position + new Vector3(0, 0.3f, 0));
            m.Adim(0.1f);
            m.oyuncu.MakeCurrent();
            Env(ben).itemekle();
            // The warning is active right after the call and hidden after 1.1 s. The item stays
            // and its kullanildim flag is not set.
            Assert.True(Env(ben).agirliktanalinamaditext.activeInHierarchy);
            m.Adim(1.1f);
            m.oyuncu.MakeCurrent();
            Assert.False(Env(ben).agirliktanalinamaditext.activeSelf);
            Assert.Equal(20, ben.inventory.Count);
            Assert.True(esyalar[1] != null);
            Assert.False(esyalar[1].GetComponent<bilgiler>().kullanildim);
        }
    }

    [Fact]
    public void KullanSilahiTakarYiyecegiTuketirMedkitKaraktereGoreIyilestirir()
    {
        using (var m = new Mac(3, "M4A1&12%ELMA&1%KATANA&1%MEDKIT&1%"))
        {
            Craft ben = m.Katil();
            // Slot 1 equips M4A1: the label shows its 12 rounds, ates becomes interactable, and
            // sm4a1 shows on both the player and the host's copy.
            Kullan(m, ben, 1);
            Assert.Equal("12", Label(ben));
            Assert.True(Env(ben).mermitext.activeInHierarchy);
            Assert.True(GameObject.Find("ates").GetComponent<Button>().interactable);
            Assert.True(ben.GetComponent<FPSPlayerControl>().sm4a1.activeSelf);
            Assert.True(Kopya(m.host, m.ad).GetComponent<FPSPlayerControl>().sm4a1.activeSelf);

            m.oyuncu.MakeCurrent();
            // Eating ELMA in slot 2 removes it and leaves aclik at 120. KATANA moves up to slot 2
            // and MEDKIT to slot 3, which the next two calls rely on.
            Kullan(m, ben, 2);
            Assert.Equal(120, (int)ben.aclik);
            Assert.Equal(new[] { "M4A1", "KATANA", "MEDKIT" }, ben.inventorymermisiz);

            // Slot 2 is now KATANA, which replaces the M4A1 model.
            Kullan(m, ben, 2);
            Assert.True(ben.GetComponent<FPSPlayerControl>().skatana.activeSelf);
            Assert.False(ben.GetComponent<FPSPlayerControl>().sm4a1.activeSelf);

            // After 50 damage, the MEDKIT in slot 3 brings can back to 120 in both the field and
            // the can pref, and the medkit is removed.
            ben.networkView.RPC("damage", RPCMode.All, 50);
            Kullan(m, ben, 3);
            Assert.Equal(120, (int)ben.can);
            Assert.Equal(120, ObscuredPrefs.GetInt("can"));
            Assert.Equal(new[] { "M4A1", "KATANA" }, ben.inventorymermisiz);
        }
    }

    [Fact]
    public void YenilenVeAtilanEsyaEldekiSilahinYuvasiniKaydirir()
    {
        using (var m = new Mac(0, "SODA&1%ELMA&1%M4A1&12%"))
        {
            Craft ben = m.Katil();
            // Slot 3 equips M4A1 and slot 2 eats ELMA, leaving SODA and M4A1. Dropping slot 1
            // leaves M4A1 as the only entry, and the held weapon must follow it into slot 1 so
            // that the shot lowers its count from 12 to 11.
            Kullan(m, ben, 3);
            Kullan(m, ben, 2);
            Env(ben).kullanmenugel(1);
            Env(ben).at();
            Assert.Equal("M4A1", (string)Env(ben).elimdeki);
            Ates(m, ben, new Vector3(0, 100, 0));
            Assert.Equal(new[] { "M4A1&11" }, ben.inventory);
        }
    }

    [Fact]
    public void AtilanEsyaHerDunyadaDogarAVersiyonuEnvanterdeKalir()
    {
        using (var m = new Mac(0, "M4A1&25%AM4A1&30%"))
        {
            Craft ben = m.Katil();
            // The first M4A1 is held and then dropped. The hand empties, ates is disabled and the
            // AM4A1 entry stays. On both worlds an M4A1 item with 25 rounds appears at the copy's
            // spawnnoktasi, and no weapon model is shown.
            Kullan(m, ben, 1);
            Env(ben).kullanmenugel(1);
            Env(ben).at();
            Assert.Equal(new[] { "AM4A1" }, ben.inventorymermisiz);
            Assert.Equal("", (string)Env(ben).elimdeki);
            Assert.False(GameObject.Find("ates").GetComponent<Button>().interactable);
            m.Adim(0.2f);
            foreach (World w in new[] { m.oyuncu, m.host })
            {
                w.MakeCurrent();
                GameObject atilan = GameObject.FindGameObjectsWithTag("item").Single(g => g.name == "M4A1" && g.GetComponent<bilgiler>().kacmermi == 25);
                Assert.Equal(Kopya(w, m.ad).spawnnoktasi.transform.position, atilan.transform.position);
                FPSPlayerControl f = Kopya(w, m.ad).GetComponent<FPSPlayerControl>();
                Assert.DoesNotContain(new[] { f.sakm, f.sm4a1, f.sawm, f.sm107, f.skatana, f.shammer }, g => g.activeSelf);
            }

            m.oyuncu.MakeCurrent();
            // Dropping slot 1 again, now AM4A1, leaves the inventory unchanged.
            Env(ben).kullanmenugel(1);
            Env(ben).at();
            Assert.Equal(new[] { "AM4A1" }, ben.inventorymermisiz);
        }
    }

    [Fact]
    public void DoldurBedeliOderVeSonrakiAtislarYeniMermiyiKullanir()
    {
        using (var m = new Mac(0, "M4A1&12%", "tahta&200%ot&60%kaya&0%"))
        {
            Craft ben = m.Katil();
            Kullan(m, ben, 1);
            // Filling M4A1 from 12 to 30 costs 180 tahta and 54 ot, which the panel shows as
            // dmtahta and dmot. doldurtamamla then takes 200 and 60 down to 20 and 6.
            Env(ben).doldur();
            Assert.Equal("180", Env(ben).dmtahta.GetComponent<Text>().text);
            Assert.Equal("54", Env(ben).dmot.GetComponent<Text>().text);
            Env(ben).doldurtamamla();
            m.Adim(0.1f);
            m.oyuncu.MakeCurrent();
            Assert.Equal(20, (int)ben.tahta);
            Assert.Equal(6, (int)ben.ot);
            Assert.Equal("30", Label(ben));
            // The label and the stored entry count down from the new 30.
            Ates(m, ben, new Vector3(0, 100, 0));
            Assert.Equal("29", Label(ben));
            Assert.Equal("M4A1&29", ben.inventory[0]);
        }
    }

    [Fact]
    public void DoldurAVersiyonunuDoldururYetmeyenKaynaklaDegistirmez()
    {
        using (var m = new Mac(0, "AAKM&5%AM107&0%", "tahta&100%ot&20%kaya&0%"))
        {
            Craft ben = m.Katil();
            // AAKM from 5 to 20 costs 75 tahta and 15 ot (100 to 25, 20 to 5).
            Kullan(m, ben, 1);
            Env(ben).doldur();
            Env(ben).doldurtamamla();
            m.Adim(0.1f);
            m.oyuncu.MakeCurrent();
            Assert.Equal("AAKM&20", ben.inventory[0]);
            Assert.Equal(25, (int)ben.tahta);
            Assert.Equal(5, (int)ben.ot);

            // AM107 at 0 is not filled with the 25 tahta left: the entry stays at 0 and no tahta
            // is spent.
            Kullan(m, ben, 2);
            Env(ben).doldur();
            Env(ben).doldurtamamla();
            m.Adim(0.1f);
            m.oyuncu.MakeCurrent();
            Assert.Equal("AM107&0", ben.inventory[1]);
            Assert.Equal(25, (int)ben.tahta);
            Assert.Equal("0", Label(ben));
        }
    }

    [Fact]
    public void KaynakVurulunceAzalirKaynakVerirVeSonraGeriGelir()
    {
        using (var m = new Mac(0, "KATANA&1%"))
        {
            Craft ben = m.Katil();
            // KATANA hits on kaya from 3 units away each give the player 10. The first hit lowers
            // the host's canz from 100 to 50, and the second hides Rock1.
            Kullan(m, ben, 1);
            GameObject kaya = GameObject.Find("kaya");
            ben.transform.position = kaya.transform.position + new Vector3(3, 0, 0);
            m.Adim(0.1f);
            m.oyuncu.MakeCurrent();
            Ates(m, ben, kaya.transform.position + new Vector3(0, 1.5f, 0));
            Assert.Equal(10, (int)ben.kaya);
            Assert.Equal("10", GameObject.Find("kayatext").GetComponent<Text>().text);
            m.host.MakeCurrent();
            Assert.Equal(50, (int)GameObject.Find("kaya").GetComponent<can>().canz);

            m.oyuncu.MakeCurrent();
            Ates(m, ben, kaya.transform.position + new Vector3(0, 1.5f, 0));
            Assert.Equal(20, (int)ben.kaya);
            Assert.False(kaya.transform.FindChild("Rock1").gameObject.activeSelf);
            // After 500 s, Rock1 is shown again and canz is back at 100 on both worlds.
            m.Adim(500, 1);
            foreach (World w in new[] { m.oyuncu, m.host })
            {
                w.MakeCurrent();
                Assert.True(GameObject.Find("kaya").transform.FindChild("Rock1").gameObject.activeSelf);
                Assert.Equal(100, (int)GameObject.Find("kaya").GetComponent<can>().canz);
                // A node whose child is not wired finds it by name.
                GameObject.Find("kaya").GetComponent<can>().alt1 = null;
            }
            m.oyuncu.MakeCurrent();
            // Two more hits must hide Rock1 again with alt1 cleared.
            Ates(m, ben, kaya.transform.position + new Vector3(0, 1.5f, 0));
            Ates(m, ben, kaya.transform.position + new Vector3(0, 1.5f, 0));
            Assert.False(kaya.transform.FindChild("Rock1").gameObject.activeSelf);
        }
    }

    static int Can(World w, string ad)
    {
        // Kopya changes the current world, so the previous one is restored before returning.
        World onceki = World.Current;
        int can = Kopya(w, ad).can;
        onceki.MakeCurrent();
        return can;
    }

    [Fact]
    public void AtesOyuncuyaVeZombiyeBolgesineGoreHasarVerirVeKaydeder()
    {
        using (var m = new Mac(0, "M4A1&30%"))
        {
            string ad2 = m.Ekle();
            // The second player stands at z = 10 and the shooter at the origin. The target's
            // position is read as the shooter's world sees it.
            m.Katil(m.oyuncular[1]).transform.position = new Vector3(0, 0, 10);
            Craft ben = m.Katil();
            ben.transform.position = Vector3.zero;
            m.Adim(0.2f);
            m.oyuncu.MakeCurrent();
            Vector3 hedef = Kopya(m.oyuncu, ad2).transform.position;

            // An empty hand does not fire.
            ben.kamera.transform.LookAt(hedef + new Vector3(0, 0.65f, 0));
            // With nothing held, atesbasla leaves the target at 100 and plays no sound.
            ben.GetComponent<FPSPlayerControl>().atesbasla();
            m.Adim(0.3f);
            Assert.Equal(100, Can(m.oyuncular[1], ad2));
            Assert.Empty(ben.GetComponent<AudioSource>().played);

            Kullan(m, ben, 1);
            // With M4A1, aiming 0.65 above the target's base takes 30 (100 to 70). Aiming 1.6
            // above takes 60 (70 to 10).
            Ates(m, ben, hedef + new Vector3(0, 0.65f, 0));
            Assert.Equal(70, Can(m.oyuncular[1], ad2));
            Ates(m, ben, hedef + new Vector3(0, 1.6f, 0));
            Assert.Equal(10, Can(m.oyuncular[1], ad2));
            // A miss still costs a round.
            Ates(m, ben, new Vector3(0, 100, 0));
            // Three shots from 30 leave 27.
            Assert.Equal("27", Label(ben));

            GameObject z = GameObject.FindGameObjectsWithTag("zombis").Single();
            // A body hit on the zombie takes it to 97 and sets dondu on the host. A hit on its
            // kafa transform takes 25 more, to 72. After 5 s the stored itemtext holds 25 rounds,
            // 30 minus the five shots.
            Ates(m, ben, z.transform.position + new Vector3(0, 0.7f, 0));
            m.host.MakeCurrent();
            kontrol zk = GameObject.FindGameObjectsWithTag("zombis").Single().GetComponent<kontrol>();
            Assert.Equal(97, (int)zk.can);
            Assert.True(zk.dondu);
            m.oyuncu.MakeCurrent();
            Ates(m, ben, z.transform.FindChild("root/pelvis/spine_01/spine_02/spine_03/neck_01/head/kafa").position);
            Assert.Equal(72, (int)zk.can);
            m.Adim(5);
            Assert.Equal("M4A1&25%", ZombieDb.Sunucu.Kullanicilar[m.ad].itemtext);
        }
    }

    [Fact]
    public void YakinDovusBedenVeKafaHasari()
    {
        using (var m = new Mac(0, "KATANA&1%"))
        {
            string ad2 = m.Ekle();
            m.Katil(m.oyuncular[1]).transform.position = new Vector3(0, 0, 3);
            Craft ben = m.Katil();
            ben.transform.position = Vector3.zero;
            Kullan(m, ben, 1);
            Vector3 hedef = Kopya(m.oyuncu, ad2).transform.position;
            m.oyuncu.MakeCurrent();
            // Melee from 3 units takes 50 at the body point (100 to 50) and 100 at the higher
            // point (50 to -50), so can goes below zero.
            Ates(m, ben, hedef + new Vector3(0, 0.65f, 0));
            Assert.Equal(50, Can(m.oyuncular[1], ad2));
            m.oyuncu.MakeCurrent();
            Ates(m, ben, hedef + new Vector3(0, 1.6f, 0));
            Assert.Equal(-50, Can(m.oyuncular[1], ad2));

            m.oyuncu.MakeCurrent();
            GameObject z = GameObject.FindGameObjectsWithTag("zombis").Single();
            z.transform.position = new Vector3(0, 0, -3);
            // The zombie is moved to 3 units behind the player. The body swing leaves it at 50 and
            // sets dondu, and the kafa swing takes 75, to -25.
            Ates(m, ben, z.transform.position + new Vector3(0, 0.7f, 0));
            m.host.MakeCurrent();
            kontrol zk = GameObject.FindGameObjectsWithTag("zombis").Single().GetComponent<kontrol>();
            Assert.Equal(50, (int)zk.can);
            Assert.True(zk.dondu);
            m.oyuncu.MakeCurrent();
            Ates(m, ben, z.transform.FindChild("root/pelvis/spine_01/spine_02/spine_03/neck_01/head/kafa").position);
            Assert.Equal(-25, (int)zk.can);
        }
    }

    [Fact]
    public void DurbunYalnizKeskinNisanciSilahlarinda()
    {
        using (var m = new Mac(0, "AWM&10%M4A1&30%"))
        {
            Craft ben = m.Katil();
            FPSPlayerControl f = ben.GetComponent<FPSPlayerControl>();
            Kullan(m, ben, 1);
            // With AWM held, zoomac shows the scope at fieldOfView 20 and then hides it. With M4A1
            // held (Assult2 set), it shows no scope and fieldOfView stays 60.
            f.zoomac();
            Assert.True(f.scope.activeSelf);
            Assert.Equal(20f, ben.kamera.GetComponent<Camera>().fieldOfView);
            f.zoomac();
            Assert.False(f.scope.activeSelf);
            Kullan(m, ben, 2);
            Assert.True(ben.GetComponent<Animator>().GetBool("Assult2"));
            f.zoomac();
            Assert.False(f.scope.activeSelf);
            Assert.Equal(60f, ben.kamera.GetComponent<Camera>().fieldOfView);
        }
    }

    [Fact]
    public void YurumeAnimasyonAdimSesiVeYakindakileriGosterir()
    {
        using (var m = new Mac())
        {
            Craft ben = m.Katil();
            // A player who joins later sees the walk too.
            m.Ekle();
            m.Katil(m.oyuncular[1]);
            m.oyuncu.MakeCurrent();
            // uzak is the only kontrolet past x = 1000. After the player moves to 2500, its first
            // child shows within 2 s and the one below 1000 hides.
            kontrolet uzak = Object.FindObjectsOfType<kontrolet>().Single(k => k.transform.position.x > 1000);
            Assert.False(uzak.altobjeler[0].activeSelf);
            ben.transform.position = new Vector3(2500, 0, 0);
            // MoveStart sets Move on the player and on the later player's copy, and the
            // AudioSource's clip is played. MoveStop clears Move.
            ben.GetComponent<FPSPlayerControl>().MoveStart();
            m.Adim(0.2f);
            m.oyuncu.MakeCurrent();
            Assert.True(ben.GetComponent<Animator>().GetBool("Move"));
            Assert.True(Kopya(m.oyuncular[1], m.ad).GetComponent<Animator>().GetBool("Move"));
            m.oyuncu.MakeCurrent();
            Assert.Contains(ben.GetComponent<AudioSource>().clip, ben.GetComponent<AudioSource>().played);
            m.Adim(2);
            m.oyuncu.MakeCurrent();
            Assert.True(uzak.altobjeler[0].activeSelf);
            Assert.False(Object.FindObjectsOfType<kontrolet>().Single(k => k.transform.position.x < 1000).altobjeler[0].activeSelf);
            ben.GetComponent<FPSPlayerControl>().MoveStop();
            m.Adim(0.2f);
            m.oyuncu.MakeCurrent();
            Assert.False(ben.GetComponent<Animator>().GetBool("Move"));
        }
    }

    [Fact]
    public void AclikVeSusuzlukAzalirCubuklarGosterir()
    {
        using (var m = new Mac())
        {
            Craft ben = m.Katil();
            // After 20 s, aclik and susuzluk read 99 in the fields and the pref. The bars scale to
            // 0.99, matching 99 out of 100, while canbar stays at 1.
            m.Adim(20);
            m.oyuncu.MakeCurrent();
            Assert.Equal(99, (int)ben.aclik);
            Assert.Equal(99, (int)ben.susuzluk);
            Assert.Equal(99, ObscuredPrefs.GetInt("aclik"));
            Assert.Equal(0.99f, Env(ben).aclikbar.transform.localScale.x, 3);
            Assert.Equal(0.99f, Env(ben).susuzlukbar.transform.localScale.x, 3);
            Assert.Equal(1f, Env(ben).canbar.transform.localScale.x);
        }
    }

    [Fact]
    public void HasarKanGosterirOlumMenuyeDondurur()
    {
        using (var m = new Mac())
        {
            Craft ben = m.Katil();
            // 30 damage leaves 70, shows kanfx and scales canbar to 0.7. A further 100 hides inv
            // and menu. Within 5.5 s the player is back at KullaniciGirisi and the host has no
            // Player-tagged object.
            ben.networkView.RPC("damage", RPCMode.All, 30);
            m.Adim(0.1f);
            m.oyuncu.MakeCurrent();
            Assert.Equal(70, (int)ben.can);
            Assert.True(ben.GetComponent<rpcler>().kanfx.activeSelf);
            Assert.Equal(0.7f, Env(ben).canbar.transform.localScale.x, 3);
            ben.networkView.RPC("damage", RPCMode.All, 100);
            m.Adim(0.1f);
            m.oyuncu.MakeCurrent();
            Assert.False(ben.inv.activeSelf);
            Assert.False(ben.menu.activeSelf);
            m.Adim(5.5f);
            m.oyuncu.MakeCurrent();
            Assert.NotNull(GameObject.Find("KullaniciGirisi"));
            Assert.Null(Program.Oyuncum());
            m.host.MakeCurrent();
            Assert.Empty(GameObject.FindGameObjectsWithTag("Player"));
        }
    }

    [Fact]
    public void ReklamKovalanmiyorkenGelirKorumaAcarKarakterKonusur()
    {
        using (var m = new Mac(1))
        {
            Craft ben = m.Katil();
            // While kovalayan is set for 600 s no banner is shown, but one of the seslendirmeler
            // clips is played.
            ben.kovalayan = GameObject.FindGameObjectsWithTag("zombis").Single();
            m.Adim(600, 1);
            m.oyuncu.MakeCurrent();
            var reklam = GameObject.Find("Data").GetComponent<AndroidAdMobBannerInterstitial>();
            Assert.Equal(0, reklam.shown);
            Assert.Contains(ben.GetComponent<AudioSource>().played, ben.seslendirmeler.Contains);
            // The zombie chases, the player runs more than 16.27 away and is no longer chased.
            kontrol z = GameObject.FindGameObjectsWithTag("zombis").Single().GetComponent<kontrol>();
            ben.kovalayan = null;
            ben.transform.position = z.transform.position + new Vector3(0, 0, 4);
            m.Adim(0.2f);
            m.oyuncu.MakeCurrent();
            Assert.Equal(z.gameObject, ben.kovalayan);
            // 30 units is past the 16.27 range.
            ben.transform.position = z.transform.position + new Vector3(0, 0, 30);
            // The next try, 60 s on, shows the banner.
            m.Adim(62, 1);
            m.oyuncu.MakeCurrent();
            Assert.Equal(1, reklam.shown);
            // The banner turns spawnkoruma on, and MoveStart turns it off.
            Assert.True(ben.spawnkoruma.activeSelf);
            ben.GetComponent<FPSPlayerControl>().MoveStart();
            Assert.False(ben.spawnkoruma.activeSelf);
        }
    }

    [Fact]
    public void DortOyuncudaReklamKovalananaVeYakinindaOyuncuOlanaGelmez()
    {
        using (var m = new Mac())
        {
            m.Ekle();
            m.Ekle();
            m.Ekle();
            Craft[] benler = m.oyuncular.Select(w => m.Katil(w)).ToArray();
            // Player 0 is chased. Players 1 and 2 are 30 apart. Only player 3, 400 from the
            // nearest other at 400, is both unchased and at least 100 from everyone.
            float[] x = { 200, 400, 430, 800 };
            for (int i = 0; i < 4; i++)
            {
                m.oyuncular[i].MakeCurrent();
                benler[i].transform.position = new Vector3(x[i], 0, 0);
            }
            m.oyuncular[0].MakeCurrent();
            benler[0].kovalayan = GameObject.FindGameObjectsWithTag("zombis").Single();
            m.Adim(605, 1);
            int[] reklamlar = m.oyuncular.Select(w =>
            {
                w.MakeCurrent();
                return GameObject.Find("Data").GetComponent<AndroidAdMobBannerInterstitial>().shown;
            }).ToArray();
            // Only the last player, not chased and with every other player 100 or more away.
            Assert.Equal(new[] { 0, 0, 0, 1 }, reklamlar);
        }
    }

    [Fact]
    public void HileAlgilanincaOyuncuOlur()
    {
        using (var m = new Mac(3))
        {
            Craft ben = m.Katil();
            Assert.Equal(120, (int)ben.can);
            // The saved prefs are edited outside the game.
            PlayerPrefs.SetInt("ObscuredPrefs:benimsurem", 0);
            m.Adim(1.2f);
            m.oyuncu.MakeCurrent();
            Assert.True(ben.can <= 0);
            Assert.False(ben.inv.activeSelf);
        }

        // The injection detector also quits; the speed-hack detector reports a fast clock.
        World w = Yardimci.Dunya();
        new GameObject("hile").AddComponent<dllinjectkontrol>();
        // The detector runs one step before the assembly is loaded, so the load happens while it
        // is watching. It sets kendinioldur to 1 and requests quit.
        w.Step(0.01f);
        System.Reflection.Assembly.Load(System.IO.File.ReadAllBytes(typeof(Assert).Assembly.Location));
        w.Adim(0.01f, 0.01f);
        Assert.Equal(1, ObscuredPrefs.GetInt("kendinioldur"));
        Assert.True(w.quitRequested);
        // With the pref reset, 3 s more of Adim(3, 0.5f) sets it to 1 again.
        ObscuredPrefs.SetInt("kendinioldur", 0);
        w.Adim(3, 0.5f);
        Assert.Equal(1, ObscuredPrefs.GetInt("kendinioldur"));
    }
}
