/*
 * Drives the main menu by switching between canvases: index 0 is the main menu, 1 is the car
 * screen reached by Play, and 2 is level selection and loading. It shows a promotional panel once
 * per app run and stores the chosen level and control settings in PlayerPrefs. It loads the
 * Gameplay scene asynchronously with a progress bar. The active vehicle plane is remembered across
 * visits to the car screen.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using UnityEngine.SceneManagement;

public class Menu_Manager : MonoBehaviour {

	public GameObject[] planes;

	public GameObject ad_panel;

	public GameObject setings;

	public AudioSource Menu_sound;

	public GameObject[] Canvas;

	public GameObject Exit_Panel;

	AsyncOperation async;
	public Image loadingBar;

	int activePlane;

	public static bool firstPlay;
	void Awake()
	{
		// firstPlay stays false until VehicleSelectionScript.Start sets it, so the planes are only
		// toggled after the car screen has run once.
		firstPlay = false;
		activePlane = 0;
		Time.timeScale = 1;
		print(" M-M ");
	}
	
	// Use this for initialization
	void Start ()
	{
		// cross_ad_panel is static and starts at 1, so the panel appears on the first menu load
		// only and stays hidden after returning from gameplay.
		if( Constants.cross_ad_panel == 1)
		{
			Constants.cross_ad_panel = 0;
			ad_panel.SetActive( true );
		}
		else
		{
			ad_panel.SetActive( false );
		}


		AdManager.instence.InitialAds ();
		Menu_sound.Play();
		Start_Game();
		check_locked_levels();

	}

	void Start_Game()
	{
		close_All();
		Canvas[0].SetActive(true);

	}

	void close_All()
	{
		for(int i =0; i < Canvas.Length; i++)
		{
			Canvas[i].SetActive(false);
		}
	}

	public void Play()
	{
		FBX_Sound();

		close_All();

		AdManager.instence.ShowChartBoost ();


		if (firstPlay)
		{
			for(int i = 0; i < planes.Length; i++)
			{
				planes[i].SetActive (false);
			}
			planes[activePlane].SetActive (true);
		}
		
		Canvas[1].SetActive(true);
	}

	public void Goto_lvl_selction()
	{
		FBX_Sound(); 
	close_All();
		Canvas [2].SetActive (true);
	}

	public void Goto_Loading_Scene()
	{
		FBX_Sound(); 

		close_All();
		Canvas [2].SetActive (true);


		AdManager.instence.ShowInterstitial ();
		print( "LOADING LEVEL>.....!!");
		StartCoroutine ( wait_a_sec() );
	}

	/// <summary>
	/// Loading starts half a second after the level canvas is shown. The delay uses scaled time,
	/// which Awake reset to 1.
	/// </summary>
	IEnumerator wait_a_sec()
	{
		yield return new WaitForSeconds ( 0.5f );
		StartCoroutine(LoadScene());
	}

	 void Update () 
	{
		// Escape opens the exit prompt only while the main menu canvas is showing.
		if(Input.GetKeyDown (KeyCode.Escape) && Canvas[0].activeInHierarchy ) 
		{
			Exit_Panel.SetActive( true );
		}

	}

	public void Tick_ad()
	{
		FBX_Sound();
		Constants.cross_ad_panel = 0;
		Application.OpenURL ("https://play.google.com/store/apps/details?id=YOUR_CROSS_PROMO_APP_ID");
	}

	public void Cancel_ad()
	{
		FBX_Sound();

		ad_panel.SetActive (false);
		Constants.cross_ad_panel = 0;
	}

	public void MoreAps()
	{
		FBX_Sound();

		Application.OpenURL ("https://play.google.com/store/apps/dev?id=YOUR_DEVELOPER_ID");
	}

	public void RateUs()
	{
		FBX_Sound();

		Application.OpenURL ("https://play.google.com/store/apps/details?id=YOUR_APP_ID");
	}
	public void FBX_Sound( )
	{
		
		gameObject.GetComponent<AudioSource>().Play();
		
	}
	public void Yes_exit()
	{
		FBX_Sound();
		Application.Quit();

	}
	public void No_exit()
	{
		FBX_Sound();
		Exit_Panel.SetActive( false );
	}

	void close_slct()
	{
	}

		//load Level

	public void Load_Level( int lvl)
	{
		
		
		FBX_Sound();

		// Only the level index is saved here; loading happens separately through
		// Goto_Loading_Scene.
		PlayerPrefs.SetInt( Constants.current_levels , lvl );
		
		close_slct ();

	}

	void check_locked_levels()
	{
		int unlockedLevels = PlayerPrefs.GetInt( Constants.total_levels_unlocked);

	}

	public void Locked_Lvls_Hover()
	{
		close_slct ();
	}

	public void Back_toMenu()
	{
		// The last active plane is recorded before all planes are hidden, so Play can show it
		// again.
		for(int i = 0 ; i < planes.Length ; i ++)
		{
			if(planes[i].activeInHierarchy)
			{
				activePlane = i;
			}
			planes[i].SetActive(false);
		}
		FBX_Sound();
		Start_Game();
	}

	public void Back_to_CarSelction()
	{
		FBX_Sound();

		Play();
	}

	IEnumerator LoadScene()
	{
		int level_toLoad = PlayerPrefs.GetInt( Constants.current_levels );

		async = SceneManager.LoadSceneAsync( "Gameplay" );
		
		Time.timeScale = 1;
		
		while(!async.isDone)
		{
			if(loadingBar)
			{
				// The bar is refreshed once per frame until the scene has loaded, and it is
				// skipped when no bar is assigned.
				loadingBar.fillAmount = async.progress;
			}
			yield return null;
		}
	}


	public void rightControls()
	{

		FBX_Sound();
		// These write the same keys that GameMangerScript reads, so the choice applies when the
		// next gameplay scene starts.
		PlayerPrefs.SetInt( Constants.ControlType , 0 );
		PlayerPrefs.SetInt( Constants.Controls , 0 );
		setings.SetActive (false);
	}
	
	public  void leftControls()
	{
		FBX_Sound();
		PlayerPrefs.SetInt( Constants.ControlType , 0 );
		PlayerPrefs.SetInt( Constants.Controls , 1 );
		setings.SetActive (false);
	}
	
	public  void tiltControls()
	{
		FBX_Sound();
		PlayerPrefs.SetInt( Constants.ControlType , 1 );
		setings.SetActive (false);
	}

	public void Setingss()
	{
		FBX_Sound();
		setings.SetActive (true);
	}





}
