/*
 * Drives the local player's weapon use and movement side effects, and mirrors the animations,
 * sounds and weapon models to every peer through NetworkView RPCs. When a flag in ObscuredPrefs is
 * set, Update caches the held item's stats from the inventory and Craft components. When degisti
 * is set, it broadcasts which weapon model to show. atesbasla picks a fire delay and starts
 * AtesEt, a coroutine that restarts itself after each shot until atesdur clears atesetmeyebasla.
 * atesdur then writes the ammo count back to Craft and triggers a delayed inventory and server
 * refresh. MoveStart and MoveStop run the footstep sound loop and a periodic distance check.
 */
using System.Collections;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using UnityEngine.UI;

public class FPSPlayerControl : MonoBehaviour
{
	public GameObject isik;

	public GameObject kanpart;

	public GameObject kp;

	public GameObject scope;

	public GameObject normalcam;

	public GameObject mermitext;

	public AudioClip m4a1;

	public AudioClip akm;

	public AudioClip awm;

	public AudioClip m107;

	public GameObject sakm;

	public GameObject sm4a1;

	public GameObject sawm;

	public GameObject sm107;

	public GameObject skatana;

	public GameObject shammer;

	public GameObject m1;

	public GameObject m2;

	public GameObject m3;

	public GameObject m4;

	private Animator anim;

	public GameObject joystick;

	public GameObject crossd;

	public GameObject cross;

	public bool kosuyor;

	public bool calisiyor;

	private RaycastHit hit;

	public GameObject karsikonum;

	public GameObject kamera;

	private Camera cameraz;

	public GameObject inv;

	public ParticleEmitter particle;

	public ParticleEmitter kkp;

	public bool zoomdurumu;

	/// <summary>
	/// Gate that lets only one shot cycle of AtesEt run at a time. It is cleared when a shot begins
	/// and set again when the cycle's delay ends.
	/// </summary>
	public bool atesizin = true;

	public bool atesettim;

	public bool degisti;

	public bool atesetmeyebasla;

	public bool cal;

	public bool silahmi;

	public bool meleemi;

	public bool yurudum;

	public bool yurudumcalisiyor;

	public bool yuruyorum;

	public bool snipermi;

	public GameObject karakter;

	public Quaternion s;

	public Quaternion d;

	/// <summary>
	/// Seconds to wait between shots. atesbasla sets it for each weapon before firing starts.
	/// </summary>
	public ObscuredFloat silahgecikmesi;

	/// <summary>
	/// Ammo, range, damage and held-item name are cached by Update when the held item changes.
	/// AtesEt reads and changes these cached copies.
	/// </summary>
	private ObscuredInt mermi;

	private ObscuredInt menzil;

	private ObscuredInt hasar;

	private ObscuredString elimdeki;

	private void Start()
	{
		cameraz = kamera.GetComponent<Camera>();
		GetComponent<NetworkView>().RPC("animbul", RPCMode.All);
		GetComponent<NetworkView>().RPC("animolumsuz", RPCMode.All, "basla");
		joystick = GameObject.Find("Joystick");
		cross = GameObject.Find("cross");
		crossd = GameObject.Find("crossd");
		// The hit marker stays hidden until a shot lands.
		crossd.SetActive(false);
	}

