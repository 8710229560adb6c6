/*
 * Mirrors animation flags into an Animator. Update sends a flag to the Animator only when it
 * differs from its saved copy, so SetBool runs once per change and not every frame. Two RPCs set
 * or clear a flag by its name string, which lets remote peers drive the same parameters.
 */
using UnityEngine;

public class karakterbilgileri : MonoBehaviour {

	public bool Move;
	public bool Run;
	public bool Shoot;
	public bool Assult;
	public bool Melee;
    public bool basla;
    public bool Oldu;
	
	/// <summary>
	/// Last value sent to the Animator for each flag. Update compares each flag against its copy
	/// and updates the copy right after SetBool.
	/// </summary>
	public bool moveyedek;
	public bool runyedek;
	public bool shootyedek;
	public bool assultyedek;
	public bool meleeyedek;
    public bool baslayedek;
    public bool olduyedek;

	public Animator anim;


	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {

		if(Move != moveyedek)
		{
            anim.SetBool("Move", Move);
            moveyedek = Move;
        }
		

		if(Shoot != shootyedek)
		{
					anim.SetBool("Shoot", Shoot);
					shootyedek = Shoot;
		}


        

		if(Assult != assultyedek)
		{
					anim.SetBool("Assult", Assult);
					assultyedek = Assult;
		}
		

		if(Melee != meleeyedek)
		{
					anim.SetBool("Melee", Melee);
					meleeyedek = Melee;
		}

      

         if (Oldu != olduyedek)
        {
            anim.SetBool("Oldu", Oldu);
            olduyedek = Oldu;
        }


        
	}

    [RPC]
    public void animolumlu(string s)
    {
        // Names not listed here fall through and change nothing, and "Run" is not among the cases.
        switch (s)
        {
            case "Move":
                Move = true;
                break;
            case "Shoot":
                Shoot = true;
                break;
            case "Assult":
                Assult = true;
                break;
            case "Melee":
                Melee = true;
                break;
            case "Oldu":
                Oldu = true;
                break;
        }
    }

    [RPC]
    public void animolumsuz(string s)
    {
        // This is the same name table as animolumlu, but it clears the flag instead of setting it.
        switch (s)
        {
            case "Move":
                Move = false;
                break;
            case "Shoot":
                Shoot = false;
                break;
            case "Assult":
                Assult = false;
                break;
            case "Melee":
                Melee = false;
                break;
            case "Oldu":
                Oldu = false;
                break;
        }
    }



}
