// Builds scene "menu" as the Unity scene would: every object the scripts find by name or tag,
// the prefabs, and every field they dereference wired. Missing art is a blank placeholder.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Kur builds the whole scene in dependency order. It first makes the prefabs: nine items, a blood
/// effect, a zombie and five characters. The spawners, the characters and networkislemci hold
/// references to these. It then builds the Data object with its login, menu and network components,
/// the Server object, the top-level screen objects that scripts find by name, and last the spawn
/// points, loot and zombie spawners, resource nodes, trees and an obstacle. Small helpers create
/// named, tagged, optionally parented objects and add components whose fields a callback fills
/// right after adding. Objects shown only later start inactive, as do the player-side scripts on
/// each character.
/// </summary>
public static class Sahne
{
    /// <summary>
    /// This order is the order of the item prefabs handed to Lootspawn.lootlar and Craft.itemler;
    /// each name becomes a prefab's object name, which rpcler.at matches when dropping an item.
    /// </summary>
    public static readonly string[] Esyalar = { "ELMA", "SODA", "MEDKIT", "M4A1", "AKM", "AWM", "M107", "KATANA", "HAMMER" };

    /// <summary>
    /// The tag is set before SetActive, and a parent is attached only when one is given.
    /// </summary>
    static GameObject Nesne(string ad, GameObject ust = null, bool aktif = true, string etiket = "Untagged")
    {
        var g = new GameObject(ad) { tag = etiket };
        if (ust != null) g.transform.parent = ust.transform;
        g.SetActive(aktif);
        return g;
    }

    /// <summary>
    /// Same as above, but always active and placed at a world position after parenting.
    /// </summary>
    static GameObject Nesne(string ad, Vector3 yer, GameObject ust = null, string etiket = "Untagged")
    {
        GameObject g = Nesne(ad, ust, true, etiket);
        g.transform.position = yer;
        return g;
    }

    /// <summary>
    /// ayar runs right after AddComponent and before the component is returned; a null ayar leaves
    /// the fields at their defaults.
    /// </summary>
    static T Ekle<T>(GameObject g, Action<T> ayar = null) where T : Component, new()
    {
        T c = g.AddComponent<T>();
        ayar?.Invoke(c);
        return c;
    }

    /// <summary>
    /// Size and center are local; tetik makes a trigger. Example: size (2,3,2) with center
    /// (0,1.5,0) spans y 0 to 3 above the object's origin.
    /// </summary>
    static Collider Kutu(GameObject g, Vector3 boyut, Vector3 merkez, bool tetik = false)
    {
        return Ekle<Collider>(g, c => { c.size = boyut; c.center = merkez; c.isTrigger = tetik; });
    }

    static Text Yazi(string ad, GameObject ust = null, bool aktif = true) { return Ekle<Text>(Nesne(ad, ust, aktif)); }
    /// <summary>
    /// A button object carries both a Button and an Image.
    /// </summary>
    static GameObject Dugme(string ad, GameObject ust = null) { GameObject g = Nesne(ad, ust); Ekle<Button>(g); Ekle<Image>(g); return g; }

    /// <summary>
    /// Every field gets a child Text named "Placeholder" as its placeholder.
    /// </summary>
    static InputField Alan(string ad, GameObject ust)
    {
        InputField f = Ekle<InputField>(Nesne(ad, ust));
        f.placeholder = Yazi("Placeholder", f.gameObject);
        return f;
    }

    static AudioClip Ses(string ad) { return new AudioClip { name = ad }; }
    static Sprite Resim(string ad) { return new Sprite { name = ad }; }