	private void Update()
	{
		// The flag is reset at once, so the reload below runs a single time for each change of
		// held item.
		if (ObscuredPrefs.GetInt("elimdekidegisti") == 1)
		{
			ObscuredPrefs.SetInt("elimdekidegisti", 0);
			inv = GetComponent<Craft>().inv;
			silahmi = inv.GetComponent<inventoryresimislemci>().silahmiacaba(inv.GetComponent<inventoryresimislemci>().eldeki);
			meleemi = inv.GetComponent<inventoryresimislemci>().meleemiacaba(inv.GetComponent<inventoryresimislemci>().eldeki);
			mermi = GetComponent<Craft>().mermigetir();
			mermitext = inv.GetComponent<inventoryresimislemci>().mermitextz;
			menzil = inv.GetComponent<inventoryresimislemci>().menzilgetir();
			elimdeki = inv.GetComponent<inventoryresimislemci>().elimdeki;
			hasar = inv.GetComponent<inventoryresimislemci>().silahhasar(inv.GetComponent<inventoryresimislemci>().eldeki);
			// Any zoom is cancelled, so a new weapon always starts at the normal 60-degree view.
			normalcam.GetComponent<Camera>().fieldOfView = 60f;
			scope.SetActive(false);
			cross.SetActive(true);
			zoomdurumu = false;
		}
		if (atesettim)
		{
			atesettim = false;
			// calisiyor keeps only one saymermi pending, so several stops within 5 seconds lead to
			// a single refresh.
			if (!calisiyor)
			{
				calisiyor = true;
				StartCoroutine(saymermi());
			}
		}
		if (!degisti)
		{
			return;
		}
		inv = GetComponent<Craft>().inv;
		// Gun names send model codes 1 to 4. Each A-prefixed name sends the same code as its plain
		// name. An empty hand and both melee items send 5, and the melee items also send meleeac 1
		// or 2. An unlisted name sends nothing, but degisti is still cleared.
		if (inv.GetComponent<inventoryresimislemci>().elimdeki == "AKM")
		{
			GetComponent<NetworkView>().RPC("silahac", RPCMode.All, 1);
		}
		else if (inv.GetComponent<inventoryresimislemci>().elimdeki == "M4A1")
		{
			GetComponent<NetworkView>().RPC("silahac", RPCMode.All, 2);
		}
		else if (inv.GetComponent<inventoryresimislemci>().elimdeki == "AWM")
		{
			GetComponent<NetworkView>().RPC("silahac", RPCMode.All, 3);
		}
		else if (inv.GetComponent<inventoryresimislemci>().elimdeki == "M107")
		{
			GetComponent<NetworkView>().RPC("silahac", RPCMode.All, 4);
		}
		else if (inv.GetComponent<inventoryresimislemci>().elimdeki == string.Empty)
		{
			GetComponent<NetworkView>().RPC("silahac", RPCMode.All, 5);
		}
		else if (inv.GetComponent<inventoryresimislemci>().elimdeki == "KATANA")
		{
			GetComponent<NetworkView>().RPC("silahac", RPCMode.All, 5);
			GetComponent<NetworkView>().RPC("meleeac", RPCMode.All, 1);
		}
		else if (inv.GetComponent<inventoryresimislemci>().elimdeki == "HAMMER")
		{
			GetComponent<NetworkView>().RPC("silahac", RPCMode.All, 5);
			GetComponent<NetworkView>().RPC("meleeac", RPCMode.All, 2);
		}
		else if (inv.GetComponent<inventoryresimislemci>().elimdeki == "AAKM")
		{
			GetComponent<NetworkView>().RPC("silahac", RPCMode.All, 1);
		}
		else if (inv.GetComponent<inventoryresimislemci>().elimdeki == "AM4A1")
		{
			GetComponent<NetworkView>().RPC("silahac", RPCMode.All, 2);
		}
		else if (inv.GetComponent<inventoryresimislemci>().elimdeki == "AAWM")
		{
			GetComponent<NetworkView>().RPC("silahac", RPCMode.All, 3);
		}
		else if (inv.GetComponent<inventoryresimislemci>().elimdeki == "AM107")
		{
			GetComponent<NetworkView>().RPC("silahac", RPCMode.All, 4);
		}
		else if (inv.GetComponent<inventoryresimislemci>().elimdeki == "AKATANA")
		{
			GetComponent<NetworkView>().RPC("silahac", RPCMode.All, 5);
			GetComponent<NetworkView>().RPC("meleeac", RPCMode.All, 1);
		}
		else if (inv.GetComponent<inventoryresimislemci>().elimdeki == "AHAMMER")
		{
			GetComponent<NetworkView>().RPC("silahac", RPCMode.All, 5);
			GetComponent<NetworkView>().RPC("meleeac", RPCMode.All, 2);
		}
		degisti = false;
	}

