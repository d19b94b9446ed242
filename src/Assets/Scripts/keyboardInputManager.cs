using UnityEngine;

public class keyboardInputManager : MonoBehaviour {

	shipScript player;  // refferrence to player's ship's state

	float h;            // cache for Input manager (keyboard or smth. else)
	float v;
	
	void Update () {	 // is called multi-time at every frame
		
		
		if(player){         // checks that player is existing
			
			//get input axis and normalize it(make it's lenght equals one)
			if(PlayerPrefs.GetInt(Constants.ControlType)==0){
				h=CnControls.CnInputManager.GetAxis("Horizontal");
				v=CnControls.CnInputManager.GetAxis("Vertical");
			}
			
			else{
				h=Input.acceleration.x;
				v=Input.acceleration.y;
				
			}
			
			Vector2 d=new Vector2(h,v).normalized;  
			
			player.move(d); // Applies moving from a keyboard or something else
			
			
			if(Input.GetKey(KeyCode.A) || (h == -1 && v == 0) ){    // if A was pressed, move left
				Debug.Log("A");
				player.move(-Vector2.right);
			}
			else if(Input.GetKey(KeyCode.D) || (h == 1 && v == 0)){    // if D was pressed, move right
				Debug.Log("D");
				player.move(Vector2.right);
			}
			else if(Input.GetKey(KeyCode.W) || (h == 0 && v == 1)){    // if W was pressed, move up
				Debug.Log("W");
				player.move(Vector2.up);
			}
			else if(Input.GetKey(KeyCode.S) || (h == 0 && v == -1)){   // if S was pressed, move down
				Debug.Log("S");
				player.move(-Vector2.up);
			}
			
			
			if(player && h==0 && v==0){  // if no key or pin was pressed, runs a method noInput
				player.noInput();
			}
			
			if(Input.GetKeyDown(KeyCode.LeftShift) || Input.GetKeyDown(KeyCode.RightShift)){ // if shift or right shift was pressed, runs a method enableTurbo
				player.enableTurbo();
			}
			else if(Input.GetKeyUp(KeyCode.LeftShift) || Input.GetKeyUp(KeyCode.RightShift)){ // if shift or right shift was unpressed, runs a method disableTurbo
				player.disableTurbo();
			}
			if(Input.GetKeyDown(KeyCode.Space)){  // if space was pressed, run a method shoot
				player.shoot();
			}
		}
	}
	
	public void UP(){
		player.disableTurbo();
	}
	
	public void DOWN(){
		player.enableTurbo();
	}
	
	public void setPlayer(GameObject newPlayer){  // sets up a player's ship's state
		player = newPlayer.GetComponent<shipScript>();
	}
}