    /// <summary>
    /// server reaches only oyungiris.server; everything else is identical in both worlds.
    /// </summary>
    public static void Kur(bool server)
    {
        // Prefabs.
        GameObject[] esyalar = Esyalar.Select(Esya).ToArray();
        // Every character's FPSPlayerControl.kanpart points at this prefab.
        GameObject kanpart = World.Prefab(Nesne("kanpart"));
        Ekle<kendinikapa>(kanpart, k => { k.kendinisil = true; k.netyok = true; });
        GameObject zombi = Zombi();
        // Five characters, karakter0 to karakter4, all sharing the same item and blood prefabs;
        // the array goes to networkislemci.karakter.
        GameObject[] karakterler = Enumerable.Range(0, 5).Select(i => Karakter(i, esyalar, kanpart)).ToArray();

        // Data, Server and the menus.
        GameObject anamenu = Nesne("Anamenu", null, false);
        GameObject data = Nesne("Data");
        Ekle<NetworkView>(data);
        GameObject giris = Nesne("KullaniciGirisi");
        // The registration panel starts hidden while the login panel is shown.
        GameObject kayit = Nesne("KullaniciKayit", null, false);
        Ekle<KullaniciKayit>(data, k =>
        {
            k.cameram = Nesne("Main Camera");
            k.girismenu = giris;
            k.KullaniciGirisi = giris;
            k.KullaniciKayitz = kayit;
            k.anamenu = anamenu;
            k.id = Alan("id", giris);
            k.pass = Alan("pass", giris);
            k.hatirla = Ekle<Toggle>(Nesne("hatirla", giris));
            k.ggirisbuton = Dugme("ggirisbuton", giris);
            k.gkayitbuton = Dugme("gkayitbuton", giris);
            k.g1 = Nesne("g1", giris);
            k.g2 = Nesne("g2", giris);
            k.onlinehata = Nesne("onlinehata", giris, false);
            k.Kullaniciadi = Alan("Kullaniciadi", kayit);
            k.sifre = Alan("sifre", kayit);
            k.sifre2 = Alan("sifre2", kayit);
            k.refz = Alan("refz", kayit);
            k.kkayitbuton = Dugme("kkayitbuton", kayit);
            k.kgirisbuton = Dugme("kgirisbuton", kayit);
            k.k1 = Nesne("k1", kayit);
            k.k2 = Nesne("k2", kayit);
            k.k3 = Nesne("k3", kayit);
            k.krefz = Nesne("krefz", kayit, false);
            // Starts inactive; Program waits for it to turn active after Kayitol.
            k.kayitbasarili = Nesne("kayitbasarili", kayit, false);
            k.knptext = Yazi("knptext", anamenu);
        });
        Ekle<oyungiris>(data, o =>
        {
            // The only field set from the server flag.
            o.server = server;
            o.hatamenuac = Nesne("hatamenu", null, false);
            o.beklemeekrani = Nesne("beklemeekrani", null, false);
            o.b1 = Dugme("b1", anamenu);
            o.b2 = Dugme("b2", anamenu);
            o.b3 = Dugme("b3", anamenu);
            o.b4 = Dugme("b4", anamenu);
            o.b5 = Dugme("b5", anamenu);
            o.b6 = Dugme("b6", anamenu);
            // Top-level, so Program finds it by name in the host world for its report.
            o.baglitext = Yazi("baglitext").gameObject;
            o.anamenu = anamenu;
            o.bakimmenu = Nesne("bakimmenu", null, false);
        });
        Ekle<networkislemci>(data, n =>
        {
            n.cameram = Nesne("oyunkamera", null, false);
            n.oyun = Nesne("oyun");
            n.harita = Nesne("harita");
            n.karakter = karakterler;
        });
        // These three components start disabled.
        Ekle<guncelleme>(data, g => g.enabled = false);
        Ekle<onlinekontrol>(data, g => g.enabled = false);
        Ekle<agaclar>(data, g => g.enabled = false);
        Ekle<AudioListener>(data);
        Ekle<AndroidAdMobBannerInterstitial>(data);

        // onlinekontrol looks this object up by the name "Server"; the NetworkView sits beside the
        // RPC methods of Serverislemci.
        GameObject sunucu = Nesne("Server");
        Ekle<NetworkView>(sunucu);
        Ekle<Serverislemci>(sunucu);

        // The game's screen.
        GameObject canvas = Nesne("Canvas");
        Nesne("craftmenu");
        Yazi("tahtatext");
        Yazi("ottext");
        Yazi("kayatext");
        Nesne("Joystick");
        Nesne("cross");
        // Of these objects only crossd carries a script, kendinikapa with crossd set.
        Ekle<kendinikapa>(Nesne("crossd"), k => k.crossd = true);
        Dugme("ates");
        Dugme("mermi");
        Dugme("al");
        Nesne("itemler");
        Nesne("zombiler");
        Nesne("insanlar");
        Envanter(canvas);

        // The world: points, resource nodes, trees and obstacles.
        Nesne("spawn1", new Vector3(0, 0, 0), null, "spawn");
        Nesne("spawn2", new Vector3(4, 0, 0), null, "spawn").transform.rotation = Quaternion.Euler(0, 90, 0);
        // Each loot point has a NetworkView, beside Lootspawn and its lootumyok RPC, and every
        // point shares the nine item prefabs.
        foreach (Vector3 yer in new[] { new Vector3(0, 0, 20), new Vector3(20, 0, 20) })
        {
            GameObject nokta = Nesne("loot", yer, null, "loot");
            Ekle<NetworkView>(nokta);
            Ekle<Lootspawn>(nokta, l => l.lootlar = esyalar);
        }
        Ekle<Zombiespawn>(Nesne("zombispawn", new Vector3(60, 0, 60), null, "zombispawn"), z => z.zombi = zombi);
        // The names kaya, agac and cimen are the cases Neyebakiyorum.craftvur switches on to grant
        // "kaya", "tahta" and "ot".
        Kaynak("kaya", new Vector3(-10, 0, 0), "Rock1");
        Kaynak("agac", new Vector3(-10, 0, 10), "govde");
        // Grass has two children, so its can gets both alt1 and alt2; the other two nodes leave
        // alt2 null.
        Kaynak("cimen", new Vector3(-10, 0, 20), "cimen1", "cimen2");
        // From a player at the origin the first tree is about 31.6 units away and the second 3000.
        // That is beyond the 2000 agaclar.uzaklik falls back to when no distance is saved, so
        // uzaklik would show the first and hide the second.
        Agac(new Vector3(30, 0, -10));
        Agac(new Vector3(3000, 0, 0));
        GameObject engel = Nesne("engel", new Vector3(60, 0, 50));
        // A 4 by 3 by 1 box centered at y 1.5 stands from the ground up to 3 units; meshekle gets
        // the obstacle in its s array.
        Kutu(engel, new Vector3(4, 3, 1), new Vector3(0, 1.5f, 0));
        Ekle<meshekle>(Nesne("engeller"), m => m.s = new[] { engel });
    }

