using UnityEngine;

public class touchInputManager : MonoBehaviour {

	shipScript p;  // refference to player's ship's state
	
	[Tooltip("finger movement threshold")]
	public float delta; // finger movement threshold
	
	void Update () {	// is called every frame
	
	}
	

	public void setPlayer(GameObject newPlayer){  // sets up a player's ship's state
		p = newPlayer.GetComponent<shipScript>();
	}
}
