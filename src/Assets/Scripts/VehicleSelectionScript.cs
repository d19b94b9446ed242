/*
 * Runs the car selection screen. It steps through the vehicles and their spec panels, and shows
 * lock, price and buy controls for any car whose car_N key is 0. Buying spends saved cash to
 * unlock a car, and Select saves the shown car as the current one.
 */
using UnityEngine;
using UnityEngine.UI;

public class VehicleSelectionScript : MonoBehaviour {

	
	public GameObject lockImg;

	public GameObject[] specs;

	public GameObject[] vehicles;


	public Text price_txt;
	public string[] veh_price;


	public Text Available_cash;


	public GameObject Buy_button;
	public GameObject nxt_veh_btn;
	public GameObject prev_veh_btn;
	public GameObject Select_button;
	public GameObject Back_button;




	public GameObject price_bar;



	int Current_vehicle;
	// Use this for initialization
	void Start () 
	{
		// Starts on the saved car; the default 0 matches the car that is unlocked on first run.
		Current_vehicle = PlayerPrefs.GetInt ( Constants.curnt_car , 0);
		closeAllVehilces ();
		vehicles[Current_vehicle].SetActive( true );
		specs[Current_vehicle].SetActive( true );
		begin();
		showCurrency();
		checkIf_veh_Locked();

		Menu_Manager.firstPlay = true;
	}
	
	void begin( )
	{
		lockImg.SetActive (false);
		Buy_button.SetActive (false);
		price_bar.SetActive (false);
		Select_button.SetActive (true);
	}

	// Update is called once per frame
	void Update () {
	
	}
	void checkIf_veh_Locked()
	{
		// Keys car_0 to car_3 hold 1 for owned and 0 for locked; a missing key reads as 0 and
		// shows as locked.
		int i = PlayerPrefs.GetInt("car_" + Current_vehicle.ToString());
		
		print("res = " + i);
		if(i == 0)
		{
			Buy_button.SetActive (true);
			lockImg.SetActive(true);
			price_bar.SetActive (true);
			price_txt.text = veh_price[Current_vehicle].ToString();
			Select_button.SetActive (false);
			
			
		}
		else
		{
			begin ();
		}
		
	}
	
	public void Next_vehicle()
	{
		if(Current_vehicle < vehicles.Length - 1)
		{
			Current_vehicle ++;
			closeAllVehilces ();
			vehicles[Current_vehicle].SetActive( true );
			specs[Current_vehicle].SetActive( true );
			checkIf_veh_Locked();
		}
	}
	public void Previous_vehicle()
	{
		if(Current_vehicle > 0)
		{
			Current_vehicle --;
			closeAllVehilces ();
			vehicles[Current_vehicle].SetActive( true );
			specs[Current_vehicle].SetActive( true );
			checkIf_veh_Locked();
		}
	}
	
	
	void closeAllVehilces()
	{
		for(int i = 0 ; i < vehicles.Length ; i++)
			
		{
			vehicles[i].SetActive( false );
			// specs is indexed in step with vehicles, so it must be at least as long.
			specs[i].SetActive( false );
		}
	}

	public void Buy_Vehicle()
	{
		int price = 0;

		// TryParse sets price to 0 when the text is not a number.
		int.TryParse( veh_price[Current_vehicle] , out price);
		

		int cash = PlayerPrefs.GetInt( Constants.cash , 0);
		
		if ( cash >= price)
		{
			print("buy successfull..");
			cash -= price;
			// Cash is saved before the car is unlocked. The screen then refreshes the total and
			// swaps in the Select button.
			PlayerPrefs.SetInt( Constants.cash , cash );		
			PlayerPrefs.SetInt("car_" + Current_vehicle.ToString(), 1);
			showCurrency();
			checkIf_veh_Locked();
		}
		else
		{

		}
	}

	void showCurrency( )
	{
		
		int cnt_cash = PlayerPrefs.GetInt( Constants.cash);
		
		
		Available_cash.text = cnt_cash.ToString ();
	}
	

	public void Select()
	{
		
		// The Select button is hidden while a car is locked, so through the UI only owned cars are
		// saved.
		PlayerPrefs.SetInt( Constants.curnt_car , Current_vehicle );
	}

}