    /// <summary>
    /// Each item prefab has a NetworkView, a bilgiler holding name and ammo count, a kendinikapa
    /// and a 0.6 box resting on its origin.
    /// </summary>
    static GameObject Esya(string ad)
    {
        GameObject g = Nesne(ad);
        Ekle<NetworkView>(g);
        // M4A1 gives 30, AKM 20, AWM 10, M107 5, and every other name 1, such as ELMA or KATANA;
        // Lootspawn sends this kacmermi in its kac RPC.
        int mermi = ad == "M4A1" ? 30 : ad == "AKM" ? 20 : ad == "AWM" ? 10 : ad == "M107" ? 5 : 1;
        Ekle<bilgiler>(g, b => { b.ismim = ad; b.kacmermi = mermi; });
        Ekle<kendinikapa>(g);
        Kutu(g, new Vector3(0.6f, 0.6f, 0.6f), new Vector3(0, 0.3f, 0));
        return World.Prefab(g);
    }

    // The warning and the ammo label show during play, on the game's screen, not in the panel.
    static void Envanter(GameObject canvas)
    {
        // Inventory is a top-level object whose script starts disabled.
        GameObject inv = Nesne("Inventory");
        Ekle<inventoryresimislemci>(inv, e =>
        {
            e.enabled = false;
            e.doldurbuton = Dugme("doldurbuton", inv);
            e.canbar = Nesne("canbar", inv);
            e.aclikbar = Nesne("aclikbar", inv);
            e.susuzlukbar = Nesne("susuzlukbar", inv);
            e.agirliktanalinamaditext = Nesne("agirliktanalinamaditext", canvas, false);
            Ekle<kendinikapa>(e.agirliktanalinamaditext);
            e.doldurmenu = Nesne("doldurmenu", inv, false);
            e.dmtahta = Yazi("dmtahta", e.doldurmenu).gameObject;
            e.dmot = Yazi("dmot", e.doldurmenu).gameObject;
            e.dmkaya = Yazi("dmkaya", e.doldurmenu).gameObject;
            // Twenty slots, slot1 to slot20, each an Image on its own object; the array index is
            // one less than the number in the name.
            e.slotlar = Enumerable.Range(1, 20).Select(i => Ekle<Image>(Nesne("slot" + i, inv)).gameObject).ToArray();
            e.m4a1 = Resim("m4a1"); e.akm = Resim("akm"); e.awm = Resim("awm"); e.m107 = Resim("m107");
            e.apple = Resim("apple"); e.soda = Resim("soda"); e.skatana = Resim("katana"); e.shammer = Resim("hammer");
            e.smedkit = Resim("medkit"); e.am4a1 = Resim("am4a1"); e.aakm = Resim("aakm"); e.aawm = Resim("aawm");
            e.am107 = Resim("am107"); e.akatana = Resim("akatana"); e.ahammer = Resim("ahammer");
            e.arkakutus = Resim("arkakutu"); e.elbos = Resim("elbos");
            e.kullanmamenu = Nesne("kullanmamenu", inv, false);
            e.mermitext = Nesne("mermitext", canvas, false);
            e.mermitextz = Yazi("mermitextz", e.mermitext).gameObject;
            e.elimdekiresim = Ekle<Image>(Nesne("elimdekiresim", inv)).gameObject;
        });
    }

