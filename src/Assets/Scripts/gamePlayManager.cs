using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Runs one play session: spawns the chosen ship, wires it to the camera, input managers and level
/// designer, and keeps score and distance. Records are kept in PlayerPrefs.
/// </summary>
public class gamePlayManager : MonoBehaviour {
	
	public Text scoreFinal;
	public Text distanceFinal;

	public Endless Gametrack;

	[Tooltip("put player ship prefab here")]
	public GameObject[] shipPrefab;	// put player ship prefab here
	[Tooltip("put game buttons container here")]
	public GameObject gameUI;		// put game buttons container here
	[Tooltip("put menu container here")]
	public GameObject menu;			// put menu container here
	[Tooltip("put inGame menu container here")]
	public GameObject inGameMenu;	// put inGame menu container here
	[Tooltip("put level designer here")]
	public levelDesignerBehaviour ld; // put level designer here
	[Tooltip("put game sounds here")]
	public AudioClip[] gameSounds;	// put game sounds here
	[Tooltip("put background music tracks here")]
	public AudioClip[] bgm;			// put background music tracks here
		[Tooltip("")]
		public string rateUrl;
	AudioSource au;					// cache for AudioSource component (SFX)
	AudioSource bgmau;				// cache for AudioSource component (BGM)
	GameObject player;					// cache for ship object

	GameObject[] inputManagers;		// cache for Input Manager objects

	float score;  					 // points of the game player has achieved
	[Tooltip("put score bar here")]
	public Text scoreBar;			 // refference to score text
	
	[Tooltip("put distance bar her")]
	public Text distanceBar;		// refference to distance text
	
	[Tooltip("put health bar her")]
	public Text healthBar;			// refference to health text
	
	

	
	int enemiesKilled;				// how many and what kind of enemies player has destroyed (for future developing of a game)
	
	float distance;					// used to count distance, which ship made since the start
	float maxDistance;				// used to remember the maximum distance ship has made

	int curntShip;

	/// <summary>
	/// The ship spawns here, and distance is measured from this z, so a fresh run starts at
	/// distance 0.
	/// </summary>
	Vector3 startPosition = Vector3.forward*100;

	bool audioOn = true;			// used to determine is audio on, plays sound, if true

	void Start () {				// is called once (used to get get refferences to variables)
		
		// Used as an index into shipPrefab, so the stored value must be below shipPrefab.Length.
		// It reads 0 when the key was never saved.
		curntShip=PlayerPrefs.GetInt(Constants.curnt_car);
	
		// Both sources are added at runtime, so the object needs no AudioSource of its own.
		au = gameObject.AddComponent<AudioSource>();  // cache for AudioSource component (SFX)
		au.playOnAwake=false;
		au.loop=false;
		
		bgmau = gameObject.AddComponent<AudioSource>(); // cache for AudioSource component (BGM)
		bgmau.volume=0.5f;
		bgmau.playOnAwake=false;
		bgmau.loop=true;
		
		// Collected once, before startGame sends them the ship. Input managers created later never
		// receive setPlayer.
		inputManagers = GameObject.FindGameObjectsWithTag("inputManager"); // cache for Input Manager objects
		
		maxDistance=PlayerPrefs.GetFloat("maxDistance");		// refference to ship states - maxDistance, refreshes every new record
		
		// Must come after the audio sources and inputManagers are cached, because startGame uses
		// both.
		startGame();		// calls a StartGame method, which starts the game
	StartCoroutine(startTrackLater());	
	}

	IEnumerator startTrackLater()
	{
// WaitForSeconds runs on scaled time, so the track start waits while timeScale is 0.
yield return new WaitForSeconds(0.3f);	
Gametrack.StartTrack();
	}

	void FixedUpdate () {	// called every physycs frame
		// Unity's bool check on a GameObject is false once the object has been destroyed.
		if(player){			// if ship is alive, than counts the distance
			refreshDistanceBar();
		}
	}

	void refreshDistanceBar(){ // counts the distance, which ship made since the start
		// One displayed unit is 100 world units. For example, z = 600 gives (600 - 100) / 100 = 5.
		distance=(player.transform.position.z-startPosition.z)/100;    // distance equals to z position 
		distanceBar.text=distance.ToString("0");  // convert distance into string
	}

	/// <summary>
	/// The high score is saved on every change, so it is kept even if fail() never runs. A negative
	/// plusMoney lowers the score. gameSounds must have at least one element.
	/// </summary>
	public void applyScore(float plusMoney){ // adds to player's score  
		score+=plusMoney;
		float maxScore=PlayerPrefs.GetFloat("maxScore");
		if(score>maxScore){
			maxScore=score;
			PlayerPrefs.SetFloat("maxScore",maxScore);
		}
		scoreBar.text=score.ToString();  // print on the screen
		playOnce(gameSounds[0]);
	}

	public void refreshHealthBar(float health){  // refreshes health bar
		healthBar.text=("Health: "+health);  // print on the screen
	}
	
	// standalone functions called from UI buttons:
	
	public void startGame(){  		 // put element in UI container
		
		player = (GameObject)Instantiate(shipPrefab[curntShip],startPosition,Quaternion.identity); // creates a ship
		Camera.main.transform.parent.gameObject.GetComponent<cameraBehaviour>().setPlayer(player.transform); // sends transform to the main camera
		player.GetComponent<shipScript>().prepareShip(); // prepares all of the parameters for a ship
		foreach(GameObject go in inputManagers){					// sends Player's ship's state to input managers
			go.SendMessage("setPlayer", player);
		}
		ld.setPlayer(player.transform);								// sends Player's ship's transform to the LevelDesignerBehaviour
		ld.drawStartBarriers();										// draws game elements on the scene
		
		gameUI.SetActive(true);				// enables container
		menu.SetActive(false);				// disables unnecessary  container
		inGameMenu.SetActive(false);		// disables unnecessary  container
		
		// Undoes a pause of 0 set by openInGameMenu.
		Time.timeScale=1f;					// plays the game
		if(bgm.Length>0){
			bgmau.Stop();						// stops previous track
			bgmau.clip=bgm[Random.Range(0, bgm.Length)];	// selects a clip
			bgmau.Play(); 						// plays the music track
		}
	}
	
