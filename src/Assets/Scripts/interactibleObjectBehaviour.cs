using UnityEngine;

/// <summary>
/// An item on the track. When a Player-tagged collider enters it, it applies plusScore and
/// plusHealth, or grants a power-up chosen by its tag.
/// </summary>
public class interactibleObjectBehaviour : MonoBehaviour {
	
	[Tooltip("How much score will be achieved in case of collision with player's ship (can be negative)")]
	public float plusScore;					// how much score will be achieved in case of collision with player's ship (can be negative)
	
	[Tooltip("How much health will be achieved in case of collision with player's ship (can be negative)")]
	public float plusHealth;				// how much health will be achieved in case of collision with player's ship (can be negative)
	
	gamePlayManager gpm=null;					// refference to gamePlayManager script

	public GameObject playerr;
	float speed=500f;

	void OnEnable () {			// is called every time the object is enabled
		// The first check runs one second after enabling, then one runs every second.
		InvokeRepeating("CheckForCameraPosition",1,1);    // calls a check method every second
		
	}
	
	void CheckForCameraPosition(){        // checks object to be in the game (if its position is behind of a camera, than object is destroyed)	
		// Only items with plusScore exactly 1 are culled, and the parent is disabled, not this
		// object.
		if(plusScore == 1)
		{
		if(transform.position.z < Camera.main.transform.position.z){
			transform.parent.gameObject.SetActive(false);	// disables object
		
		}
		}
	}

	void Start()
	{
		// A Player-tagged object must exist when Start runs.
		playerr = GameObject.FindGameObjectWithTag("Player").gameObject;
		gpm=this.gameObject.findGPM();		// refference to gamePlayManager script
	}

	void Update()
	{
		// The magnet pulls only plusScore == 1 items within 300 units, at 500 units per second.
		// For example, at 50 fps each step is 10 units.
		if(plusScore == 1 && Constants.Magnetpower == true)
		{
			float step = speed * Time.deltaTime;
			float distanceThroughCode = Vector3.Distance(this.transform.position,playerr.transform.position);
			if(distanceThroughCode<300 && Constants.Magnetpower == true){
			transform.position = Vector3.MoveTowards(transform.position, playerr.transform.position, step);
			}
		}
	}

	void OnTriggerEnter( Collider player ){    // taps into collision with player's ship
		if(player.gameObject.tag=="Player"){      // applies the plusScore and plusHealth to the states of a player
			if(plusScore!=0){						  // if plusScore is not equals to 0, adds score to the player
				gpm.applyScore(plusScore);
			}
			// Healing goes straight to shipScript, while damage below goes through SendMessage.
			if(plusHealth>0){					
				player.gameObject.GetComponent<shipScript>().applyDamage(plusHealth); // if plusHealth is positive, adds health to the player
				
			}
			// Disabling does not stop this method, so the checks below still run.
			gameObject.SetActive(false);						  // disables the game object
			// While invincible, negative health is ignored, but the item is still consumed.
			if(plusHealth<0 && !Constants.invincible){										  // if plusHealth is negative and the ship is not invincible
				Debug.Log("=====================");					  
				player.gameObject.GetComponent<shipScript>().My_Camerashake();
				player.gameObject.SendMessage("applyDamage", plusHealth, SendMessageOptions.DontRequireReceiver);      // applies damage to the player's ship
				gameObject.SetActive(false);					  // disables the game object
			}
			// Power-ups are recognised by tag, and only when both values are zero.
			if(gameObject.tag == "shield" && plusScore==0 && plusHealth == 0)
			{
				player.GetComponent<shipScript>().ActivateShield();
			}
			if(gameObject.tag == "magnet" && plusScore==0 && plusHealth == 0)
			{
				player.GetComponent<shipScript>().ActivateMagnet();
			}
			if(gameObject.tag == "fuel" && plusScore==0 && plusHealth == 0)
			{
				player.GetComponent<FuelSystem>().UpdateFuel();
			}
		}
	}

}
