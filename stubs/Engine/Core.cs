// Stand-in for the Unity engine's object model (UnityEngine): Object, GameObject, Component,
// Behaviour, MonoBehaviour and Transform with Unity's semantics where the game's scripts depend
// on them (a destroyed object equals null, Destroy at the end of the frame, active hierarchy,
// Instantiate that clones a hierarchy). Nothing is drawn. Not the engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Method)]
    public class RPC : Attribute { }

    public class Object
    {
        [NonSerialized] internal bool destroyed;
        [NonSerialized] string ad;

        public virtual string name { get { return ad; } set { ad = value; } }

        public static bool operator ==(Object a, Object b)
        {
            bool an = a is null || a.destroyed, bn = b is null || b.destroyed;
            if (an || bn) return an && bn;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return o != null; }
        public override bool Equals(object o) { return o is Object b ? this == b : (o == null && this == null); }
        public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }

        public static void Destroy(Object o) { if (o != null) World.Current.DestroyLater(o); }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            GameObject kaynak = (GameObject)Kok(original);
            // The copy keeps the original's name, unlike Unity, which adds "(Clone)" to the name
            // of the copy's root.
            GameObject kopya = Klon.Kopyala(kaynak, World.Current);
            kopya.kopyaKoku = true;
            kopya.transform.position = position;
            kopya.transform.rotation = rotation;
            World.Current.Uyandir();
            if (original is Component c) return kopya.GetComponent(c.GetType());
            return kopya;
        }

        static Object Kok(Object o) { return o is Component c ? c.gameObject : o; }

        public static T[] FindObjectsOfType<T>() where T : Component
        {
            return World.Current.Nesneler.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).ToArray();
        }

        public override string ToString() { return name; }
    }

    public sealed class GameObject : Object
    {
        [NonSerialized] internal World world;
        [NonSerialized] internal List<Component> components = new List<Component>();
        [NonSerialized] internal bool kendiAktif = true;
        [NonSerialized] internal bool kopyaKoku;
        /// <summary>
        /// Any string can be set here, unlike Unity, which throws when the tag is not defined in
        /// the project.
        /// </summary>
        public string tag = "Untagged";

        public GameObject() : this("New Game Object") { }
        public GameObject(string name)
        {
            this.name = name;
            Ekle(new Transform());
            world = World.Current;
            world.Nesneler.Add(this);
        }

        public GameObject gameObject { get { return this; } }
        public Transform transform { get { return (Transform)components[0]; } }
        public bool activeSelf { get { return kendiAktif; } }
        public bool activeInHierarchy
        {
            get { return kendiAktif && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }
        public bool active { get { return activeInHierarchy; } set { SetActive(value); } }

        public void SetActive(bool value)
        {
            if (kendiAktif == value) return;
            kendiAktif = value;
            if (world == null) return;
            if (value) world.Uyandir();
            else world.KorutinleriDurdur(this);
        }

        public NetworkView networkView { get { return GetComponent<NetworkView>(); } }
        public Renderer renderer { get { return GetComponent<Renderer>(); } }

        public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }
        public Component GetComponent(Type t) { return components.FirstOrDefault(c => t.IsInstanceOfType(c)); }

        public T GetComponentInChildren<T>() where T : Component
        {
            if (!activeInHierarchy) return null;
            T c = GetComponent<T>();
            if (c != null) return c;
            foreach (Transform t in transform.cocuklar)
            {
                c = t.gameObject.GetComponentInChildren<T>();
                if (c != null) return c;
            }
            return null;
        }

        public T AddComponent<T>() where T : Component, new() { return (T)AddComponent(typeof(T)); }
        public Component AddComponent(Type t) { return Ekle((Component)Activator.CreateInstance(t)); }

        internal Component Ekle(Component c)
        {
            c.go = this;
            if (c is Transform yeni && components.Count > 0)
            {
                // A RectTransform takes the place of the plain Transform, keeping the hierarchy.
                Transform eski = transform;
                yeni.ustT = eski.ustT;
                yeni.cocuklar = eski.cocuklar;
                foreach (Transform k in yeni.cocuklar) k.ustT = yeni;
                if (eski.ustT != null) eski.ustT.cocuklar[eski.ustT.cocuklar.IndexOf(eski)] = yeni;
                yeni.localPosition = eski.localPosition;
                yeni.localRotation = eski.localRotation;
                yeni.localScale = eski.localScale;
                components[0] = yeni;
            }
            else components.Add(c);
            c.Eklendi();
            return c;
        }

        /// <summary>
        /// Only the whole name is matched, so a path such as a/b finds an object only if it is
        /// named exactly that; Unity's Find follows such a path through the hierarchy.
        /// </summary>
        public static GameObject Find(string name)
        {
            return World.Current.Nesneler.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
        }

        /// <summary>
        /// A tag that is not defined gives an empty array here, unlike Unity, which throws.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return World.Current.Nesneler.Where(g => g.tag == tag && g.activeInHierarchy).ToArray();
        }
    }

    public class Component : Object
    {
        [NonSerialized] internal GameObject go;
        public GameObject gameObject { get { return go; } }
        public Transform transform { get { return go.transform; } }
        public override string name { get { return go.name; } set { go.name = value; } }
        public string tag { get { return go.tag; } set { go.tag = value; } }
        // Unity 4's Component.active sets its GameObject's.
        public bool active { get { return go.active; } set { go.SetActive(value); } }
        public NetworkView networkView { get { return GetComponent<NetworkView>(); } }
        public Renderer renderer { get { return GetComponent<Renderer>(); } }
        public T GetComponent<T>() where T : Component { return go.GetComponent<T>(); }
        public Component GetComponent(Type t) { return go.GetComponent(t); }
        public T GetComponentInChildren<T>() where T : Component { return go.GetComponentInChildren<T>(); }
        internal virtual void Eklendi() { }
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// A plain field in this stub: changing it calls no OnEnable or OnDisable, as Unity does.
        /// </summary>
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        [NonSerialized] internal bool uyandi, basladi;

        public static void print(object message) { Debug.Log(message); }

        public Coroutine StartCoroutine(IEnumerator routine) { return World.Current.KorutinBaslat(this, routine, null); }

        /// <summary>
        /// A name with no such method throws a NullReferenceException here, where Unity logs an
        /// error and starts nothing.
        /// </summary>
        public Coroutine StartCoroutine(string methodName)
        {
            MethodInfo m = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            return World.Current.KorutinBaslat(this, (IEnumerator)m.Invoke(this, null), methodName);
        }

        public void StopCoroutine(string methodName) { World.Current.KorutinDurdur(k => k.sahip == this && k.ad == methodName); }
        public void StopCoroutine(IEnumerator routine) { World.Current.KorutinDurdur(k => k.sahip == this && k.kok == routine); }
    }

    public class Transform : Component
    {
        [NonSerialized] internal Transform ustT;
        [NonSerialized] internal List<Transform> cocuklar = new List<Transform>();
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;

        public Vector3 position
        {
            get { return ustT == null ? localPosition : ustT.position + ustT.rotation * localPosition; }
            set { localPosition = ustT == null ? value : Quaternion.Inverse(ustT.rotation) * (value - ustT.position); }
        }

        public Quaternion rotation
        {
            get { return ustT == null ? localRotation : ustT.rotation * localRotation; }
            set { localRotation = ustT == null ? value : Quaternion.Inverse(ustT.rotation) * value; }
        }

        public Vector3 forward { get { return rotation * Vector3.forward; } }
        public Transform root { get { return ustT == null ? this : ustT.root; } }

        public Transform parent
        {
            get { return ustT; }
            set
            {
                // World position and rotation are kept across the change but the scale is not,
                // unlike Unity, which also keeps the world scale as far as it can.
                Vector3 p = position;
                Quaternion r = rotation;
                if (ustT != null) ustT.cocuklar.Remove(this);
                ustT = value;
                if (value != null) value.cocuklar.Add(this);
                position = p;
                rotation = r;
            }
        }

        public int childCount { get { return cocuklar.Count; } }

        // Finds a child by name or by an a/b/c path, inactive children included.
        public Transform FindChild(string path)
        {
            Transform t = this;
            foreach (string parca in path.Split('/'))
            {
                t = t.cocuklar.FirstOrDefault(c => c.gameObject.name == parca);
                if (t == null) return null;
            }
            return t;
        }

        public void LookAt(Transform target) { LookAt(target.position); }
        public void LookAt(Vector3 worldPosition) { rotation = Quaternion.LookRotation(worldPosition - position); }
        public void Translate(Vector3 translation) { position = position + rotation * translation; }
        public void Rotate(float xAngle, float yAngle, float zAngle) { localRotation = localRotation * Quaternion.Euler(xAngle, yAngle, zAngle); }
    }

    // Copies a hierarchy with its components, copying arrays and lists and pointing references
    // inside the hierarchy at the copy's own objects.
    internal static class Klon
    {
        internal static GameObject Kopyala(GameObject kaynak, World hedef)
        {
            var esler = new Dictionary<Object, Object>();
            GameObject kopya = Olustur(kaynak, null, esler);
            foreach (var es in esler)
                if (es.Key is Component kc) AlanlariKopyala(kc, (Component)es.Value, esler);
            return kopya;
        }

        static GameObject Olustur(GameObject kaynak, Transform ust, Dictionary<Object, Object> esler)
        {
            var g = new GameObject(kaynak.name) { tag = kaynak.tag, kendiAktif = kaynak.kendiAktif };
            esler[kaynak] = g;
            if (kaynak.transform is RectTransform) g.Ekle(new RectTransform());
            esler[kaynak.transform] = g.transform;
            foreach (Component c in kaynak.components.Skip(1))
                esler[c] = g.Ekle((Component)Activator.CreateInstance(c.GetType()));
            if (ust != null) { g.transform.ustT = ust; ust.cocuklar.Add(g.transform); }
            foreach (Transform k in kaynak.transform.cocuklar) Olustur(k.gameObject, g.transform, esler);
            return g;
        }

        static void AlanlariKopyala(Component kaynak, Component hedef, Dictionary<Object, Object> esler)
        {
            for (Type t = kaynak.GetType(); t != typeof(Object); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (!f.IsNotSerialized) f.SetValue(hedef, Esle(f.GetValue(kaynak), esler));
        }

        static object Esle(object v, Dictionary<Object, Object> esler)
        {
            if (v is Object o) return esler.TryGetValue(o, out Object k) ? k : v;
            if (v is Array a)
            {
                Array yeni = (Array)a.Clone();
                for (int i = 0; i < yeni.Length; i++) yeni.SetValue(Esle(a.GetValue(i), esler), i);
                return yeni;
            }
            if (v is IList l && v.GetType().IsGenericType)
            {
                var yeni = (IList)Activator.CreateInstance(v.GetType());
                foreach (object e in l) yeni.Add(Esle(e, esler));
                return yeni;
            }
            return v;
        }
    }
}
