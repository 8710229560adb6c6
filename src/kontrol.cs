/*
 * Drives a networked zombie. Its health syncs over the network, it chases a player found by
 * trigger or collision, and it attacks when close, dealing delayed damage by RPC. It sidesteps
 * static obstacles, and when health reaches zero it plays its death state and is network-destroyed
 * two seconds later. Start launches three coroutines: one clears the spawn animation, one allows
 * walking after 16 seconds, and one runs an endless idle-sound loop. Update and the collision
 * callbacks share the state in hedef, dist, yuruyebilir, cik, saldiriyor and dondu.
 */
using UnityEngine;
using System.Collections;

using CodeStage.AntiCheat.ObscuredTypes;

public class kontrol : MonoBehaviour {

    public GameObject[] altobjeler;

    public ObscuredInt can = 100;

    public GameObject[] playerlar;

    public Collider mycol;
    public Collider beden;
    public Collider zemin;

    public bool saldirbasladi;
    public bool saldiriyor;

    public bool dondu;

    public Transform hedef;

    /// <summary>
    /// True while the zombie is sidestepping a static obstacle. It blocks the normal chase and
    /// makes Update walk along the turned direction.
    /// </summary>
    public bool cik;

    /// <summary>
    /// Stays false until yuru sets it after 16 seconds. It drops to false again on death or on
    /// touching an obstacle.
    /// </summary>
    public bool yuruyebilir;
    public GameObject spawnim;

    private ObscuredVector3 yedek;

    public AudioClip[] sesler;
    public AudioClip ciglikses;

    public bool ol;

    /// <summary>
    /// caliyor marks an open sound window. caldi closes it, together with sifirla, after 4 to 9
    /// seconds, because integer Random.Range excludes its upper bound.
    /// </summary>
    public bool caliyor;


    /// <summary>
    /// Each obstacle contact sets this. gecikmelicik restores walking only if no new contact
    /// arrives within its 3 seconds.
    /// </summary>
    public bool sonradangirdi=true;

    public bool sifirla;

    private NavMeshAgent agent;

    private Animator anim;

    /// <summary>
    /// Makes sure only one saldir coroutine body runs at a time.
    /// </summary>
    public bool sk;

    /// <summary>
    /// The last distance to the target measured by bakgor. Update's chase and attack branches read
    /// it.
    /// </summary>
    private float dist;
    private Vector2 LookAtPoint;
    	// Use this for initialization
	void Start () {
        can = 100;

        agent = GetComponent<NavMeshAgent>();
        anim = GetComponent<Animator>();

        StartCoroutine(gecikme());

        StartCoroutine(yuru());

        StartCoroutine(cal());


	}

    /// <summary>
    /// The writing side sends health as a plain int and the other side reads it into can. Serialize
    /// needs a ref int, so the value goes through the local s.
    /// </summary>
    void OnSerializeNetworkView(BitStream stream, NetworkMessageInfo info)
    {
        if (stream.isWriting)
        {
            int s = can;
            stream.Serialize(ref s);
        }
        else
        {
            int s = 0;

            stream.Serialize(ref s);

            can = s;
        }
    }


    /// <summary>
    /// s == 0 turns toward the target and measures distance, 1 only turns, 2 only measures. The
    /// look point is at the zombie's own height, so the turn stays flat.
    /// </summary>
    void bakgor(int s)
    {

        if (s == 0)
        {
            LookAtPoint = new Vector2(hedef.transform.position.x, hedef.transform.position.z);
            transform.LookAt(new Vector3(LookAtPoint.x, transform.position.y, LookAtPoint.y));


            dist = Vector3.Distance(hedef.transform.position, transform.position);
        }
        else if (s == 1)
        {
            LookAtPoint = new Vector2(hedef.transform.position.x, hedef.transform.position.z);
            transform.LookAt(new Vector3(LookAtPoint.x, transform.position.y, LookAtPoint.y));
        }
        else if (s == 2)
        {
            dist = Vector3.Distance(hedef.transform.position, transform.position);
        }
    }

    void OnPlayerConnected(NetworkPlayer player)
    {
    }

    IEnumerator caldi()
    {
        yield return new WaitForSeconds(Random.Range(4, 10));

        caliyor = false;

        sifirla = false;
    }

    IEnumerator cal()
    {
        // Each round waits 10 to 19 seconds. It plays a random idle clip only when no sound window
        // is open, then schedules the next round, so the loop never ends.
        yield return new WaitForSeconds(Random.Range(10,20));



        if (!caliyor)
        {
            caliyor = true;

            StartCoroutine(caldi());

            calsin(0);
        }

        StartCoroutine(cal());
    }

    public void calsin(int s)
    {
        if (s == 0)
        {
            int i = Random.Range(0,  sesler.Length);

            GetComponent<AudioSource>().clip = sesler[i];
            GetComponent<AudioSource>().Play();
        }
        else
        {
            // Any nonzero s plays the scream clip.
            GetComponent<AudioSource>().clip = ciglikses;
            GetComponent<AudioSource>().Play();

 


        }
    }