    /// <summary>
    /// A resource node gets a 2 by 3 by 2 box so the melee raycast can hit it, and a can named
    /// after the node. At least one child name is needed, since a[0] is read unconditionally.
    /// </summary>
    static void Kaynak(string ad, Vector3 yer, params string[] altlar)
    {
        GameObject g = Nesne(ad, yer);
        Ekle<NetworkView>(g);
        Kutu(g, new Vector3(2, 3, 2), new Vector3(0, 1.5f, 0));
        GameObject[] a = altlar.Select(x => Nesne(x, g)).ToArray();
        Ekle<can>(g, c => { c.ismim = ad; c.alt1 = a[0]; c.alt2 = a.Length > 1 ? a[1] : null; });
    }

    /// <summary>
    /// A tree is only a kontrolet over two children, yapraklar and dallar, with no collider.
    /// </summary>
    static void Agac(Vector3 yer)
    {
        GameObject g = Nesne("agac", yer);
        Ekle<kontrolet>(g, k => k.altobjeler = new[] { Nesne("yapraklar", g), Nesne("dallar", g) });
    }

    /// <summary>
    /// The root is tagged "zombis", the tag Program counts, while its body and head colliders are
    /// tagged "zombi". Both hit colliders carry a benimnet pointing back at the root's NetworkView,
    /// and that NetworkView observes the kontrol script.
    /// </summary>
    static GameObject Zombi()
    {
        GameObject z = Nesne("zombi", null, true, "zombis");
        NetworkView nv = Ekle<NetworkView>(z);
        Ekle<Animator>(z);
        Ekle<AudioSource>(z);
        Ekle<NavMeshAgent>(z);
        // A 10 by 4 by 10 trigger kept as kontrol.mycol, beside a ground box that starts disabled.
        Collider mycol = Kutu(z, new Vector3(10, 4, 10), new Vector3(0, 1, 0), true);
        Collider zemin = Kutu(z, new Vector3(1, 0.3f, 2), new Vector3(0, 0.15f, 0));
        zemin.enabled = false;
        GameObject beden = Nesne("beden", z, true, "zombi");
        Collider bedenc = Kutu(beden, new Vector3(0.6f, 1.4f, 0.6f), new Vector3(0, 0.7f, 0));
        Ekle<benimnet>(beden, b => b.nt = nv);
        GameObject ust = z;
        // Each bone is parented to the previous one, so after the loop ust is the head bone at the
        // end of a seven-deep chain.
        foreach (string ad in "root/pelvis/spine_01/spine_02/spine_03/neck_01/head".Split('/')) ust = Nesne(ad, ust);
        GameObject kafa = Nesne("kafa", ust, true, "zombi");
        // Every bone sits at local zero, so kafa ends 1.65 above the zombie's origin.
        kafa.transform.localPosition = new Vector3(0, 1.65f, 0);
        Kutu(kafa, new Vector3(0.4f, 0.4f, 0.4f), Vector3.zero);
        Ekle<benimnet>(kafa, b => b.nt = nv);
        kontrol k = Ekle<kontrol>(z, c =>
        {
            c.altobjeler = new[] { Nesne("govde", z) };
            c.mycol = mycol;
            c.beden = bedenc;
            c.zemin = zemin;
            c.sesler = new[] { Ses("inilti1"), Ses("inilti2"), Ses("inilti3") };
            c.ciglikses = Ses("ciglik");
        });
        // Set after Ekle, since kontrol exists only from then on.
        nv.observed = k;
        return World.Prefab(z);
    }

