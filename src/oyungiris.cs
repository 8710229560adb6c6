/*
 * Hosts a server when the server flag is set, or otherwise looks up hosts under the same game type
 * on the master server and joins the first one. The host list is polled for a fixed window, and
 * the main menu is swapped for the maintenance menu when no host is found. A client that connects,
 * or a server whose registration succeeds, sets the "benimdog" pref and calls
 * networkislemci.canlan. Failed attempts re-enter baglan, which waits while the "yolladim" pref is
 * nonzero.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;

public class oyungiris : MonoBehaviour {

    public bool server;
    public GameObject hatamenuac;
    public GameObject beklemeekrani;
    public GameObject b1, b2, b3, b4, b5, b6;
    public GameObject baglitext;
    public GameObject anamenu, bakimmenu;
    private HostData[] hostData;

    private ObscuredString registeredGameName = "Cannongames";
    private ObscuredString registeredGameName2 = "Cannongamess";

    private ObscuredFloat refreshRequesstLength = 3.0f;
    private ObscuredInt port = 25002;

    public GameObject[] loot, zomloot;

    public bool kontrol = true;
    private ObscuredInt lastLevelPrefix = 0;

    ObscuredString baglanilan;
    bool isRefreshing;

    ObscuredInt i, s, d;
    ObscuredInt kullanicisayisi;
    bool sayimbasladi;
    public bool yuru;
    private bool kontrolet;
    private NetworkView nt;

    void Start()
    {
        loot = GameObject.FindGameObjectsWithTag("loot");
        zomloot = GameObject.FindGameObjectsWithTag("zombispawn");
        ObscuredPrefs.SetInt("secilen", 1);
        // Drops any existing connection first, so hosting or joining starts from a disconnected
        // state.
        Network.Disconnect();
        nt = GetComponent<NetworkView>();
        if (server)
        {
            StartServer();
        }
    }

    void OnPlayerDisconnected(NetworkPlayer player)
    {
        // Network.connections holds the currently connected peers, so connect and disconnect both
        // refresh the same count.
        baglitext.GetComponent<Text>().text = "Bağlı kullanıcı sayısı : " + Network.connections.Length;
    }

    void OnPlayerConnected(NetworkPlayer player)
    {
        baglitext.GetComponent<Text>().text = "Bağlı kullanıcı sayısı : " + Network.connections.Length;
    }

    void Update()
    {
        // baglan sets yuru while "yolladim" is nonzero. Clearing it before retrying makes baglan
        // run once each time the pref returns to zero.
        if (yuru)
        {
            if (ObscuredPrefs.GetInt("yolladim") == 0)
            {
                yuru = false;
                baglan();
            }
        }

        // kontrol starts true, so this only runs after something sets it false. Once any
        // connection exists, the component disables itself and stops its Update.
        if (kontrol == false)
        {
            if (Network.isServer || Network.isClient)
            {
                kontrol = true;
                GetComponent<oyungiris>().enabled = false;
            }
        }
    }

    /// <summary>
    /// Failure restarts the lookup through baglan, with no retry limit.
    /// </summary>
    void OnFailedToConnect(NetworkConnectionError error)
    {
        baglan();
    }

    void OnFailedToConnectToMasterServer(NetworkConnectionError info)
    {
        baglan();
    }

    public void baglan()
    {
        if (ObscuredPrefs.GetInt("yolladim") == 0)
        {
            StartCoroutine("RefreshHostList");
        }
        else
        {
            yuru = true;
        }
    }

    public void StartServer()
    {
        Network.Disconnect();
        Debug.Log("Server kuruluyor");
        // Accepts up to 32 connections on port 25009, without NAT punchthrough.
        Network.InitializeServer(32, 25009, false);
        string sunucuadi = "Cannon Game";
        // Registers under the same game type name that RefreshHostList requests.
        MasterServer.RegisterHost(registeredGameName, sunucuadi, "Runs");
        d = 0;
    }

    IEnumerator RefreshHostList()
    {
        b1.GetComponent<Button>().interactable = false;
        b2.GetComponent<Button>().interactable = false;
        b3.GetComponent<Button>().interactable = false;
        b4.GetComponent<Button>().interactable = false;
        b5.GetComponent<Button>().interactable = false;
        b6.GetComponent<Button>().interactable = false;
        MasterServer.RequestHostList(registeredGameName);
        // Polls every frame until the window ends and keeps only the last result. For example,
        // starting at Time.time 10 with a length of 3 polls until 13.
        float timeEnd = Time.time + refreshRequesstLength;
        while (Time.time < timeEnd)
        {
            hostData = MasterServer.PollHostList();
            yield return new WaitForEndOfFrame();
        }
        if (server)
        {
            StartServer();
        }
        else if (hostData.Length > 0)
        {
            // Only the first listed host is tried.
            Network.Connect(hostData[0]);
        }

        else if (hostData.Length <= 0)
        {
            anamenu.active = false;
            bakimmenu.active = true;
        }
    }

    void OnConnectedToServer()
    {
        ObscuredPrefs.SetInt("benimdog", 1);
        GetComponent<networkislemci>().canlan();
    }

    void OnMasterServerEvent(MasterServerEvent masterServerEvent)
    {
        // Only a running server whose registration succeeded proceeds, mirroring
        // OnConnectedToServer on clients.
        if (masterServerEvent == MasterServerEvent.RegistrationSucceeded && server == true && Network.isServer == true)
        {
            ObscuredPrefs.SetInt("benimdog", 1);
            GetComponent<networkislemci>().canlan();
        }
    }

    [RPC]
    void sahnegec(string s)
    {
        // Ignores its argument and stops sending on group 0 for this peer.
        Network.SetSendingEnabled(0, false);
    }
}
