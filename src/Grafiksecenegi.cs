/*
 * Lets the player step the quality level between 0 (VERY LOW) and 3 (GOOD) with two buttons,
 * showing the level's name in a label. Each press saves the level to ObscuredPrefs under "grafik",
 * sets the "ilkdegil" flag to 1 and applies the level through QualitySettings. Start restores the
 * saved level only when that flag is 1.
 */
using UnityEngine;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;
public class Grafiksecenegi : MonoBehaviour {

    public Text gtext;	
	public ObscuredInt grafik = 2;
		
	void Start () {

 			// Until a button has stored the flag as 1, Start does nothing, so quality, label and
 			// the default of 2 stay as they are.
 			if (ObscuredPrefs.GetInt("ilkdegil") == 1)
 			{
 			QualitySettings.SetQualityLevel(ObscuredPrefs.GetInt("grafik"), true);
 			
 			
 			grafik = ObscuredPrefs.GetInt("grafik");
 			
 			if (grafik == 0)
 			{
 				
 				gtext.text = "VERY LOW";
 			}
 			
 			 if (grafik == 1)
 			{
 				
 				gtext.text = "LOW";
 			}
 			
 			 if (grafik == 2)
 			{
 				
 				gtext.text = "MEDIUM";
 			}
 						if (grafik == 3)
 			{
 				gtext.text = "GOOD";
        	
 			}		
 			}
		
	}
	
	void Update () {
	}
	
	public void grafikazalt()
	{
	
		grafik -= 1;
		
		// Clamps at 0, so a press at VERY LOW stays at 0 instead of going to -1.
		if (grafik <= -1)
		{
			
			grafik = 0;
		
		}
		
		if (grafik == 0)
 			{
	
 				gtext.text = "VERY LOW";
 			}
 			
 			 if (grafik == 1)
 			{
 				
 				gtext.text = "LOW";
 			}
 			
 			 if (grafik == 2)
 			{
 			
 				gtext.text = "MEDIUM";
 			}
 						if (grafik == 3)
 			{
 				gtext.text = "GOOD";
 			}
		

				
		ObscuredPrefs.SetInt ("grafik", grafik);
		
		if (ObscuredPrefs.GetInt("ilkdegil") == 0)
		{
		ObscuredPrefs.SetInt ("ilkdegil", 1);
		}
		QualitySettings.SetQualityLevel(ObscuredPrefs.GetInt("grafik"), true);
		
	}
	
		public void grafikart()
	{
	
		grafik += 1;
		
		// Caps at 3, so a press at GOOD gives 4, which is reset to 3.
		if (grafik > 3 )
		{
			
		grafik = 3 ;
		
		}
		
				if (grafik == 0)
 			{
 				gtext.text = "VERY LOW";
 			}
 			
 			 if (grafik == 1)
 			{
 				gtext.text = "LOW";
 			}
 			
 			 if (grafik == 2)
 			{
 				gtext.text = "MEDIUM";
 			}
 			if (grafik == 3)
 			{
 				gtext.text = "GOOD";
 			}
	
		ObscuredPrefs.SetInt ("grafik", grafik);
		ObscuredPrefs.SetInt ("ilkdegil", 1);
		QualitySettings.SetQualityLevel(ObscuredPrefs.GetInt("grafik"), true);
	}
	
	}
