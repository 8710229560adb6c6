/*
 * Exercises world-side rules, mostly in a host-only world built by Host. Where only the host's
 * logic matters, Oyuncu places a character directly instead of joining a client. The cases cover a
 * zombie's groans, chase, bite, stun and death, dropping dead or distant targets, hiding a dead
 * zombie's parts on every world, walking around tagged scenery and keeping its height, and the
 * groan timing. They also cover respawn of taken loot and dead zombies, self-removal of items
 * lacking a name or tag, distance-based hiding, and market buttons that follow unlock prefs.
 */
using System.Linq;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class DunyaTest
{
    // The host's world alone, with its zombie; it leaves the network when disposed.
    sealed class Host : System.IDisposable
    {
        public readonly World w = Oyun.Dunya(true);
        public readonly kontrol z;
        public Host()
        {
            // The world is stepped before the lookup so that the zombie exists. Single throws if
            // there are none or more than one.
            w.Adim(0.2f);
            z = GameObject.FindGameObjectsWithTag("zombis").Single().GetComponent<kontrol>();
        }
        public void Dispose() { w.Shutdown(); }
    }

    // A player character placed in the world, as a remote player's copy stands there.
    static Craft Oyuncu(Vector3 yer)
    {
        // Instantiates the first karakter prefab of networkislemci at the given point and sets can
        // to 100, so bite damage can be read straight off the field.
        GameObject karakter = GameObject.Find("Data").GetComponent<networkislemci>().karakter[0];
        Craft p = ((GameObject)Object.Instantiate(karakter, yer, Quaternion.identity)).GetComponent<Craft>();
        p.can = 100;
        return p;
    }

    static float Uzaklik(kontrol z, Craft p) { return Vector3.Distance(z.transform.position, p.transform.position); }

    [Fact]
    public void ZombiInlerKovalarIsirirDonarVeOlur()
    {
        using (var h = new Host())
        {
            kontrol z = h.z;
            // 20 s pass with no player present, and the idle zombie must have played at least one
            // of its sesler clips.
            h.w.Adim(20);
            Assert.Contains(z.GetComponent<AudioSource>().played, z.sesler.Contains);

            // 4 units ahead on z is inside the chase range. After 0.2 s, z.hedef and p.kovalayan
            // point at each other.
            Craft p = Oyuncu(z.transform.position + new Vector3(0, 0, 4));
            h.w.Adim(0.2f);
            Assert.Equal(p.transform, z.hedef);
            Assert.Equal(z.gameObject, p.kovalayan);
            float d = Uzaklik(z, p);
            h.w.Adim(1);
            // One second later the gap has shrunk by 1 to one decimal place, so the zombie closes
            // at about 1 unit per second.
            Assert.Equal(d - 1, Uzaklik(z, p), 1);
            h.w.Bekle(() => p.can < 100);
            // The first bite takes 50, from 100 to 50, and it lands within 2 units.
            Assert.Equal(50, (int)p.can);
            Assert.True(Uzaklik(z, p) < 2);

            // A stunned zombie does not bite.
            z.networkView.RPC("don", RPCMode.All);
            // dondu is still true after 2.2 s and no second bite has landed. It clears within 0.2
            // s more, so the stun ends between 2.2 and 2.4 s.
            h.w.Adim(2.2f);
            Assert.True(z.dondu);
            Assert.Equal(50, (int)p.can);
            h.w.Adim(0.2f);
            Assert.False(z.dondu);

            // A dead target is let go.
            h.w.Bekle(() => p.can <= 0);
            h.w.Adim(0.2f);
            Assert.Null(z.hedef);

            // 100 damage hides beden and kafa and clears the zombispawn's lootum before any
            // further step. The object is gone within 2.1 s.
            z.networkView.RPC("damage", RPCMode.All, 100);
            Assert.False(z.transform.FindChild("beden").gameObject.activeSelf);
            Assert.False(z.transform.FindChild("root/pelvis/spine_01/spine_02/spine_03/neck_01/head/kafa").gameObject.activeSelf);
            Assert.True(GameObject.Find("zombispawn").GetComponent<Zombiespawn>().lootum == null);
            h.w.Adim(2.1f);
            // Unity's overloaded == makes a destroyed object compare equal to null.
            Assert.True(z == null);
        }
    }

    [Fact]
    public void OluZombininBasiVeBedeniHerDunyadaGizlenir()
    {
        using (var m = new Mac())
        {
            m.Katil();
            m.host.MakeCurrent();
            // The kill is sent on the host, and 0.3 s later both the host's and the player's
            // copies have beden and kafa hidden.
            GameObject.FindGameObjectsWithTag("zombis").Single().networkView.RPC("damage", RPCMode.All, 100);
            m.Adim(0.3f);
            foreach (World w in new[] { m.host, m.oyuncu })
            {
                w.MakeCurrent();
                Transform z = GameObject.FindGameObjectsWithTag("zombis").Single().transform;
                Assert.False(z.FindChild("beden").gameObject.activeSelf);
                Assert.False(z.FindChild("root/pelvis/spine_01/spine_02/spine_03/neck_01/head/kafa").gameObject.activeSelf);
            }
        }
    }

    [Fact]
    public void ZombiUzaktakiHedefiBirakirEngelinEtrafindanVeKendiYuksekligindeYurur()
    {
        using (var h = new Host())
        {
            kontrol z = h.z;
            // The 16 here is seconds of stepping; it is separate from the 16.27 range below.
            h.w.Adim(16);
            // Beyond 16.27 the target is dropped.
            Craft p = Oyuncu(z.transform.position + new Vector3(0, 0, 4));
            h.w.Adim(0.2f);
            // 17 is past 16.27, so both links are cleared and mycol stays enabled.
            p.transform.position = z.transform.position + new Vector3(0, 0, 17);
            h.w.Adim(0.2f);
            Assert.Null(z.hedef);
            Assert.Null(p.kovalayan);
            Assert.True(z.mycol.enabled);

            // Scenery tagged by meshekle is walked around.
            Assert.Equal("staticlerz", GameObject.Find("engel").tag);
            // Zombie and player share x = 60 and the chase starts at z 56 and 53. After the player
            // moves to 44, cik must become set, and within one more second the zombie's x changes
            // at one decimal place, which means it moves sideways while the player is straight
            // ahead.
            z.transform.position = new Vector3(60, 0, 56);
            p.transform.position = new Vector3(60, 0, 53);
            h.w.Adim(0.2f);
            p.transform.position = new Vector3(60, 0, 44);
            h.w.Bekle(() => z.cik);
            float x = z.transform.position.x;
            h.w.Adim(1);
            Assert.NotEqual(x, z.transform.position.x, 1);

            // Standing higher, it chases at its own height.
            Object.Destroy(GameObject.Find("engel"));
            z.transform.position = new Vector3(0, 5, 100);
            p.transform.position = new Vector3(0, 5, 96);
            h.w.Adim(4);
            Assert.NotNull(z.hedef);
            Assert.Equal(5f, z.transform.position.y, 2);
        }

        // A joined player's copy, placed under "zombiler", walks around it too.
        using (var m = new Mac())
        {
            Craft p = m.Katil();
            kontrol z = GameObject.FindGameObjectsWithTag("zombis").Single().GetComponent<kontrol>();
            // A joined match's zombie sits under zombiler. The same setup must still set cik, with
            // the player's position written in the player's world.
            Assert.Equal("zombiler", z.transform.parent.name);
            m.Adim(16);
            m.oyuncu.MakeCurrent();
            z.transform.position = new Vector3(60, 0, 56);
            p.transform.position = new Vector3(60, 0, 53);
            m.Adim(0.2f);
            m.oyuncu.MakeCurrent();
            p.transform.position = new Vector3(60, 0, 44);
            m.Bekle(() => z.cik);
        }
    }

    [Fact]
    public void ZombiInlemeleriTekDonguyleHerSestenCalar()
    {
        using (var h = new Host())
        {
            kontrol z = h.z;
            h.w.Adim(16);
            Craft p = Oyuncu(z.transform.position + new Vector3(0, 0, 4));
            // Each pass gives the zombie a live target and then kills it, so it gains and drops a
            // target twenty times. The count below checks that this does not stack extra groan
            // loops.
            for (int i = 0; i < 20; i++)
            {
                p.can = 100;
                z.hedef = p.transform;
                p.can = 0;
                h.w.Adim(0.2f);
            }
            Object.Destroy(p.gameObject);
            var sesler = z.GetComponent<AudioSource>().played;
            sesler.Clear();
            // Over 600 s, a groan every 10 to 19 s gives at most 60, so 61 is the upper bound for
            // a single loop. The first sesler clip must be among those played.
            h.w.Adim(600, 0.5f);
            // One loop groans every 10 to 19 s at most.
            Assert.InRange(sesler.Count, 1, 61);
            Assert.Contains(z.sesler[0], sesler);
        }
    }

    [Fact]
    public void AlinanEsyaVeOlenZombiBeklemedenSonraYenidenDoger()
    {
        using (var h = new Host())
        {
            Lootspawn nokta = GameObject.FindGameObjectsWithTag("loot")[0].GetComponent<Lootspawn>();
            // Taking one loot point's item and killing the zombie starts both respawns. After 62 s
            // the zombie spawn has loot at its own position while the loot point is still empty;
            // within 240 more seconds the point holds an item-tagged object at its position.
            Network.Destroy(nokta.lootum);
            h.z.networkView.RPC("damage", RPCMode.All, 100);
            h.w.Adim(62, 1);
            Zombiespawn zs = GameObject.Find("zombispawn").GetComponent<Zombiespawn>();
            Assert.True(zs.lootum != null);
            Assert.Equal(zs.transform.position, zs.lootum.transform.position);
            Assert.True(nokta.lootum == null);
            h.w.Adim(240, 1);
            Assert.True(nokta.lootum != null);
            Assert.Equal("item", nokta.lootum.tag);
            Assert.Equal(nokta.transform.position, nokta.lootum.transform.position);
        }
    }

    [Fact]
    public void AdsizVeEtiketsizEsyaKendiniSiler()
    {
        World w = Yardimci.Dunya();
        // There are three cases. The named object without the item tag is gone within 0.2 s. The
        // tagged one without ismim survives 0.2 s but is gone after 3 s more. The tagged and named
        // one stays.
        var etiketsiz = new GameObject("e").AddComponent<bilgiler>();
        etiketsiz.ismim = "ELMA";
        var adsiz = new GameObject("a") { tag = "item" }.AddComponent<bilgiler>();
        var adli = new GameObject("b") { tag = "item" }.AddComponent<bilgiler>();
        adli.ismim = "SODA";
        w.Adim(0.2f);
        Assert.True(etiketsiz == null);
        Assert.True(adsiz != null);
        w.Adim(3);
        Assert.True(adsiz == null);
        Assert.True(adli != null);
    }

    [Fact]
    public void UzaklikGorusMesafesindekileriGosterirDigerleriniGizler()
    {
        using (var h = new Host())
        {
            agaclar a = GameObject.Find("Data").GetComponent<agaclar>();
            // a.dd is the reference object for the distance checks. The trees are sorted by x so
            // that index 0 and index 1 are fixed.
            a.dd = new GameObject("oyuncu");
            kontrolet[] agaclar = Object.FindObjectsOfType<kontrolet>().OrderBy(k => k.transform.position.x).ToArray();
            // With the default range, the first tree's first child and the zombie's first child
            // are shown and the second tree's second child is hidden. With uzaklikmesafem set to
            // 50, the zombie's child hides while the first tree's stays shown.
            a.uzaklik();
            Assert.True(agaclar[0].altobjeler[0].activeSelf);
            Assert.False(agaclar[1].altobjeler[1].activeSelf);
            Assert.True(h.z.altobjeler[0].activeSelf);
            ObscuredPrefs.SetFloat("uzaklikmesafem", 50);
            a.uzaklik();
            Assert.True(agaclar[0].altobjeler[0].activeSelf);
            Assert.False(h.z.altobjeler[0].activeSelf);
        }
    }

    [Fact]
    public void MarketKilideGoreDugmeGosterirVeDegisikligiIzler()
    {
        World w = Yardimci.Dunya();
        // Only kadin1kilit is set, so market 1 shows b2 and hides b1, while market 4 shows b1.
        // Setting erkek3kilit flips market 4 after one more step, so the prefs are read again over
        // time.
        ObscuredPrefs.SetInt("kadin1kilit", 1);
        kontroletmarket[] marketler = Enumerable.Range(1, 4).Select(s =>
        {
            var m = Yardimci.Nesne<kontroletmarket>("market" + s);
            m.s = s;
            // The children named b1 and b2 are what each market's b1 and b2 refer to after the
            // first step.
            new GameObject("b1").transform.parent = m.transform;
            new GameObject("b2").transform.parent = m.transform;
            return m;
        }).ToArray();
        w.Adim(0.2f);
        Assert.True(marketler[0].b2.activeSelf && !marketler[0].b1.activeSelf);
        Assert.True(marketler[3].b1.activeSelf && !marketler[3].b2.activeSelf);
        ObscuredPrefs.SetInt("erkek3kilit", 1);
        w.Adim(0.1f);
        Assert.True(marketler[3].b2.activeSelf && !marketler[3].b1.activeSelf);
    }
}