	/// <summary>
	/// While walking, this calls uzaklik every 2 seconds. After walking stops, it makes one more
	/// call and then clears yurudumcalisiyor, so a later MoveStart can start a fresh chain.
	/// </summary>
	private IEnumerator yurudumben()
	{
		yield return new WaitForSeconds(2f);
		GameObject.Find("Data").GetComponent<agaclar>().uzaklik();
		if (yuruyorum)
		{
			StartCoroutine(yurudumben());
		}
		else
		{
			yurudumcalisiyor = false;
		}
	}

	public void MoveStart()
	{
		yuruyorum = true;
		if (!yurudumcalisiyor)
		{
			yurudumcalisiyor = true;
			StartCoroutine(yurudumben());
		}
		if (ObscuredPrefs.GetInt("reklamactim") == 1)
		{
			GetComponent<NetworkView>().RPC("spawnkapa", RPCMode.All);
			ObscuredPrefs.SetInt("reklamactim", 0);
		}
		GetComponent<NetworkView>().RPC("animolumlu", RPCMode.All, "Move");
		GetComponent<NetworkView>().RPC("animolumsuz", RPCMode.All, "Shoot");
		cal = true;
		// Plays sescal2 every 0.5 seconds until MoveStop clears cal.
		StartCoroutine(sescald(0.5f));
	}

	private IEnumerator sescald(float s)
	{
		if (cal)
		{
			GetComponent<NetworkView>().RPC("sescal2", RPCMode.All);
			yield return new WaitForSeconds(s);
			StartCoroutine(sescald(0.5f));
		}
	}

	public void MoveStop()
	{
		yuruyorum = false;
		// Even when stopping, a chain is started if none is running, so uzaklik still runs once 2
		// seconds after the player stops.
		if (!yurudumcalisiyor)
		{
			yurudumcalisiyor = true;
			StartCoroutine(yurudumben());
		}
		cal = false;
		GetComponent<NetworkView>().RPC("animolumsuz", RPCMode.All, "Move");
	}

