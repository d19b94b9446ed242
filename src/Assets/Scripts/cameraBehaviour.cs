using UnityEngine;

public class cameraBehaviour : MonoBehaviour {

	Transform player;         // gets refference to the player gameObject
	
	[Tooltip("distance from player's ship to camera on Z axis")]
	public float offset;	  // distance from player's ship to camera on Z axis

	[Tooltip("max distance from player's ship to camera on Z axis while ship has turbo enabled")]
	public float turboOffset; // max distance from player's ship to camera on Z axis while ship has turbo enabled
	
	[Tooltip("speed of camera zooming out when ship turns on turbo")]
	public float zoomOutSpeed;	// speed of camera zooming out when ship turns on turbo
	
	[HideInInspector]
	public bool turboOn;	    // returns true, if ship has turbo enabled
	float extraOffset;			// additional offset when ship is moving

	void Update () {			// is called every frame
		if(player){		
			followPlayer();	// apply movement with offset
		}
	}

	void followPlayer(){	// applies movement with offset
		if(turboOn){	    // zooms camera out, if turbo is enabled
			if(player.position.z - transform.position.z < turboOffset){
				extraOffset += zoomOutSpeed;
			}
		}
		else{               // zooms camera in, if turbo is disabled
			if(player.position.z - transform.position.z > offset){
				extraOffset -= zoomOutSpeed;
			}
		}
		transform.position=new Vector3(0,0,player.position.z - (offset+extraOffset));	// applies movement with offset
	}
	
	void OnTriggerEnter(Collider other){  // deactivates all objects which are touching a collider of a main camera
		other.gameObject.SetActive(false);
	}
	
	public void setPlayer(Transform newPlayer){	 // sets up a player's transform
		player=newPlayer;
	}
}
