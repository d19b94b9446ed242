/*
 * Holds the PlayerPrefs key names, the per-level cash rewards and the static flags that the other
 * scripts share. On Start it seeds first-run defaults for cash, the selected car, owned cars and
 * control settings. The static bools last for the whole app run, and the gameplay manager resets
 * them at each scene start.
 */
using UnityEngine;

public class Constants : MonoBehaviour {

	public static string current_levels = "curLvl";
	
	public static string total_levels_unlocked = "lvlUnlockd";
	
	public static string curnt_car = "curnt_Car";
	public static string car_0 = "car_0";
	public static string car_1 = "car_1";
	public static string car_2 = "car_2";
	public static string car_3 = "car_3";
	
	public static string first_TimeControlers = "controls";
	
	public static string cash = "cash";
	
	
	public static int Crashes;



	
	/// <summary>
	/// Fifteen entries, one for each level index from 0 to 14. Level index 2 pays 390 on a win and,
	/// from the parallel table below, 90 on a loss.
	/// </summary>
	public static int [] Wining_Bonus = {  350 , 400 , 390, 410, 440, 510, 545, 610, 590 ,615, 660, 700 , 720,  800, 950  };
	public static int [] Lossing_Bonus = {  150 , 100 ,  90, 110, 140, 110, 95,  100,  90,  215, 260, 200 , 320 ,  400, 450  };
	
	
	
	

	public static int Checkpointss = 0;



	

	
	public static int cross_ad_panel = 1;
	
	
	
	
	// Use this for initialization
	void Start () {
		
		if(!PlayerPrefs.HasKey(Constants.cash))
		{
			PlayerPrefs.SetInt( Constants.cash , 1500);
		}
		
		
		if(!PlayerPrefs.HasKey(Constants.curnt_car))
		{
			PlayerPrefs.SetInt( Constants.curnt_car , 0);
		}
		
		
		
		// All four ownership flags are written only when car_0 has no key, so a fresh install owns
		// car 0 and has cars 1 to 3 locked.
		if(!PlayerPrefs.HasKey(Constants.car_0))
		{
			PlayerPrefs.SetInt(Constants.car_0 , 1);
			PlayerPrefs.SetInt(Constants.car_1 , 0);
			PlayerPrefs.SetInt(Constants.car_2 , 0);
			PlayerPrefs.SetInt(Constants.car_3 , 0);
		}
		
		if( !PlayerPrefs.HasKey( Constants.ControlType))
		{
			PlayerPrefs.SetInt( Constants.ControlType , 0);
		}
		
		if( !PlayerPrefs.HasKey( Constants.Controls))
		{
			PlayerPrefs.SetInt( Constants.Controls , 0);
		}
	}
	public static string ControlType = "type";

	public static string Controls = "contrls";

	  public static bool invincible;
	public static bool Magnetpower;

	public static bool Fuel;

	public static bool holdOtherPowerUps;
	public static bool Finished;
	// Update is called once per frame
	void Update () {
	
	}
}