	private IEnumerator AtesEt()
	{
		// Movement permission is turned off on every entry into AtesEt. It comes back only when
		// the loop ends, in the final branch below.
		PlayerPrefs.SetInt("hareketizin", 0);
		if (atesetmeyebasla)
		{
			if (atesizin)
			{
				atesizin = false;
				if (silahmi)
				{
					// With no ammo, no shot is fired, but the cycle below still waits and
					// restarts.
					if (elimdeki != string.Empty && mermi > 0)
					{
						particle.emit = true;
						GetComponent<NetworkView>().RPC("sescal", RPCMode.All);
						GetComponent<NetworkView>().RPC("animolumlu", RPCMode.All, "Shoot");
						Ray ray = cameraz.ViewportPointToRay(new Vector3(0.5f, 0.5f, 0f));
						mermi -= 1;
						mermitext.GetComponent<Text>().text = string.Empty + mermi;
						if (Physics.Raycast(ray, out hit) && hit.distance < menzil)
						{
							karsikonum = hit.transform.gameObject;
							if (hit.transform.gameObject.tag == "Players")
							{
								if (hit.transform.gameObject.name == "beden")
								{
									crossd.SetActive(true);
									crossd.GetComponent<kendinikapa>().kapat();
									// Player hits deal the full damage to the body and double
									// damage to the head. For example, hasar 40 gives 40 or 80.
									karsikonum.GetComponent<benimnet>().nt.RPC("damage", RPCMode.All, (int)hasar);
								}
								else if (hit.transform.gameObject.name == "kafa")
								{
									crossd.SetActive(true);
									crossd.GetComponent<kendinikapa>().kapat();
									karsikonum.GetComponent<benimnet>().nt.RPC("damage", RPCMode.All, (int)hasar * 2);
								}
								kancik(hit.transform.position);
							}
							else if (hit.transform.gameObject.tag == "zombi")
							{
								if (hit.transform.gameObject.name == "beden")
								{
									crossd.SetActive(true);
									crossd.GetComponent<kendinikapa>().kapat();
									karsikonum.GetComponent<benimnet>().nt.RPC("don", RPCMode.All);
									// A zombie body shot also calls don and deals a tenth of hasar
									// with integer division, so hasar 35 gives 3. A headshot deals
									// a flat 25.
									karsikonum.GetComponent<benimnet>().nt.RPC("damage", RPCMode.All, (int)hasar / 10);
								}
								else if (hit.transform.gameObject.name == "kafa")
								{
									crossd.SetActive(true);
									crossd.GetComponent<kendinikapa>().kapat();
									karsikonum.GetComponent<benimnet>().nt.RPC("damage", RPCMode.All, 25);
								}
								kancik(hit.transform.position);
							}
						}
					}
				}
				else if (meleemi)
				{
					GetComponentInChildren<Neyebakiyorum>().craftvur();
					GetComponent<NetworkView>().RPC("animolumlu", RPCMode.All, "Shoot");
					Ray ray2 = cameraz.ViewportPointToRay(new Vector3(0.5f, 0.5f, 0f));
					// Melee reaches only 4.9 units. Unlike guns, it deals full damage to a
					// zombie's body and a flat 75 to its head, with don on both.
					if (Physics.Raycast(ray2, out hit) && hit.distance < 4.9f)
					{
						karsikonum = hit.transform.gameObject;
						if (hit.transform.gameObject.tag == "Players")
						{
							if (hit.transform.gameObject.name == "beden")
							{
								crossd.SetActive(true);
								crossd.GetComponent<kendinikapa>().kapat();
								karsikonum.GetComponent<benimnet>().nt.RPC("damage", RPCMode.All, (int)hasar);
							}
							else if (hit.transform.gameObject.name == "kafa")
							{
								crossd.SetActive(true);
								crossd.GetComponent<kendinikapa>().kapat();
								karsikonum.GetComponent<benimnet>().nt.RPC("damage", RPCMode.All, (int)hasar * 2);
							}
							kancik(hit.transform.position);
						}
						else if (hit.transform.gameObject.tag == "zombi")
						{
							if (hit.transform.gameObject.name == "beden")
							{
								crossd.SetActive(true);
								crossd.GetComponent<kendinikapa>().kapat();
								karsikonum.GetComponent<benimnet>().nt.RPC("don", RPCMode.All);
								karsikonum.GetComponent<benimnet>().nt.RPC("damage", RPCMode.All, (int)hasar);
							}
							else if (hit.transform.gameObject.name == "kafa")
							{
								crossd.SetActive(true);
								crossd.GetComponent<kendinikapa>().kapat();
								karsikonum.GetComponent<benimnet>().nt.RPC("don", RPCMode.All);
								karsikonum.GetComponent<benimnet>().nt.RPC("damage", RPCMode.All, 75);
							}
							kancik(hit.transform.position);
						}
					}
					// A melee cycle lasts 0.8 seconds plus the 0.35-second delay, so it swings
					// about every 1.15 seconds.
					yield return new WaitForSeconds(0.8f);
					GetComponent<NetworkView>().RPC("animolumsuz", RPCMode.All, "Shoot");
					yield return new WaitForSeconds(silahgecikmesi);
					atesizin = true;
					StartCoroutine(AtesEt());
				}
				// The AKM family waits only the delay, 0.25 s. Other guns add 0.25 s, so M4A1
				// cycles every 1.0 s and AWM every 2.25 s. A held item that is neither a gun nor a
				// melee weapon fires nothing but cycles the same way, so atesdur still ends the loop.
				if (elimdeki == "AKM" || elimdeki == "AAKM")
				{
					yield return new WaitForSeconds(silahgecikmesi);
					particle.emit = false;
					GetComponent<NetworkView>().RPC("animolumsuz", RPCMode.All, "Shoot");
					atesizin = true;
					StartCoroutine(AtesEt());
				}
				else if (!meleemi)
				{
					yield return new WaitForSeconds(0.2f);
					GetComponent<NetworkView>().RPC("animolumsuz", RPCMode.All, "Shoot");
					yield return new WaitForSeconds(0.05f);
					particle.emit = false;
					yield return new WaitForSeconds(silahgecikmesi);
					atesizin = true;
					StartCoroutine(AtesEt());
				}
			}
			// The loop ends on the first entry after atesdur has cleared atesetmeyebasla. That
			// entry runs the cleanup below.
			yield break;
		}
		for (int i = 0; i < 10; i++)
		{
			StopCoroutine(AtesEt());
		}
		// The cleanup stops the shooting animation on all peers and gives back movement
		// permission.
		GetComponent<NetworkView>().RPC("animolumsuz", RPCMode.All, "Shoot");
		PlayerPrefs.SetInt("hareketizin", 1);
	}

