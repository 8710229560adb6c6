// Stand-in for the Unity engine's physics (UnityEngine), kept plain: a Collider is a box at its
// transform; Raycast finds the nearest one along a ray, and overlaps send the trigger and
// collision messages. Not the engine.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
        public Vector3 size = Vector3.one;
        public Vector3 center;

        internal bool Calisir { get { return !destroyed && enabled && go.activeInHierarchy && go.world == World.Current; } }
        internal Vector3 Min { get { return transform.position + center - size / 2; } }
        internal Vector3 Max { get { return transform.position + center + size / 2; } }
    }

    public class Collision
    {
        public Collider collider;
        public GameObject gameObject { get { return collider.gameObject; } }
    }

    public struct RaycastHit
    {
        public Collider collider;
        public float distance;
        public Vector3 point;
        public Transform transform { get { return collider.transform; } }
    }

    public static class Physics
    {
        // The nearest enabled collider of an active object along the ray; a box that holds the
        // ray's origin is not hit, as in Unity, and triggers are not hit, as with Unity's
        // "Raycasts Hit Triggers" off.
        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            hitInfo = default;
            float enYakin = float.MaxValue;
            foreach (Collider c in Hepsi(World.Current).Where(c => !c.isTrigger))
            {
                if (!Kesisir(ray, c.Min, c.Max, out float t) || t >= enYakin) continue;
                enYakin = t;
                hitInfo = new RaycastHit { collider = c, distance = t, point = ray.origin + ray.direction * t };
            }
            return hitInfo.collider != null;
        }

        static IEnumerable<Collider> Hepsi(World w)
        {
            return w.Nesneler.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Collider>()).Where(c => c.enabled);
        }

        static bool Kesisir(Ray r, Vector3 min, Vector3 max, out float t)
        {
            float giris = float.MinValue, cikis = float.MaxValue;
            float[] o = { r.origin.x, r.origin.y, r.origin.z }, d = { r.direction.x, r.direction.y, r.direction.z };
            float[] a = { min.x, min.y, min.z }, b = { max.x, max.y, max.z };
            t = 0;
            for (int i = 0; i < 3; i++)
            {
                if (Math.Abs(d[i]) < 1e-8f)
                {
                    if (o[i] < a[i] || o[i] > b[i]) return false;
                    continue;
                }
                float t1 = (a[i] - o[i]) / d[i], t2 = (b[i] - o[i]) / d[i];
                giris = Math.Max(giris, Math.Min(t1, t2));
                cikis = Math.Min(cikis, Math.Max(t1, t2));
            }
            t = giris;
            return giris <= cikis && giris > 0;
        }

        static bool Ortusur(Collider a, Collider b)
        {
            Vector3 a0 = a.Min, a1 = a.Max, b0 = b.Min, b1 = b.Max;
            return a0.x <= b1.x && b0.x <= a1.x && a0.y <= b1.y && b0.y <= a1.y && a0.z <= b1.z && b0.z <= a1.z;
        }

        // The body a collider belongs to, as a rigidbody on a prefab's root: the nearest
        // instantiated object above it, whatever its parent; for a scene object, its top object.
        static Transform Govde(Transform t) { while (!t.gameObject.kopyaKoku && t.parent != null) t = t.parent; return t; }

        // After Update: a pair that starts overlapping sends OnTriggerEnter (or OnCollisionEnter for
        // two solid colliders) to both sides; one that stops, the Exit. A collider that is turned
        // off or removed ends its pairs without a message, as in Unity.
        internal static void Temaslar(World w)
        {
            var hepsi = Hepsi(w).ToList();
            var simdi = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < hepsi.Count; i++)
                for (int j = i + 1; j < hepsi.Count; j++)
                    if (Govde(hepsi[i].transform) != Govde(hepsi[j].transform) && Ortusur(hepsi[i], hepsi[j]))
                        simdi.Add((hepsi[i], hepsi[j]));
            foreach (var cift in simdi.Where(c => !w.temaslar.Contains(c)).ToList()) Gonder(cift, "Enter");
            foreach (var cift in w.temaslar.Where(c => !simdi.Contains(c)).ToList())
                if (cift.Item1.Calisir && cift.Item2.Calisir) Gonder(cift, "Exit");
            w.temaslar.Clear();
            w.temaslar.UnionWith(simdi);
        }

        static void Gonder((Collider a, Collider b) cift, string olay)
        {
            bool tetik = cift.a.isTrigger || cift.b.isTrigger;
            Ilet(cift.a, cift.b, tetik, olay);
            Ilet(cift.b, cift.a, tetik, olay);
        }

        // The message reaches the collider's own object and its body.
        static void Ilet(Collider kendi, Collider diger, bool tetik, string olay)
        {
            object arg = tetik ? (object)diger : new Collision { collider = diger };
            string ad = (tetik ? "OnTrigger" : "OnCollision") + olay;
            var hedefler = new List<GameObject> { kendi.gameObject };
            GameObject govde = Govde(kendi.transform).gameObject;
            if (govde != kendi.gameObject) hedefler.Add(govde);
            foreach (GameObject g in hedefler)
                foreach (MonoBehaviour mb in g.components.OfType<MonoBehaviour>().ToList())
                    World.Cagir(mb, ad, arg);
        }
    }
}
