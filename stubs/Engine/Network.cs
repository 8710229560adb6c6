// Stand-in for the Unity engine's legacy networking (UnityEngine: Network, NetworkView, RPC,
// MasterServer): an in-process loopback between worlds. What one world sends, the others take
// in at the start of their next frame. Not the engine and no real network.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum RPCMode { Server, Others, OthersBuffered, All, AllBuffered }
    public enum NetworkConnectionError { NoError = 0, CreateSocketOrThreadFailure = -2, ConnectionFailed = 15 }
    public enum MasterServerEvent { RegistrationFailedGameName, RegistrationFailedGameType, RegistrationFailedNoServer, RegistrationSucceeded, HostListReceived }

    public struct NetworkPlayer
    {
        internal int no;
        internal NetworkPlayer(int no) { this.no = no; }
        public static bool operator ==(NetworkPlayer a, NetworkPlayer b) { return a.no == b.no; }
        public static bool operator !=(NetworkPlayer a, NetworkPlayer b) { return a.no != b.no; }
        public override bool Equals(object o) { return o is NetworkPlayer p && p.no == no; }
        public override int GetHashCode() { return no; }
    }

    public struct NetworkViewID
    {
        internal int no;
        internal NetworkPlayer sahip;
        public NetworkPlayer owner { get { return sahip; } }
        public bool isMine { get { return sahip == World.Current.Ag.ben; } }
        public static bool operator ==(NetworkViewID a, NetworkViewID b) { return a.no == b.no; }
        public static bool operator !=(NetworkViewID a, NetworkViewID b) { return a.no != b.no; }
        public override bool Equals(object o) { return o is NetworkViewID v && v.no == no; }
        public override int GetHashCode() { return no; }
    }

    public struct NetworkMessageInfo
    {
        public NetworkPlayer sender;
    }

    public class BitStream
    {
        internal readonly List<object> degerler = new List<object>();
        int sira;
        public bool isWriting { get; internal set; }
        public void Serialize(ref int value)
        {
            if (isWriting) degerler.Add(value);
            else value = (int)degerler[sira++];
        }
    }

    public class HostData
    {
        public string gameType, gameName, comment;
        public int port;
    }

    public class NetworkView : Behaviour
    {
        static int sonNo = 1000;
        public Component observed;
        public NetworkViewID viewID;

        public bool isMine { get { return viewID.isMine; } }
        public NetworkPlayer owner { get { return viewID.owner; } }

        // Scene views are numbered in creation order from 1 each time a scene is built.
        internal override void Eklendi()
        {
            if (go.world != null) viewID = new NetworkViewID { no = ++go.world.sahneGorunumNo };
        }

        internal static NetworkViewID Ayir(NetworkPlayer sahip) { return new NetworkViewID { no = ++sonNo, sahip = sahip }; }

        public void RPC(string name, RPCMode mode, params object[] args)
        {
            NetworkViewID id = viewID;
            if (mode == RPCMode.All || mode == RPCMode.AllBuffered) Ag.RpcCagir(gameObject, name, args);
            Action<World> oynat = w => { NetworkView v = Ag.Bul(w, id); if (v != null) Ag.RpcCagir(v.gameObject, name, args); };
            // The mode only decides whether the call also runs locally and whether it is buffered:
            // Server reaches every other world, as Others does, where Unity sends it to the server
            // alone.
            World.Current.Ag.Gonder(oynat, mode == RPCMode.AllBuffered || mode == RPCMode.OthersBuffered, id, false);
        }
    }

    internal class Oturum
    {
        internal static readonly Dictionary<int, Oturum> Portlar = new Dictionary<int, Oturum>();
        internal World sunucu;
        internal int port, sonraki = 1;
        internal readonly List<(World w, NetworkPlayer p)> uyeler = new List<(World, NetworkPlayer)>();
        internal readonly List<(NetworkPlayer gonderen, NetworkViewID id, bool ornek, Action<World> oynat)> tampon = new List<(NetworkPlayer, NetworkViewID, bool, Action<World>)>();
    }

    // One world's network peer.
    internal class Ag
    {
        readonly World w;
        internal Oturum oturum;
        internal bool sunucu, istemci, gonderme = true;
        internal NetworkPlayer ben;

        internal Ag(World w) { this.w = w; }

        internal void Gonder(Action<World> oynat, bool tamponlu, NetworkViewID id, bool ornek)
        {
            if (oturum == null || !gonderme) return;
            foreach (var u in oturum.uyeler.Where(u => u.w != w)) { World hedef = u.w; hedef.Gelenler.Enqueue(() => oynat(hedef)); }
            if (tamponlu) oturum.tampon.Add((ben, id, ornek, oynat));
        }

        internal static NetworkView Bul(World w, NetworkViewID id)
        {
            return w.Nesneler.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<NetworkView>()).FirstOrDefault(v => v.viewID == id);
        }

        // The method is found by name among the scripts of the view's GameObject.
        internal static void RpcCagir(GameObject g, string name, object[] args)
        {
            bool bulundu = false;
            foreach (MonoBehaviour mb in g.components.OfType<MonoBehaviour>().ToList()) bulundu |= World.Cagir(mb, name, args);
            if (!bulundu) Debug.Log("RPC call failed because the function '" + name + "' does not exist in any script attached to'" + g.name + "'");
        }

        // Each frame a view's owner sends its observed component's state to the other worlds.
        internal void Esitle()
        {
            // This sends every frame here, where Unity sends at Network.sendRate, 15 times a
            // second by default.
            if (oturum == null || !gonderme || !(sunucu || istemci)) return;
            foreach (NetworkView v in w.Nesneler.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<NetworkView>()).ToList())
            {
                if (v.observed == null || !v.isMine) continue;
                NetworkViewID id = v.viewID;
                var info = new NetworkMessageInfo { sender = ben };
                if (v.observed is Transform t)
                {
                    Vector3 p = t.position;
                    Quaternion r = t.rotation;
                    Gonder(d => { NetworkView o = Bul(d, id); if (o != null) { o.transform.position = p; o.transform.rotation = r; } }, false, id, false);
                }
                else if (v.observed is MonoBehaviour mb)
                {
                    var yazilan = new BitStream { isWriting = true };
                    World.Cagir(mb, "OnSerializeNetworkView", yazilan, info);
                    Gonder(d =>
                    {
                        NetworkView o = Bul(d, id);
                        if (o != null && o.observed is MonoBehaviour ob)
                        {
                            var okunan = new BitStream();
                            okunan.degerler.AddRange(yazilan.degerler);
                            World.Cagir(ob, "OnSerializeNetworkView", okunan, info);
                        }
                    }, false, id, false);
                }
            }
        }

        internal void Ayril()
        {
            oturum = null;
            sunucu = istemci = false;
            ben = default;
        }
    }

    public static class Network
    {
        static Ag A { get { return World.Current.Ag; } }

        public static bool isServer { get { return A.sunucu; } }
        public static bool isClient { get { return A.istemci; } }

        public static NetworkPlayer[] connections
        {
            get
            {
                // On a client this lists the host and every other client, where Unity gives a
                // client only the server.
                if (A.oturum == null) return new NetworkPlayer[0];
                return A.oturum.uyeler.Where(u => u.w != World.Current).Select(u => u.p).ToArray();
            }
        }

        public static NetworkConnectionError InitializeServer(int connections, int listenPort, bool useNat)
        {
            // The connections and useNat arguments are ignored, so no player limit is kept.
            if (Oturum.Portlar.ContainsKey(listenPort)) return NetworkConnectionError.CreateSocketOrThreadFailure;
            var o = new Oturum { sunucu = World.Current, port = listenPort };
            o.uyeler.Add((World.Current, new NetworkPlayer(0)));
            Oturum.Portlar[listenPort] = o;
            A.oturum = o;
            A.sunucu = true;
            A.ben = new NetworkPlayer(0);
            return NetworkConnectionError.NoError;
        }

        // Joins the host on that port: in each side's next frame the host gets OnPlayerConnected
        // and the player gets the host's buffered instantiations and RPCs, then OnConnectedToServer.
        public static NetworkConnectionError Connect(HostData host)
        {
            World w = World.Current;
            // The host is found by port alone, and no player limit is checked.
            if (!Oturum.Portlar.TryGetValue(host.port, out Oturum o))
            {
                w.Gelenler.Enqueue(() => w.Mesaj("OnFailedToConnect", NetworkConnectionError.ConnectionFailed));
                return NetworkConnectionError.NoError;
            }
            var p = new NetworkPlayer(o.sonraki++);
            var tampon = o.tampon.ToList();
            w.Ag.oturum = o;
            w.Ag.ben = p;
            o.uyeler.Add((w, p));
            w.Gelenler.Enqueue(() =>
            {
                w.Ag.istemci = true;
                foreach (var t in tampon) World.Guvenli(() => t.oynat(w));
                w.Mesaj("OnConnectedToServer");
            });
            o.sunucu.Gelenler.Enqueue(() => o.sunucu.Mesaj("OnPlayerConnected", p));
            return NetworkConnectionError.NoError;
        }

        /// <summary>
        /// The world that calls this gets no OnDisconnectedFromServer here, where Unity sends it
        /// both to a disconnecting client and to a server that shuts down.
        /// </summary>
        public static void Disconnect()
        {
            World w = World.Current;
            Oturum o = w.Ag.oturum;
            if (o == null) return;
            if (w.Ag.sunucu)
            {
                foreach (var u in o.uyeler.Where(u => u.w != w).ToList())
                {
                    World d = u.w;
                    d.Ag.Ayril();
                    d.Gelenler.Enqueue(() => d.Mesaj("OnDisconnectedFromServer"));
                }
                Oturum.Portlar.Remove(o.port);
                MasterServer.liste.RemoveAll(h => h.port == o.port);
            }
            else
            {
                NetworkPlayer p = w.Ag.ben;
                o.uyeler.RemoveAll(u => u.w == w);
                o.sunucu.Gelenler.Enqueue(() => o.sunucu.Mesaj("OnPlayerDisconnected", p));
            }
            w.Ag.Ayril();
        }

        public static Object Instantiate(Object prefab, Vector3 position, Quaternion rotation, int group)
        {
            // The group is ignored, so the instantiation is buffered and sent like any other.
            GameObject kopya = (GameObject)Object.Instantiate(prefab, position, rotation);
            NetworkViewID[] idler = Gorunumler(kopya).Select(v => v.viewID = NetworkView.Ayir(A.ben)).ToArray();
            string ad = ((GameObject)prefab).name;
            Action<World> oynat = w =>
            {
                GameObject k = (GameObject)Object.Instantiate(w.Prefabler[ad], position, rotation);
                var vs = Gorunumler(k);
                for (int i = 0; i < vs.Count; i++) vs[i].viewID = idler[i];
            };
            if (idler.Length > 0) A.Gonder(oynat, true, idler[0], true);
            return kopya;
        }

        static List<NetworkView> Gorunumler(GameObject g)
        {
            var l = g.components.OfType<NetworkView>().ToList();
            foreach (Transform t in g.transform.cocuklar) l.AddRange(Gorunumler(t.gameObject));
            return l;
        }

        public static void Destroy(GameObject gameObject)
        {
            NetworkView v = gameObject.GetComponent<NetworkView>();
            if (v == null) Object.Destroy(gameObject);
            else Destroy(v.viewID);
        }

        // Removes the object in every world, and its buffered instantiation and RPCs.
        public static void Destroy(NetworkViewID viewID)
        {
            Action<World> sil = w => { NetworkView v = Ag.Bul(w, viewID); if (v != null) Object.Destroy(v.gameObject); };
            sil(World.Current);
            A.Gonder(sil, false, viewID, false);
            if (A.oturum != null) A.oturum.tampon.RemoveAll(t => t.id == viewID);
        }

        public static void RemoveRPCs(NetworkPlayer player)
        {
            if (A.oturum != null) A.oturum.tampon.RemoveAll(t => !t.ornek && t.gonderen == player);
        }

        public static void DestroyPlayerObjects(NetworkPlayer player)
        {
            foreach (NetworkView v in World.Current.Nesneler.SelectMany(g => g.components.OfType<NetworkView>()).Where(v => v.owner == player && v.viewID.no > 1000).ToList())
                Destroy(v.viewID);
        }

        /// <summary>
        /// The group is ignored: this turns all of this world's sending on or off, where Unity does
        /// it per group.
        /// </summary>
        public static void SetSendingEnabled(int group, bool enabled) { A.gonderme = enabled; }
    }

    public static class MasterServer
    {
        internal static readonly List<HostData> liste = new List<HostData>();

        public static void RegisterHost(string gameTypeName, string gameName, string comment)
        {
            World w = World.Current;
            if (!w.Ag.sunucu) return;
            liste.RemoveAll(h => h.port == w.Ag.oturum.port);
            liste.Add(new HostData { gameType = gameTypeName, gameName = gameName, comment = comment, port = w.Ag.oturum.port });
            w.Gelenler.Enqueue(() => w.Mesaj("OnMasterServerEvent", MasterServerEvent.RegistrationSucceeded));
        }

        /// <summary>
        /// No HostListReceived event follows here; PollHostList reads the shared list at once,
        /// where Unity sends OnMasterServerEvent with HostListReceived when the list arrives.
        /// </summary>
        public static void RequestHostList(string gameTypeName) { World.Current.istenenOyun = gameTypeName; }

        public static HostData[] PollHostList()
        {
            return liste.Where(h => h.gameType == World.Current.istenenOyun).ToArray();
        }
    }
}
