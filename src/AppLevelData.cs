/*
 * Holds game-wide values as static fields: key strings, the chosen helicopter name, money counters
 * and an enemy counter, which the enemy scripts here read and write directly. Creating the single
 * instance fills the HelicoptersRank table, so that table stays null until GetInstance is first
 * called. Later calls return the same instance and leave the table as it is.
 */
using System.Collections;
using UnityEngine;
using System;

[System.Serializable]
public class AppLevelData
{
	[NonSerialized]
	private static AppLevelData instance = null;
	
	[NonSerialized]
	public static string FIRST_START_KEY = "first_start";
	[NonSerialized]
	public static string SHOW_LOADING_KEY = "showloading";
	[NonSerialized]
	public static string PLAYER_HELI_KEY = "player_helicopter";
	
	[NonSerialized]
	public static string GUNSHIP_HELI_KEY = "Gunship";
	[NonSerialized]
	public static string MI24_HELI_KEY = "Mi24";
	[NonSerialized]
	public static string F16_HELI_KEY = "F16";
	[NonSerialized]
	public static string BlackHawk_HELI_KEY = "BlackHawk";
	
	[NonSerialized]
	public static string F16_LOCKED_KEY = "F16_locked";
	[NonSerialized]
	public static string MI24_LOCKED_KEY = "mi24_locked";
	[NonSerialized]
	public static string BlackHawk_LOCKED_KEY= "BlackHawk_locked";
	[NonSerialized]
	public static string PlayerHelicopter = "Gunship";
	
	[NonSerialized]
	public static Hashtable HelicoptersRank;
	[NonSerialized]
	public static int RocketPosRight = 1;

	/// <summary>
	/// Money total. Each destroyed soldier or vehicle in this code adds 5.
	/// </summary>
	[NonSerialized]
	public static int doller;
	[NonSerialized]
	public static int coins;
	
	/// <summary>
	/// Each SoldiersScript takes the current value as its number in Start and then increments it,
	/// so soldiers are numbered 0, 1, 2… in start order.
	/// </summary>
	[NonSerialized]
	public static int EnemyCount = 0;
	
	private AppLevelData(){
	
		HelicoptersRank = new Hashtable();
		// Ranks run from 1 for Gunship to 5 for F16.
		HelicoptersRank.Add("Gunship", 1);
		HelicoptersRank.Add("BlackHawk", 2);
		HelicoptersRank.Add("Mi24", 3);
		HelicoptersRank.Add("Tiger", 4);
		HelicoptersRank.Add("F16", 5);
	}
	
	public static AppLevelData GetInstance(){

		if(instance == null){
			instance = new AppLevelData();
		}
		
		return instance;
	}
	
	
	public static void ResetGameData(){
		
	}

	public static int GetFontSize(int size)
	{
		// Integer division of the shorter screen side: on a 1080x1920 screen, a size of 20 gives
		// 54. A size of 0 throws DivideByZeroException.
		return Mathf.Min(Screen.width, Screen.height)/size;
	}
	
}