	/// <summary>
	/// Reuses the ship made by startGame, which must have run first.
	/// </summary>
	public void restartLevel(){				// puts new element in the scene
		
		if(bgm.Length>0){
			bgmau.Stop();						// stops previous track
			bgmau.clip=bgm[Random.Range(0, bgm.Length)];	// selects a clip (music track)
			bgmau.Play(); 						// plays the music track(
		}
		
		player.transform.position=startPosition;			// moves the ship to it's start position
		player.SetActive(true);								// adds to scene
		player.GetComponent<shipScript>().restart(); 		// restarts ships states
		
		gameUI.SetActive(true);		   	// enables container
		menu.SetActive(false);         // disables unnecessary container
		inGameMenu.SetActive(false);   // disables unnecessary container
		
		ld.drawStartBarriers();			// draws game elements on the scene
		
		score = 0;  					// zeroing out the score
		
		Time.timeScale=1f;				// plays the game
	}
	
	/// <summary>
	/// Reloading the scene discards all session state. Only PlayerPrefs values survive.
	/// </summary>
	public void openMenu(){			 // reloads the current level
		Application.LoadLevel(Application.loadedLevel);
	}
	
	public void openInGameMenu(){		// opens the in-game menu
		Time.timeScale=0f; 				// freezes the game  
		gameUI.SetActive(false);		// disables unnecessary container
		inGameMenu.SetActive(true);		// enables container
		menu.SetActive(false);			// disables unnecessary container
		bgmau.Pause();					// pauses the music track
	}
	
	public void backToMenu(){		 // reloads the current level
		
		Application.LoadLevel(Application.loadedLevelName);
		
	}
	
	public void resumeGame(){		 // resumes the game
		
		gameUI.SetActive(true);		// enables container
		menu.SetActive(false);		// disables unnecessary container
		inGameMenu.SetActive(false);// disables unnecessary container
		
		Time.timeScale=1f;			// plays the game
		
		bgmau.UnPause();			// plays the music track
	}
	
	/// <summary>
	/// The distance record is written only here, unlike the score record.
	/// </summary>
	public void fail(){				// is called, when player is failed (killed)
		
		if(maxDistance<distance){			// applies state changes, if player got new record
			PlayerPrefs.SetFloat("maxDistance",distance);
			maxDistance=distance;
		}
		
		bgmau.Stop();                    // stops the music
		
		playOnce(gameSounds[1]);		// plays sound 
		
		// The one-second delay runs on scaled time while timeScale is still 1. It lets the fail
		// sound start before openInGameMenu freezes the game.
		Invoke("openFailMenu", 1); 		// calls a method after 1 second
	}
	
	public void openFailMenu(){				// calls when player is failed (killed)
		openInGameMenu();				// opens in-game menu
	}
	
	public void quit(){					// calls Quit method, which closes the app
		Application.Quit();
	}
	
	/// <summary>
	/// Only sources that exist at this moment are muted. A source added afterwards keeps its own
	/// volume.
	/// </summary>
	public void disableAudio(){			// disables audio
		audioOn=false;					// audio is off 
		AudioSource[] allAudioSources=FindObjectsOfType(typeof(AudioSource)) as AudioSource[];
		for(int i=0;i<allAudioSources.Length;i++){
			allAudioSources[i].volume=0;
		}
	}
	

	/// <summary>
	/// The float score is truncated and then multiplied. For example, 37.6 becomes 37 * 10 = 370.
	/// Each call adds to the saved cash again.
	/// </summary>
	public void CalculateBonus()
	{
		int score=(int)this.score * 10;
		scoreFinal.text = this.score.ToString()+" X  10  = "+score.ToString();
		int distance = (int)this.distance;
		distanceFinal.text = distance.ToString()+"\nMax distance: "+maxDistance.ToString();
		int CalculatedScore = PlayerPrefs.GetInt(Constants.cash);
		CalculatedScore =CalculatedScore + score;
		PlayerPrefs.SetInt(Constants.cash,CalculatedScore);
	}
	public void rate(){
		Application.OpenURL(rateUrl);
	}
	

	public void muteAudio(){		// enables or disables audio
		if(audioOn){				// removes volume if audio is in
			disableAudio();
		}
		else{						// adds volume if audio is out
			enableAudio();
		}
	}

	public void enableAudio(){			// enables audio
		audioOn=true;					// audio is on
		AudioSource[] allAudioSources=FindObjectsOfType(typeof(AudioSource)) as AudioSource[]; // adds volume
		for(int i=0;i<allAudioSources.Length;i++){
			// Music goes back to the 0.5 set in Start; every other source goes to 1.
			if(allAudioSources[i]==bgmau){
				allAudioSources[i].volume=0.5f;
			}
			else{
			allAudioSources[i].volume=1;
			}
		}
	}

	public void playOnce(AudioClip sound){       // plays SFX at audio source
		if(sound){
			au.PlayOneShot(sound);
		}
	}
	
	

}

public static class ExtensionMethods
{ 
	/// <summary>
	/// The receiver is not used. The lookup needs an active object named exactly "gamePlayManager",
	/// otherwise GetComponent is called on null and throws.
	/// </summary>
	public static gamePlayManager findGPM(this GameObject go){
	    return GameObject.Find("gamePlayManager").GetComponent<gamePlayManager>();
	}
}
