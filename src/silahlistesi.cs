/*
 * Static weapon tables give names by class, range by class index, and damage by weapon, the damage
 * arrays ordered as their comments say rather than as silahlist.
 */
using UnityEngine;

public class silahlistesi {
	public static string[] silahlist = {"M4A1", "AKM", "AWM", "M107", "AM4A1", "AAKM", "AAWM", "AM107"};
	public static string[] assultlist = {"M4A1", "AKM", "AM4A1", "AAKM"};
	public static string[] sniperlist = {"AWM", "M107", "AAWM", "AM107"};
	public static string[] meleelist = {"KATANA", "HAMMER", "AKATANA", "AHAMMER"};
	// 0 assault, 1 sniper
	public static int[] silahmenzil = {100, 300};
	// M4A1, AWM, AKM, M107
	public static int[] silahdamage = {30, 80, 40, 100};
	// KATANA, HAMMER
	public static int[] meleedamage = {50, 40};
}