	// Update is called once per frame
	void Update () {
       // Death is applied every frame while health is at or below zero, not just inside damage. So
       // a peer that only receives can through serialization still frees the target, hides the
       // body and head, swaps colliders and shows the death animation.
       if(can <= 0)
		{
			yuruyebilir = false;

            beden.enabled = false;

           
            if (hedef != null)
            {
                hedef.GetComponent<Craft>().kovalayan = null;
                hedef = null;
            }
            cik = false;

            mycol.enabled = false;

            transform.FindChild("beden").gameObject.active = false;
            transform.FindChild("root/pelvis/spine_01/spine_02/spine_03/neck_01/head/kafa").gameObject.active = false;

            zemin.enabled = true;

            
			anim = GetComponent<Animator>();
			dondu = false;
			anim.SetBool("don", false);
			anim.SetBool("oldu", true);
			anim.SetBool("yuruyor", false);
			anim.SetBool("saldir", false);
		}

     

        // A leash check: a target more than 16.27 units away is dropped, and the trigger collider
        // is turned back on so another player can be detected.
        if(hedef != null)
        {
            float dist = Vector3.Distance(hedef.transform.position, transform.position);

            if(dist > 16.27)
            {
         
                hedef.GetComponent<Craft>().kovalayan = null;
                hedef = null;

                anim.SetBool("yuruyor", false);
                anim.SetBool("saldir", false);

                mycol.enabled = true;
            }
        }

		if(yuruyebilir)
		{
			if(hedef != null)
			{


                // A dead target is let go; the idle groan loop goes on by itself.
                if (hedef.GetComponent<Craft>().can <= 0)
                {
                    hedef = null;
                    anim.SetBool("saldir", false);
                    anim.SetBool("yuruyor", false);

                    return;
                }



				if(!saldiriyor)
				{

                    // Only measures distance here. Below 1 unit it starts an attack, unless the
                    // zombie is frozen by don.
                    bakgor(2);

					if(dist > 1f)
					{

                        bakgor(1);

						transform.Translate(Vector3.forward*Time.deltaTime*1);

                        // The first chase frame with no window open starts a window and a scream.
                        // If an idle groan already holds the window, one extra scream plays and
                        // sifirla blocks any more until caldi resets both flags.
                        if (!caliyor)
                        {
                            caliyor = true;

                            StartCoroutine(caldi());

                            calsin(1);
                        }
                        else if (!sifirla)
                        {
                            sifirla = true;
                            calsin(1);
                        }
						anim.SetBool("yuruyor", true);
						anim.SetBool("saldir", false);
					}
					else
					{
						if(!dondu)
						{
							anim.SetBool("yuruyor", false);
							anim.SetBool("saldir", true);

							// Set before starting the coroutine so the next frame takes the
							// attacking branch.
							saldiriyor = true; 

							StartCoroutine(saldir());
						}
					}
				}
				else
				{

                    bakgor(0);

					// The 2-unit exit is wider than the 1-unit entry. A target at 1.5 units
					// therefore keeps being attacked instead of flickering between the two states.
					if(dist > 2)
					{

                        bakgor(1);

						transform.Translate(Vector3.forward*Time.deltaTime*1);
						saldiriyor = false;
						anim.SetBool("yuruyor", true);
                        anim.SetBool("saldir", false);

					}
				}

			}
		}
        else if (cik)
        {
            // This is the obstacle sidestep: the zombie walks forward along the heading that
            // OnCollisionEnter rotated 90 degrees.
            if (hedef != null)
            {
                anim.SetBool("yuruyor", true);
                anim.SetBool("saldir", false);

                transform.Translate(Vector3.forward * Time.deltaTime * 1);
            }
        }
	}

    [RPC]
    void damage(int s)
    {
        // Only the server subtracts health, and the can > 0 guard stops any subtraction after
        // death. Every peer runs the death branch below. For example, 100 minus 50 leaves 50, and
        // a second hit of 50 leaves 0, which triggers death.
        if (Network.isServer)
        {
        if (can > 0)
        {
            can -= s;
        }
        }


        if (can <= 0)
        {
            spawnim.GetComponent<Zombiespawn>().lootum = null;

            yuruyebilir = false;

            beden.enabled = false;

            
            if (hedef != null)
            {
                hedef.GetComponent<Craft>().kovalayan = null;

                hedef = null;
            }

            cik = false;

            mycol.enabled = false;

            transform.FindChild("beden").gameObject.active = false;
            transform.FindChild("root/pelvis/spine_01/spine_02/spine_03/neck_01/head/kafa").gameObject.active = false;

            zemin.enabled = true;

            

            anim = GetComponent<Animator>();
            dondu = false;
            anim.SetBool("don", false);
            anim.SetBool("oldu", true);
            anim.SetBool("yuruyor", false);
            anim.SetBool("saldir", false);

            // The two-second wait lets the death animation play before the network destroy.
            StartCoroutine(gerisayol());


        }

    }