    /// <summary>
    /// A character is tagged "Player", the tag onlinekontrol searches, and its NetworkView observes
    /// its transform. Hit colliders on beden and kafa are tagged "Players" and point back to that
    /// NetworkView through benimnet.
    /// </summary>
    static GameObject Karakter(int no, GameObject[] esyalar, GameObject kanpart)
    {
        GameObject p = Nesne("karakter" + no, null, true, "Player");
        NetworkView nv = Ekle<NetworkView>(p);
        nv.observed = p.transform;
        Ekle<Animator>(p);
        Ekle<AudioSource>(p, a => a.clip = Ses("adim"));
        Kutu(p, new Vector3(0.8f, 1.8f, 0.8f), new Vector3(0, 0.9f, 0), true);
        // The camera starts inactive at eye height 1.6 with Neyebakiyorum disabled; Program waits
        // for that script to be enabled after pressing play.
        GameObject kamera = Nesne("kamera", p, false);
        kamera.transform.localPosition = new Vector3(0, 1.6f, 0);
        Camera cam = Ekle<Camera>(kamera);
        Ekle<Neyebakiyorum>(kamera, n => n.enabled = false);
        GameObject beden = Nesne("beden", p, true, "Players");
        Kutu(beden, new Vector3(0.7f, 1.3f, 0.7f), new Vector3(0, 0.65f, 0));
        Ekle<benimnet>(beden, b => b.nt = nv);
        GameObject kafa = Nesne("kafa", p, true, "Players");
        kafa.transform.localPosition = new Vector3(0, 1.6f, 0);
        Kutu(kafa, new Vector3(0.35f, 0.35f, 0.35f), Vector3.zero);
        Ekle<benimnet>(kafa, b => b.nt = nv);
        GameObject kanfx = Nesne("kanfx", p, false);
        Ekle<kendinikapa>(kanfx, k => k.sure = 0.5f);
        // spawnkoruma starts active; rpcler.spawnac and spawnkapa switch it.
        GameObject koruma = Nesne("spawnkoruma", p);
        Kutu(koruma, new Vector3(2, 2.5f, 2), new Vector3(0, 1.25f, 0));
        // 1.5 ahead and 0.5 up; rpcler.at drops items at this point.
        GameObject atis = Nesne("atisnoktasi", p);
        atis.transform.localPosition = new Vector3(0, 0.5f, 1.5f);
        Ekle<Craft>(p, c =>
        {
            // Starts disabled on every character, which Program.Oyuncum relies on to tell the
            // player's own character apart.
            c.enabled = false;
            c.seslendirmeler = new[] { Ses("ses1"), Ses("ses2") };
            c.haritasprite = Nesne("haritasprite", p, false);
            c.spawnkoruma = koruma;
            c.itemler = esyalar;
            c.touch = Nesne("touch", p, false);
            c.cam = kamera;
            // cam and kamera are the same object.
            c.kamera = kamera;
            c.menu = Nesne("menu", p);
            c.menu2 = Nesne("menu2", p);
            c.spawnnoktasi = atis;
        });
        Ekle<FPSPlayerControl>(p, f =>
        {
            f.enabled = false;
            f.kanpart = kanpart;
            f.scope = Nesne("scope", p, false);
            f.normalcam = kamera;
            f.kamera = kamera;
            f.m4a1 = Ses("m4a1"); f.akm = Ses("akm"); f.awm = Ses("awm"); f.m107 = Ses("m107");
            // The six weapon models start hidden; rpcler.silahac and meleeac switch them.
            f.sakm = Nesne("sakm", p, false); f.sm4a1 = Nesne("sm4a1", p, false);
            f.sawm = Nesne("sawm", p, false); f.sm107 = Nesne("sm107", p, false);
            f.skatana = Nesne("skatana", p, false); f.shammer = Nesne("shammer", p, false);
            f.particle = Ekle<ParticleEmitter>(Nesne("namlu", p));
        });
        // baglanti also starts disabled.
        Ekle<baglanti>(p, b => b.enabled = false);
        Ekle<rpcler>(p, r => r.kanfx = kanfx);
        Ekle<karakterbilgileri>(p, k => k.anim = p.GetComponent<Animator>());
        Ekle<kameraac>(p, k => k.ds = cam);
        return World.Prefab(p);
    }
}
