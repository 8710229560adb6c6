/*
 * Runs multiplayer scenarios through Mac, which holds a host world and one or more player worlds.
 * Before each lookup the test selects the right world with MakeCurrent, and conditions that settle
 * over time are polled with Bekle. The scenarios cover server setup and one-time spawning, a join
 * mirrored on the host, a join held back by a pending save, and the bakimmenu shown when there is
 * no host. They also cover late joiners receiving the spawned items and zombie, the ZombieDb
 * online flag across leaving, line drops and logins elsewhere, and a kicked player returning to
 * the login scene.
 */
using System.Linq;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class CokOyunculuTest
{
    /// <summary>
    /// Counts the active objects with the tag in the current world, since FindGameObjectsWithTag
    /// skips inactive ones.
    /// </summary>
    static int Say(string etiket) { return GameObject.FindGameObjectsWithTag(etiket).Length; }

    [Fact]
    public void HostSunucuKurarVeEsyaVeZombileriBirKezDogurur()
    {
        using (var m = new Mac())
        {
            // The lookups below read the host's world.
            m.host.MakeCurrent();
            Assert.True(Network.isServer);
            GameObject data = GameObject.Find("Data");
            Assert.True(data.GetComponent<guncelleme>().enabled);
            Assert.True(data.GetComponent<onlinekontrol>().enabled);
            // The host scene yields two items and one zombie, and every loot point's lootum stands
            // exactly at that point's position.
            Assert.Equal(2, Say("item"));
            Assert.Equal(1, Say("zombis"));
            foreach (GameObject nokta in GameObject.FindGameObjectsWithTag("loot"))
                Assert.Equal(nokta.transform.position, nokta.GetComponent<Lootspawn>().lootum.transform.position);

            // A second registration success spawns nothing more.
            data.GetComponent<networkislemci>().canlan();
            // The counts are read again on the host after 0.2 s and must still be 2 and 1.
            m.Adim(0.2f);
            m.host.MakeCurrent();
            Assert.Equal(2, Say("item"));
            Assert.Equal(1, Say("zombis"));
        }
    }

    [Fact]
    public void OyuncuKatilirVeKarakteriHerDunyadaGorunur()
    {
        using (var m = new Mac(3))
        {
            // With Mac(3) the joined character starts with can 120 and carries the player's name.
            Craft ben = m.Katil();
            Assert.Equal(m.ad, ben.name);
            Assert.Equal(120, (int)ben.can);
            // Position and facing come from one spawn point.
            GameObject nokta = GameObject.FindGameObjectsWithTag("spawn").Single(n => n.transform.position == ben.transform.position);
            Assert.Equal(nokta.transform.forward, ben.transform.forward);
            Assert.True(ben.GetComponent<FPSPlayerControl>().enabled);

            // On the host the copy has the same name, but its Craft and FPSPlayerControl are
            // disabled, while they stay enabled in the owner's world. The host's counter text
            // reads one connected user.
            m.host.MakeCurrent();
            Craft kopya = Object.FindObjectsOfType<Craft>().Single();
            Assert.Equal(m.ad, kopya.name);
            Assert.False(kopya.enabled);
            Assert.False(kopya.GetComponent<FPSPlayerControl>().enabled);
            Assert.Equal("Bağlı kullanıcı sayısı : 1", GameObject.Find("baglitext").GetComponent<Text>().text);
        }
    }

    [Fact]
    public void KatilmaKaydiBekler()
    {
        using (var m = new Mac())
        {
            m.oyuncu.MakeCurrent();
            // While yolladim is 1, baglan has not connected after 5 s. Resetting it to 0 lets the
            // connection finish without a second baglan call.
            ObscuredPrefs.SetInt("yolladim", 1);
            GameObject.Find("Data").GetComponent<oyungiris>().baglan();
            m.Adim(5);
            m.oyuncu.MakeCurrent();
            Assert.False(Network.isClient);
            ObscuredPrefs.SetInt("yolladim", 0);
            m.Bekle(() => Network.isClient && Program.Oyuncum() != null);
        }
    }

    [Fact]
    public void HostYoksaBakimMenusuGorunur()
    {
        // A lone world with no host: 4 s after baglan, bakimmenu is active in place of anamenu and
        // no client connection exists.
        World w = Oyun.Dunya();
        w.Adim(0.1f);
        GameObject data = GameObject.Find("Data");
        data.GetComponent<oyungiris>().anamenu.SetActive(true);
        data.GetComponent<oyungiris>().baglan();
        w.Adim(4);
        Assert.True(data.GetComponent<oyungiris>().bakimmenu.activeSelf);
        Assert.False(data.GetComponent<oyungiris>().anamenu.activeSelf);
        Assert.False(Network.isClient);
    }

    [Fact]
    public void GecKatilanEsyaVeZombileriAlir()
    {
        using (var m = new Mac())
        {
            m.host.MakeCurrent();
            // Records each host item's NetworkView ID, ismim and position before the join, so that
            // the joiner's copies can be matched one to one by view ID.
            var esyalar = GameObject.FindGameObjectsWithTag("item").Select(g => (g.GetComponent<NetworkView>().viewID, (string)g.GetComponent<bilgiler>().ismim, g.transform.position)).ToList();
            Craft ben = m.Katil();
            Assert.False(GameObject.Find("Data").GetComponent<oyungiris>().anamenu.activeSelf);
            Transform itemler = GameObject.Find("itemler").transform;
            // Every host item must reach the joiner as a child of itemler with the same name and
            // position, and the one zombie must arrive under zombiler.
            Assert.Equal(esyalar.Count, itemler.childCount);
            foreach (var e in esyalar)
            {
                GameObject g = GameObject.FindGameObjectsWithTag("item").Single(i => i.GetComponent<NetworkView>().viewID == e.Item1);
                Assert.Equal(e.Item2, g.name);
                Assert.Equal(e.Item3, g.transform.position);
                Assert.Equal(itemler, g.transform.parent);
            }
            Assert.Equal(1, GameObject.Find("zombiler").transform.childCount);
            Assert.True(ben.kamera.GetComponent<Neyebakiyorum>().enabled);
        }
    }

    [Fact]
    public void CevrimiciDurumuGirisCikisVeDusmedeTutulur()
    {
        using (var m = new Mac())
        {
            // k is the stored user record on the ZombieDb server. Its online field is polled with
            // Bekle because the change is not immediate.
            ZombieDb.Kullanici k = ZombieDb.Sunucu.Kullanicilar[m.ad];
            m.Katil();
            m.Bekle(() => k.online == 1);

            // Leaving saves, marks the player offline, shows the banner and ends the game.
            m.oyuncu.MakeCurrent();
            var reklam = GameObject.Find("Data").GetComponent<AndroidAdMobBannerInterstitial>();
            // After oyundancik the record goes offline, the client disconnects and no local player
            // remains. The banner has been shown exactly once.
            Program.Oyuncum().inv.GetComponent<inventoryresimislemci>().oyundancik();
            m.Bekle(() => k.online == 0 && !Network.isClient && Program.Oyuncum() == null);
            Assert.Equal(1, reklam.shown);
            // The craft counts saved on leaving are all zero for this user.
            Assert.Equal("tahta&0%ot&0%kaya&0%", k.crafttext);
            // The menu scene is loaded again, so the next play gets into the game.
            Assert.True(GameObject.Find("KullaniciGirisi") != null);
            Assert.True(GameObject.Find("Data").GetComponent<AudioListener>().enabled);
            // Logging in again on the same world and joining must set online back to 1.
            m.Giris(m.oyuncu, m.ad);
            m.Katil();
            m.Bekle(() => k.online == 1);
        }
        // A second match checks the drop path: shutting the player's world down without oyundancik
        // must still clear online, observed from the host.
        using (var m = new Mac())
        {
            ZombieDb.Kullanici k = ZombieDb.Sunucu.Kullanicilar[m.ad];
            m.Katil();
            m.Bekle(() => k.online == 1);
            // The line drops.
            m.oyuncu.Shutdown();
            m.Bekle(() => k.online == 0, m.host);
        }
    }

    [Fact]
    public void BaskaYerdeCevrimiciOlanMenuyeDoner()
    {
        using (var m = new Mac())
        {
            // A second device logs in as the same user before the first one plays.
            World ikinci = Oyun.Dunya(false);
            m.oyuncular.Add(ikinci);
            m.Giris(ikinci, m.ad);
            ZombieDb.Kullanici k = ZombieDb.Sunucu.Kullanicilar[m.ad];
            m.Katil();
            m.Bekle(() => k.online == 1);
            ikinci.MakeCurrent();
            // The second device presses play while the user is online on the first one. The
            // frameCount condition requires some frames to have run in that world before the
            // return to KullaniciGirisi counts.
            GameObject.Find("Data").GetComponent<oyungiris>().baglan();
            m.Bekle(() => ikinci.frameCount > 5 && GameObject.Find("KullaniciGirisi") != null && !Network.isClient && Program.Oyuncum() == null, ikinci);
            // The first device still plays: the user stays online.
            m.Adim(2);
            Assert.Equal(1, k.online);

            // An online check answered with an error page sends the player back too.
            string ad2 = Oyun.YeniAd();
            ZombieDb.Sunucu.Kullanicilar[ad2] = new ZombieDb.Kullanici { sifre = "s" };
            m.Giris(ikinci, ad2);
            Oyun.ArizaliArka();
            ikinci.MakeCurrent();
            GameObject.Find("Data").GetComponent<oyungiris>().baglan();
            // In this case the client connects first and is only sent back afterwards, so the two
            // waits are separate.
            m.Bekle(() => Network.isClient, ikinci);
            m.Bekle(() => GameObject.Find("KullaniciGirisi") != null && !Network.isClient && Program.Oyuncum() == null, ikinci);
            // Puts the default backend back for the tests that follow.
            Oyun.VarsayilanArka();
        }
    }

    [Fact]
    public void AtilanOyuncularMenuyeDoner()
    {
        using (var m = new Mac())
        {
            ZombieDb.Kullanici k = ZombieDb.Sunucu.Kullanicilar[m.ad];
            m.Katil();
            // A shot's save is still pending when the player is kicked.
            ObscuredPrefs.SetInt("yolladim", 1);
            m.host.MakeCurrent();
            // Adding dcver on the host with dcplayer set to the copy's NetworkView and dcat true
            // triggers the kick asserted below.
            var dc = new GameObject("dcver").AddComponent<dcver>();
            dc.dcplayer = Object.FindObjectsOfType<Craft>().Single().networkView;
            dc.dcat = true;
            m.Bekle(() => !Network.isClient && GameObject.Find("KullaniciGirisi") != null && Program.Oyuncum() == null);
            m.Bekle(() => k.online == 0, m.host);
            // Logging in again and pressing play gets back into the game.
            m.Giris(m.oyuncu, m.ad);
            m.Katil();
        }
    }
}
