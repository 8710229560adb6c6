// Stand-in for the Unity engine's player loop (UnityEngine): a World is one device running the
// game, with its objects, clock, PlayerPrefs and network peer. The host program makes a world
// current, builds a scene in it and steps frames. Not the engine: nothing is drawn.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class World
    {
        public static World Current;

        public readonly string Name;
        public float time, deltaTime;
        public int frameCount;
        public string loadedLevelName = "";
        public bool quitRequested;
        public readonly List<string> Log = new List<string>();
        public event Action<string> Logged;

        internal readonly List<GameObject> Nesneler = new List<GameObject>();
        internal readonly Dictionary<string, object> Tercihler = new Dictionary<string, object>();
        internal readonly System.Collections.Concurrent.ConcurrentQueue<Action> Gelenler = new System.Collections.Concurrent.ConcurrentQueue<Action>();
        internal readonly List<Action> KareSonu = new List<Action>();
        internal readonly Ag Ag;
        internal int kaliteSeviyesi = 2;
        internal int sahneGorunumNo;
        internal string istenenOyun;
        internal readonly Dictionary<string, GameObject> Prefabler = new Dictionary<string, GameObject>();
        readonly Dictionary<string, Action> sahneler = new Dictionary<string, Action>();
        readonly List<Coroutine> korutinler = new List<Coroutine>();
        readonly List<Object> silinecekler = new List<Object>();
        internal readonly HashSet<(Collider, Collider)> temaslar = new HashSet<(Collider, Collider)>();
        string yuklenecek;

        public World(string name)
        {
            Name = name;
            Ag = new Ag(this);
        }

        public void MakeCurrent() { Current = this; }

        // Leaves the network, freeing the port and the master list entry for a later world.
        public void Shutdown()
        {
            World onceki = Current;
            Current = this;
            Network.Disconnect();
            Current = onceki;
        }

        // Registers the builder that Application.LoadLevel(name) runs.
        public void RegisterScene(string name, Action builder) { sahneler[name] = builder; }

        public void LoadScene(string name)
        {
            World onceki = Current;
            Current = this;
            try
            {
                // Objects of the old scene are only flagged as destroyed, so they get no OnDisable
                // or OnDestroy, unlike Unity's scene load, which sends OnDestroy to every object
                // it unloads.
                foreach (GameObject g in Nesneler.ToList()) g.destroyed = true;
                Nesneler.Clear();
                korutinler.Clear();
                temaslar.Clear();
                sahneGorunumNo = 0;
                Prefabler.Clear();
                loadedLevelName = name;
                sahneler[name]();
                foreach (GameObject g in Nesneler.Concat(Prefabler.Values)) Serilestir(g);
                Uyandir();
            }
            finally { Current = onceki; }
        }

        // As Unity's scene loading does, a script's public string, array, list and serializable
        // class fields that the scene left empty are read back as "", empty collections and new
        // instances, not null.
        static void Serilestir(GameObject g)
        {
            foreach (MonoBehaviour mb in g.components.OfType<MonoBehaviour>())
                foreach (FieldInfo f in mb.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
                {
                    if (f.GetValue(mb) != null) continue;
                    if (f.FieldType == typeof(string)) f.SetValue(mb, "");
                    else if (f.FieldType.IsArray) f.SetValue(mb, Array.CreateInstance(f.FieldType.GetElementType(), 0));
                    else if (f.FieldType.IsGenericType && f.FieldType.GetGenericTypeDefinition() == typeof(List<>)) f.SetValue(mb, Activator.CreateInstance(f.FieldType));
                    else if (f.FieldType.IsSerializable && f.FieldType.IsClass && !typeof(Object).IsAssignableFrom(f.FieldType)) f.SetValue(mb, Activator.CreateInstance(f.FieldType, true));
                }
            foreach (Transform k in g.transform.cocuklar) Serilestir(k.gameObject);
        }

        // Runs one frame of dt seconds, as the engine's player loop does.
        public void Step(float dt)
        {
            World onceki = Current;
            Current = this;
            try
            {
                time += dt;
                deltaTime = dt;
                frameCount++;
                for (int n = Gelenler.Count; n > 0 && Gelenler.TryDequeue(out Action a); n--) Guvenli(a);
                Baslat();
                // Update is the only per-frame message here: there is no FixedUpdate or LateUpdate
                // pass, and trigger and collision messages follow Update and its yield-null
                // coroutines, whereas Unity runs physics and its messages before Update.
                foreach (MonoBehaviour mb in Betikler().ToList())
                    if (Calisir(mb)) Cagir(mb, "Update");
                KorutinleriSurdur(false);
                Physics.Temaslar(this);
                foreach (Action a in KareSonu.ToList()) Guvenli(a);
                Ag.Esitle();
                KorutinleriSurdur(true);
                foreach (Object o in silinecekler.ToList()) Sil(o);
                silinecekler.Clear();
                if (yuklenecek != null)
                {
                    string ad = yuklenecek;
                    yuklenecek = null;
                    if (sahneler.ContainsKey(ad)) LoadScene(ad);
                    else Yaz("Level '" + ad + "' couldn't be loaded because it has not been added to the build settings.");
                }
            }
            finally { Current = onceki; }
        }

        internal void SeviyeYukle(string ad) { yuklenecek = ad; }

        internal IEnumerable<MonoBehaviour> Betikler()
        {
            return Nesneler.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>());
        }

        static bool Calisir(MonoBehaviour mb) { return !mb.destroyed && mb.enabled && mb.basladi && mb.gameObject.activeInHierarchy; }

        internal void Uyandir()
        {
            foreach (MonoBehaviour mb in Betikler().Where(m => !m.uyandi).ToList())
            {
                mb.uyandi = true;
                // Only Awake is sent here, while Unity also sends OnEnable to an enabled script
                // right after its Awake.
                Cagir(mb, "Awake");
            }
        }

        void Baslat()
        {
            while (true)
            {
                Uyandir();
                var bekleyen = Betikler().Where(m => !m.basladi && m.enabled).ToList();
                if (bekleyen.Count == 0) return;
                foreach (MonoBehaviour mb in bekleyen)
                {
                    mb.basladi = true;
                    Cagir(mb, "Start");
                }
            }
        }

        // Calls a script's message by name, as Unity does, writing an exception to the log.
        static readonly Dictionary<(Type, string), MethodInfo[]> yontemler = new Dictionary<(Type, string), MethodInfo[]>();

        internal static bool Cagir(MonoBehaviour mb, string ad, params object[] args)
        {
            Type t = mb.GetType();
            if (!yontemler.TryGetValue((t, ad), out MethodInfo[] ms))
            {
                var l = new List<MethodInfo>();
                for (Type b = t; b != typeof(MonoBehaviour); b = b.BaseType)
                    l.AddRange(b.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).Where(m => m.Name == ad));
                yontemler[(t, ad)] = ms = l.ToArray();
            }
            MethodInfo yontem = ms.FirstOrDefault(m => m.GetParameters().Length == args.Length) ?? ms.FirstOrDefault(m => m.GetParameters().Length == 0);
            if (yontem == null) return false;
            object[] verilen = yontem.GetParameters().Length == 0 ? null : args;
            Guvenli(() =>
            {
                object sonuc = yontem.Invoke(mb, verilen);
                if (sonuc is IEnumerator e) mb.StartCoroutine(e);
            });
            return true;
        }

        // Sends a message to every script of the world's active objects, enabled or not.
        internal void Mesaj(string ad, params object[] args)
        {
            foreach (MonoBehaviour mb in Betikler().ToList()) if (!mb.destroyed) Cagir(mb, ad, args);
        }

        internal static void Guvenli(Action a)
        {
            try { a(); }
            catch (Exception e)
            {
                while (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
                Debug.LogException(e);
            }
        }

        internal void Yaz(string satir)
        {
            Log.Add(satir);
            Logged?.Invoke(satir);
        }

        internal void DestroyLater(Object o) { if (!silinecekler.Contains(o)) silinecekler.Add(o); }

        void Sil(Object o)
        {
            if (o.destroyed) return;
            // Removing a component or an object here sends no OnDisable or OnDestroy, unlike
            // Unity's Destroy, which sends both.
            if (o is Component c)
            {
                if (c is MonoBehaviour mb) KorutinDurdur(k => k.sahip == mb);
                c.go.components.Remove(c);
                c.destroyed = true;
                return;
            }
            GameObject g = (GameObject)o;
            if (g.transform.ustT != null) g.transform.ustT.cocuklar.Remove(g.transform);
            Isaretle(g);
            KorutinDurdur(k => k.sahip.destroyed);
        }

        void Isaretle(GameObject g)
        {
            g.destroyed = true;
            foreach (Component c in g.components) c.destroyed = true;
            Nesneler.Remove(g);
            foreach (Transform k in g.transform.cocuklar) Isaretle(k.gameObject);
        }

        // Keeps an object and its children out of every scene, as a prefab.
        public static GameObject Prefab(GameObject g)
        {
            g.world.Prefabler[g.name] = g;
            return Ayir(g);
        }

        static GameObject Ayir(GameObject g)
        {
            g.world.Nesneler.Remove(g);
            g.world = null;
            foreach (Transform k in g.transform.cocuklar.ToList()) Ayir(k.gameObject);
            return g;
        }

        internal Coroutine KorutinBaslat(MonoBehaviour sahip, IEnumerator e, string ad)
        {
            if (!sahip.gameObject.activeInHierarchy)
            {
                Debug.Log("Coroutine couldn't be started because the the game object '" + sahip.name + "' is inactive!");
                return null;
            }
            var k = new Coroutine { sahip = sahip, kok = e, ad = ad };
            k.yigin.Push(e);
            korutinler.Add(k);
            Ilerlet(k);
            return k;
        }

        internal void KorutinDurdur(Func<Coroutine, bool> secim)
        {
            foreach (Coroutine k in korutinler.Where(secim).ToList()) { k.bitti = true; korutinler.Remove(k); }
        }

        internal void KorutinleriDurdur(GameObject g)
        {
            KorutinDurdur(k => !k.sahip.gameObject.activeInHierarchy || k.sahip.gameObject == g);
        }

        void KorutinleriSurdur(bool kareSonu)
        {
            foreach (Coroutine k in korutinler.ToList())
            {
                if (k.bitti || k.baslamaKaresi == frameCount && k.bekleme == null) continue;
                object b = k.bekleme;
                bool hazir = b is WaitForEndOfFrame ? kareSonu
                    : kareSonu ? false
                    : b == null ? true
                    : b is WaitForSeconds w ? time >= w.bitis
                    : b is WWW www ? www.isDone
                    : b is Coroutine c ? c.bitti
                    : true;
                if (hazir) Ilerlet(k);
            }
        }

        void Ilerlet(Coroutine k)
        {
            k.baslamaKaresi = frameCount;
            try
            {
                while (k.yigin.Count > 0)
                {
                    IEnumerator e = k.yigin.Peek();
                    if (!e.MoveNext()) { k.yigin.Pop(); continue; }
                    object v = e.Current;
                    if (v is IEnumerator ic) { k.yigin.Push(ic); continue; }
                    if (v is WaitForSeconds w) w.bitis = time + w.sure;
                    k.bekleme = v;
                    if (v == null) k.bekleme = null;
                    return;
                }
            }
            catch (Exception ex)
            {
                while (ex is TargetInvocationException && ex.InnerException != null) ex = ex.InnerException;
                Debug.LogException(ex);
            }
            k.bitti = true;
            korutinler.Remove(k);
        }
    }

    public class YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour sahip;
        internal IEnumerator kok;
        internal string ad;
        internal readonly Stack<IEnumerator> yigin = new Stack<IEnumerator>();
        internal object bekleme;
        internal int baslamaKaresi;
        internal bool bitti;
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float sure;
        internal float bitis;
        public WaitForSeconds(float seconds) { sure = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }

    public static class Time
    {
        public static float time { get { return World.Current.time; } }
        public static float deltaTime { get { return World.Current.deltaTime; } }
    }

    public static class Debug
    {
        public static void Log(object message) { World.Current.Yaz(message == null ? "Null" : message.ToString()); }
        public static void LogException(Exception e)
        {
            // Only the first line of the stack trace is kept, while Unity's console shows the
            // whole trace.
            string yer = (e.StackTrace ?? "").Split('\n')[0].Trim();
            World.Current.Yaz(e.GetType().Name + ": " + e.Message + " " + yer);
        }
    }

    public static class Application
    {
        /// <summary>
        /// Setting this has no effect in this stub, because frames advance only when the host
        /// program calls Step, whereas Unity uses it to pace the player.
        /// </summary>
        public static int targetFrameRate;
        public static string loadedLevelName { get { return World.Current.loadedLevelName; } }
        public static void LoadLevel(string name) { World.Current.SeviyeYukle(name); }
        /// <summary>
        /// The address is only written to the world's log, where Unity opens it in the browser.
        /// </summary>
        public static void OpenURL(string url) { Debug.Log("OpenURL " + url); }
        public static void Quit()
        {
            // The program keeps running: this only sends OnApplicationQuit and sets quitRequested
            // for the host program to check, whereas a Unity player closes after the message.
            World.Current.Mesaj("OnApplicationQuit");
            World.Current.quitRequested = true;
        }
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Preferences live in memory, one set per World, and are lost when the program ends,
        /// unlike Unity, which stores PlayerPrefs on disk.
        /// </summary>
        static Dictionary<string, object> T { get { return World.Current.Tercihler; } }
        public static void SetInt(string key, int value) { T[key] = value; }
        public static int GetInt(string key) { return T.TryGetValue(key, out object v) && v is int i ? i : 0; }
        public static void SetFloat(string key, float value) { T[key] = value; }
        public static float GetFloat(string key) { return T.TryGetValue(key, out object v) && v is float f ? f : 0f; }
        public static void SetString(string key, string value) { T[key] = value; }
        public static string GetString(string key) { return T.TryGetValue(key, out object v) && v is string s ? s : ""; }
    }

    public static class QualitySettings
    {
        /// <summary>
        /// Only the index is kept: applyExpensiveChanges is ignored and no rendering settings
        /// change, unlike Unity, which applies the chosen level's settings.
        /// </summary>
        public static void SetQualityLevel(int index, bool applyExpensiveChanges) { World.Current.kaliteSeviyesi = index; }
        public static int GetQualityLevel() { return World.Current.kaliteSeviyesi; }
    }
}
