/*
 * Runs a gameplay scene: it shows either the first-run control chooser or the objectives panel,
 * sells power-ups for saved cash, and handles the pause, restart and menu buttons. When a level
 * ends it plays the matching music, unlocks the next level and pays a bonus. Start resets the
 * static Constants flags because they outlive scene loads. Control choices are saved to
 * PlayerPrefs and applied by showing the right or left on-screen control set.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class GameMangerScript : MonoBehaviour {

	public GameObject Right;
	public GameObject left;
	public GameObject starting;

	public AudioSource GP_music;
	public AudioSource LC_music;
	public AudioSource LF_music;






	public GameObject ControlPanel;	
	public GameObject objective_panel;

	public GameObject pausePanel;

	public GameObject lvlCompPanel;
	public GameObject lvlFaildPanel;

	public Text loss_Bonus;

	public GameObject Next_btn;

	int controlsType;
	int controls;

	/// <summary>
	/// Each purchase costs 200 here, 300 for fuel and 400 for a shield. It reads cash from
	/// PlayerPrefs, saves the reduced total before activating the item, and hides the starting
	/// panel. With too little cash, only the click sound plays.
	/// </summary>
	public void MagnetCall()
	{
		int cash = PlayerPrefs.GetInt( Constants.cash );
		if(cash >= 200)
		{
			FBX_Sound( );
			cash-=200;
			PlayerPrefs.SetInt( Constants.cash , cash );
			FindObjectOfType<shipScript>().ActivateMagnet();
			hideStarting();
		}
		else
		{
			FBX_Sound();
		}
	}
	public void FuelCall()
	{
		int cash = PlayerPrefs.GetInt( Constants.cash );
		if(cash >= 300)
		{
			FBX_Sound( );
			cash-=300;
			PlayerPrefs.SetInt( Constants.cash , cash );
			// The fuel purchase only re-reads the ship's Fuel value into the bar through
			// UpdateFuel.
			FindObjectOfType<FuelSystem>().UpdateFuel();
			hideStarting();
		}
		else
		{
			FBX_Sound();
		}
	}
	public void ShieldCall()
	{
		int cash = PlayerPrefs.GetInt( Constants.cash );
		if(cash >= 400)
		{
			cash-=400;
			PlayerPrefs.SetInt( Constants.cash , cash );
			FBX_Sound( );
			FindObjectOfType<shipScript>().ActivateShield();
			hideStarting();
		}
		else
		{
			FBX_Sound();
		}
	}




	void hideStarting()
	{
		starting.SetActive ( false );
	}

	void Awake()
	{
		starting.SetActive ( true );
		// Invoke runs on scaled time, so if the first-run panel sets timeScale to 0, this panel
		// stays up until time resumes.
		Invoke( "hideStarting" , 3.6f );

		// A missing key counts as a first run. applyControls later writes 0, so the control panel
		// is skipped on later runs.
		if (!PlayerPrefs.HasKey (Constants.first_TimeControlers)) {
			
			PlayerPrefs.SetInt (Constants.first_TimeControlers, 1);
		}

		if (PlayerPrefs.GetInt (Constants.first_TimeControlers) == 1) {
			
			Time.timeScale = 0;
			ControlPanel.SetActive (true);

		
		} else {

		
			Invoke ("Objectives", 0);
		}
	}
	public void Objectives()

	{

		objective_panel.SetActive (true);
		
		
	}

	// Use this for initialization
	void Start () {
	

		Constants.Finished = false;
		Constants.Fuel = false;

		Constants.invincible = false;
		Constants.Magnetpower = false;

		Constants.holdOtherPowerUps = false;

		AdManager.instence.InitialAds ();
		GP_music.Play ();
		LC_music.Stop ();
		LF_music.Stop ();


		


		controlsType = PlayerPrefs.GetInt( Constants.ControlType);
		controls = PlayerPrefs.GetInt ( Constants.Controls);

		// Type 0 uses on-screen buttons: Controls 0 shows the right set and 1 shows the left set.
		// Any other type hides both.
		if (controlsType == 0) {

			if(controls == 0)
			{
				left.SetActive( false);
				Right.SetActive( true);

			}
			else if(controls == 1)
			{
				left.SetActive( true);
				Right.SetActive( false);
			}
		}
		else
		{
			Right.SetActive(false);
			left.SetActive( false);
		}
		
		

		Invoke ("UpdateCrashes", 1f);

	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void Okay()

	{

		FBX_Sound ();
		Time.timeScale = 1;
		objective_panel.SetActive (false);
		
		
	}
	public void PauseButton()
	{
		FBX_Sound( );
		Time.timeScale = 0;
		pausePanel.SetActive( true );
	}
	public void ResumeButton()
	{
		FBX_Sound( );
		Time.timeScale = 1;
		pausePanel.SetActive( false );
	}
	public void RestartButton()
	{
		// Time scale is restored before loading, since pausing sets it to 0.
		Time.timeScale = 1;
		FBX_Sound( );
		Application.LoadLevel( "Gameplay" );
	}
	public void PauseRestartButton()
	{
		Time.timeScale = 1;
		FBX_Sound( );
		AdManager.instence.ShowInterstitial ();
		Application.LoadLevel( "Gameplay" );
	}
	public void MenuButton()
	{
		Time.timeScale = 1;
		FBX_Sound( );
		AdManager.instence.ShowUnityAd();
		Application.LoadLevel ( "Menu" );
	}
	public void Next_Level()
	{
		Time.timeScale = 1;

		FBX_Sound( );
		int lvl = PlayerPrefs.GetInt( Constants.current_levels );
		lvl ++ ;
		PlayerPrefs.SetInt( Constants.current_levels , lvl );
		
		loss_Bonus.text = "---";

		Application.LoadLevel( "Gameplay" );
	}
	public void LevelComplete()
	{
		GP_music.Stop ();
		LF_music.Stop ();
		LC_music.Play ();
		
		
		if( pausePanel.activeInHierarchy )
		{
			pausePanel.SetActive(false);
		}
		
		
		StartCoroutine (lvlCom ());
		
		int lvl = PlayerPrefs.GetInt( Constants.current_levels );

		int c = PlayerPrefs.GetInt( Constants.total_levels_unlocked );
		// A level unlocks the next one only when it is the highest unlocked level. With lvl 3 and
		// 3 unlocked, the count becomes 4, capped at 15.
		if(lvl == c)
		{
			if(c < 15)
			{
				c ++;
				PlayerPrefs.SetInt( Constants.total_levels_unlocked , c);
			}
		}
		// Level index 14 is the last of the fifteen bonus entries, so no next level is offered.
		if (lvl == 14) {
			Next_btn.SetActive( false );
		}
		
	}
	
	IEnumerator lvlCom()
	{
		// The panel must be active before CalculateBonus runs, because the bonus is chosen by
		// which panel is showing.
		yield return new WaitForSeconds(1.5f);
		lvlCompPanel.SetActive(true);
		CalculateBonus();

	}
	public void LevelFailed()
	{
		GP_music.Stop ();
		LC_music.Stop ();
		LF_music.Play ();
		
		if( pausePanel.activeInHierarchy )
		{
			pausePanel.SetActive(false);
		}
		
		lvlFaildPanel.SetActive(true);
		
		// On failure, the bonus is paid through gamePlayManager's CalculateBonus rather than this
		// class's method.
		GameObject.Find("gamePlayManager").GetComponent<gamePlayManager>().CalculateBonus();
		
		AdManager.instence.ShowInterstitial ();
		
	}
	public void CalculateBonus()
	{
		
		int lvl = PlayerPrefs.GetInt( Constants.current_levels );
		
		int Bonus = 0;
		
		// Winning on level index 2 adds 390, and losing adds 90. With neither panel active the
		// bonus is 0 and cash is written back unchanged.
		if(lvlCompPanel.activeInHierarchy)
		{
			if(lvl <= 14)
			Bonus+= Constants.Wining_Bonus[lvl];

		}
		else if(lvlFaildPanel.activeInHierarchy)
		{
			if(lvl <= 14)
			{

			}
			Bonus+= Constants.Lossing_Bonus[lvl];
			
			loss_Bonus.text = Bonus.ToString();
		}
		
		//add currency
		
		int cash = PlayerPrefs.GetInt( Constants.cash );
		
		print("cnt cash b4 = "  + cash);
		
		print("bonus = "  + Bonus);
		
		cash+= Bonus;
		
		print("cnt cash after = "  + cash);
		

		
		PlayerPrefs.SetInt( Constants.cash , cash );
		
		
		
	}

	public void UpdateCrashes()
	{
	}
	public void FBX_Sound( )
	{
		
		gameObject.GetComponent<AudioSource>().Play();
		
	}
	public void rightControls()
	{
		
		PlayerPrefs.SetInt( Constants.ControlType , 0 );
		PlayerPrefs.SetInt( Constants.Controls , 0 );
		applyControls ();
	}
	
	public  void leftControls()
	{
		
		PlayerPrefs.SetInt( Constants.ControlType , 0 );
		PlayerPrefs.SetInt( Constants.Controls , 1 );
		applyControls ();
	}
	
	public  void tiltControls()
	{
		
		PlayerPrefs.SetInt( Constants.ControlType , 1 );
		applyControls ();
	}
	void applyControls()
	{
		PlayerPrefs.SetInt( Constants.first_TimeControlers , 0 );	// controls are chosen: no longer a first run
		controlsType = PlayerPrefs.GetInt( Constants.ControlType);
		controls = PlayerPrefs.GetInt ( Constants.Controls);
		
		if (controlsType == 0) {
			
			if(controls == 0)
			{
				left.SetActive( false);
				Right.SetActive( true);
				
			}
			else if(controls == 1)
			{
				left.SetActive( true);
				Right.SetActive( false);
			}
		}
		else
		{
			Right.SetActive(false);
			left.SetActive( false);
		}
	}
}