	public void kancik(Vector3 konum)
	{
		// The blood effect is spawned at the hit object's position, turned to face this player,
		// and given a 0.9 duration before kapat is called on it.
		GameObject kan = Instantiate(kanpart, konum, kanpart.transform.rotation) as GameObject;
		kan.transform.LookAt(transform);
		kan.GetComponent<kendinikapa>().sure = 0.9f;
		kan.GetComponent<kendinikapa>().kapat();
	}

	public void atesdur()
	{
		atesetmeyebasla = false;
		// Ammo spent in AtesEt exists only in the local cached copy until this point, where it is
		// written back to Craft.
		GetComponent<Craft>().mermi = mermi;
		GetComponent<Craft>().mermiguncelle(inv.GetComponent<inventoryresimislemci>().eldeki, elimdeki, mermi);
		ObscuredPrefs.SetInt("yolladim", 1);
		// Setting atesettim makes the next Update schedule saymermi.
		atesettim = true;
	}

	private IEnumerator gecikmeli(float s)
	{
		yield return new WaitForSeconds(s);
		GetComponent<NetworkView>().RPC("animolumsuz", RPCMode.All, "Shoot");
	}

	/// <summary>
	/// Five seconds after firing stops, this redraws the item and craft texts and asks the server
	/// object to update its information.
	/// </summary>
	private IEnumerator saymermi()
	{
		yield return new WaitForSeconds(5f);
		GetComponent<Craft>().itemleritextle();
		GetComponent<Craft>().crafttextle();
		GameObject.Find("Server").GetComponent<Serverislemci>().bilgiguncelle();
		calisiyor = false;
	}

	public void atesbasla()
	{
		// Firing never starts with an empty hand.
		if (inv.GetComponent<inventoryresimislemci>().elimdeki == string.Empty)
		{
			return;
		}
		if (ObscuredPrefs.GetInt("reklamactim") == 1)
		{
			GetComponent<NetworkView>().RPC("spawnkapa", RPCMode.All);
			ObscuredPrefs.SetInt("reklamactim", 0);
		}
		if (silahmi)
		{
			// An unlisted gun name keeps whatever delay was set before.
			switch ((string)elimdeki)
			{
			case "M4A1":
				silahgecikmesi = 0.75f;
				break;
			case "AM4A1":
				silahgecikmesi = 0.75f;
				break;
			case "AKM":
				silahgecikmesi = 0.25f;
				break;
			case "AAKM":
				silahgecikmesi = 0.25f;
				break;
			case "AWM":
				silahgecikmesi = 2f;
				break;
			case "AAWM":
				silahgecikmesi = 2f;
				break;
			case "M107":
				silahgecikmesi = 0.7f;
				break;
			case "AM107":
				silahgecikmesi = 0.7f;
				break;
			}
		}
		// This runs after the gun switch, so the melee delay wins if both flags are set.
		if (meleemi)
		{
			silahgecikmesi = 0.35f;
		}
		atesetmeyebasla = true;
		StartCoroutine(AtesEt());
	}

	/// <summary>
	/// Toggles between a 20-degree scoped view and the normal 60-degree view. Only a sniper weapon
	/// can zoom, and the scope image and crosshair switch places.
	/// </summary>
	public void zoomac()
	{
		snipermi = inv.GetComponent<inventoryresimislemci>().snipermiacaba();
		if (snipermi)
		{
			if (zoomdurumu)
			{
				normalcam.GetComponent<Camera>().fieldOfView = 60f;
				scope.SetActive(false);
				cross.SetActive(true);
				zoomdurumu = false;
			}
			else
			{
				normalcam.GetComponent<Camera>().fieldOfView = 20f;
				scope.SetActive(true);
				cross.SetActive(false);
				zoomdurumu = true;
			}
		}
	}
}
