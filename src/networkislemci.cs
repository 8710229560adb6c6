/*
 * Sets up a player's entry into a networked session. canlan checks whether this machine is a
 * server, meaning Data's oyungiris is marked as server and Network reports server. In that case it
 * enables the update and online-check components and, only once, starts every loot and zombie
 * spawner found by tag. Otherwise it spawns this player's chosen character at a random spawn point
 * and enables its control components. When a player disconnects, that player's buffered RPCs and
 * network objects are removed.
 */
using UnityEngine;

using CodeStage.AntiCheat.ObscuredTypes;

public class networkislemci : MonoBehaviour
{
    public GameObject cameram;
    public GameObject oyun;
    public GameObject harita;

    public GameObject[] karakter;

    public GameObject[] spawnnoktalari;

    public GameObject[] loot;
    public GameObject[] zomloot;

    /// <summary>
    /// Makes sure the spawners are started only on the first server canlan call.
    /// </summary>
    bool ilk;
    // Use this for initialization
    void Start()
    {
        // Caps rendering at 30 frames per second.
        Application.targetFrameRate = 30;
    }

    public void canlan()
    {
        if (GameObject.Find("Data").GetComponent<oyungiris>().server && Network.isServer) //serverimsa
        {
                GameObject.Find("Data").GetComponent<guncelleme>().enabled = true;

                GameObject.Find("Data").GetComponent<onlinekontrol>().enabled = true;

                if (!ilk)
                {
                    ilk = true;
                    // FindGameObjectsWithTag returns only active objects, so spawners that are
                    // inactive at this moment are not included.
                    loot = GameObject.FindGameObjectsWithTag("loot");
                    zomloot = GameObject.FindGameObjectsWithTag("zombispawn");

                    for (int i = 0; i < loot.Length; i++)
                    {
                        loot[i].active = true;

                        loot[i].GetComponent<Lootspawn>().ilkdog();
                    }

                    for (int i = 0; i < zomloot.Length; i++)
                    {
                        zomloot[i].active = true;
                        zomloot[i].GetComponent<Zombiespawn>().ilkdog();
                    }
                }
        }
        else //clientsa
        {
            ObscuredPrefs.SetInt("benimdog", 0);

            spawnnoktalari = GameObject.FindGameObjectsWithTag("spawn");

            // Position and rotation come from one random spawn point. The character index comes
            // from the saved selection.
            GameObject nokta = spawnnoktalari[Random.Range(0, spawnnoktalari.Length)];
            // The character index must lie within karakter, and the object is created in network
            // group 0.
            GameObject gg = Network.Instantiate(karakter[ObscuredPrefs.GetInt("secilenkarakter")], nokta.transform.position, nokta.transform.rotation, 0) as GameObject;
            
            gg.GetComponent<FPSPlayerControl>().enabled = true;
            gg.GetComponent<Craft>().enabled = true;

            gg.GetComponent<Craft>().harita = harita;
            gg.GetComponent<baglanti>().enabled = true;
            gg.GetComponent<baglanti>().kendim = gg;
       
            GetComponent<oyungiris>().kontrol = false;

            GameObject.Find("Inventory").GetComponent<inventoryresimislemci>().enabled = true;
            // This object's listener is turned off once the spawned character exists.
            GetComponent<AudioListener>().enabled = false;
        }
    }

    void OnPlayerDisconnected(NetworkPlayer player)
    {
        // Clears the departed player's buffered RPCs and destroys their network objects, so those
        // RPCs are not replayed to players who join later.
        Network.RemoveRPCs(player);
        Network.DestroyPlayerObjects(player);
    }
}