    IEnumerator gerisayol()
    {
        yield return new WaitForSeconds(2);

        Network.Destroy(gameObject);

    }

    IEnumerator gecikme()
    {
        yield return new WaitForSeconds(1);

        anim.SetBool("dogdu", false);

    }

	 	IEnumerator saldir()
	{

        if (!sk)
        {
            sk = true;



            // After the 1.55 s windup, the zombie hits only if the target is still within 2 units,
            // it is not frozen and it is not sidestepping.
            yield return new WaitForSeconds(1.55f);

            if (hedef != null)
            {

                float dist = Vector3.Distance(hedef.transform.position, transform.position);

                if (dist < 2 && !dondu && !cik)
                {
                    if (hedef.GetComponent<Craft>().can > 0)
                    {
                        if (hedef != null)
                        {
                            // Sends 50 damage to every peer through the target's damage RPC.
                            hedef.networkView.RPC("damage", RPCMode.All, 50);
                        }
                    }
                    else
                    {
                        anim.SetBool("saldir", false);

                        hedef = null;

                        saldiriyor = false;


                    }
                }
            }

            // Both flags are reset on every path so the next attack can begin.
            sk = false;
            saldiriyor = false;
        }
	}


    [RPC]
    public void don()
    {
        anim.SetBool("don", false);
        anim.SetBool("don", true);

        

        dondu = true;

        // Stopping by name before restarting means a repeated freeze restarts the 2.3 s timer
        // instead of stacking timers.
        StopCoroutine("cozul");
        StartCoroutine("cozul");



    }

    IEnumerator cozul()
    {
        yield return new WaitForSeconds(2.3f);

        anim.SetBool("don", false);
        dondu = false;
    }


    void OnTriggerEnter(Collider other)
    {

        // Objects named "beden" are skipped. Turning off mycol stops further trigger detection
        // until the target is released.
        if (other.gameObject.tag == "Player" && other.gameObject.name != "beden")
        {
            hedef = other.gameObject.transform;

            hedef.GetComponent<Craft>().kovalayan = gameObject;

            mycol.enabled = false;
        }

    }

    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "Player" && other.gameObject.transform == hedef)
        {
            hedef.GetComponent<Craft>().kovalayan = null;

            hedef = null;
            anim.SetBool("yuruyor", false);

            // The trigger collider is restored only when the zombie is not sidestepping an
            // obstacle.
            if (!cik)
            {
                mycol.enabled = true;
            }
        }
    }

    void OnCollisionEnter(Collision other)
    {
        if (other.gameObject.tag == "Player")
        {
            if (other.gameObject.name != "beden")
            {
                hedef = other.gameObject.transform;

                hedef.GetComponent<Craft>().kovalayan = gameObject;

                mycol.enabled = false;
            }
        }

        // While chasing, hitting a static object stops the walk. The zombie faces the obstacle at
        // its own height, then turns 90 degrees so that walking forward moves along it.
        if (other.gameObject.tag == "staticler" || other.gameObject.tag == "staticlerz")
        {
            if (hedef != null)
            {

                sonradangirdi = true;
                cik = true;
                yuruyebilir = false;
                anim.SetBool("yuruyor", false);

                Vector2 LookAtPoint = new Vector2(other.gameObject.transform.position.x, other.gameObject.transform.position.z);
                transform.LookAt(new Vector3(LookAtPoint.x, transform.position.y, LookAtPoint.y));
                transform.Rotate(0, 90, 0);

            }
        }


    }

    void OnCollisionExit(Collision other)
    {
        if (other.gameObject.tag == "Player" && other.gameObject.transform == hedef)
        {
            hedef.GetComponent<Craft>().kovalayan = null;


            hedef = null;
            anim.SetBool("yuruyor", false);
            anim.SetBool("saldir", false);

            if (!cik)
            {
        
                mycol.enabled = true;
            }
        }

        if (other.gameObject.tag == "staticler" || other.gameObject.tag == "staticlerz")
        {
            StartCoroutine(gecikmelicik());
        }
    }

    IEnumerator gecikmelicik()
    {
        // Cleared first, so any obstacle contact during the 3-second wait sets it back and cancels
        // the restore.
        sonradangirdi = false;
        yield return new WaitForSeconds(3);

        if (!sonradangirdi)
        {
            cik = false;
            yuruyebilir = true;

            if (hedef == null)
            {
                mycol.enabled = true;
            }
        }
    }

    IEnumerator yuru()
    {
        yield return new WaitForSeconds(16);

        yuruyebilir = true;

    }

    public void meshkapat()
    {
        // meshkapat and meshac hide or show every object in altobjeler.
        for (int i = 0; i < altobjeler.Length; i++)
        {
            altobjeler[i].active = false;
        }
    }

    public void meshac()
    {
             for (int i = 0; i < altobjeler.Length; i++)
        {
            altobjeler[i].active = true;
        }
    }
}
