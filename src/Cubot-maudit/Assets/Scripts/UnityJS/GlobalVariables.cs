/*
 * Holds app-wide settings in public static fields, which any script can read or change through the
 * class name, without any instance in the scene.
 */
using UnityEngine;

[System.Serializable]
public class GlobalVariables : MonoBehaviour
{		
	[System.NonSerialized]
	static public System.String appName = "Cubot";
	[System.NonSerialized]
	static public System.String appVersion = "1.0.8";
	
	[System.NonSerialized]
	static public bool appPremium = false;
	
	[System.NonSerialized]
	static public int costForUnlockHelp = 8;
	
	[System.NonSerialized]
	static public bool debugShowMove = false;
}
