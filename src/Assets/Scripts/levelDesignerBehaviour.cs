using UnityEngine;
using System.Collections.Generic;

public class levelDesignerBehaviour : MonoBehaviour {

	Transform player;   // refference to player ships transform
	
	[Tooltip("Set size of a step, which level designer makes from one game element to another (in Z axis)")]
	public float stepSize; // size of a step, which level designer makes from one game element to another (in Z axis)
	
	[Tooltip("Set minimum number of barriers per one step")]
	public int minBarriersPerStep; // minimum number of barriers per one step
	
	[Tooltip("Set maximum number of barriers per one step")]
	public int maxBarriersPerStep;  // maximum number of barriers per one step
	
	[Tooltip("How much steps should be drawn when game starts")]
	public int numberOfStartSteps;   // how much steps should be drawn when game starts
	
	[Tooltip("An array of barriers")]
	public barrier[] barriers;		// an array of barriers
	
	float distanceMade;				// how much distance was made by level designer
	List<int> chances;				// percent of barriers appearance
	
	float playerPosition;			// position of player
	
	void Start () {					// is called once (used to get all of the refferences to needed elements)
		prepareBarriers();			// disables all of the barriers on start - prepares them for future appearances
	}
	
	void Update () {				// is called every frame
		if(player){					// if player is exist - tracks it's position
			checkForPlayer();
		}
	}
	
	void prepareBarriers(){			// disables all of the barriers on start - prepares them for future appearances
		chances = new List<int>();			// creates list of barriers
		for(int i=0;i<barriers.Length;i++){		//adds barrier chances to the list (more chances - more likely barrier appears)
			for(int j=0;j<barriers[i].chance;j++){
				chances.Add(i);
			}
			for(int j=0;j<barriers[i].poolSize;j++){	// creates a pool of barriers in accordance to poolSize variable
				GameObject b = (GameObject)Instantiate(barriers[i].prefab);
				barriers[i].pool.Add(b);
				if(barriers[i].speed>0 && !b.GetComponent<Rigidbody>()){   // creates a rigidbody component, if speed is not 0
					Rigidbody rb = b.AddComponent<Rigidbody>();
					rb.useGravity=false;
				}
				b.SetActive(false);										// disables all of the game objects
			}
		}
	}
	
	void drawBarriers(){			// takes an element from a pool in accordance to barrier's chance to appear
		int numberOfBarriersPerStep = Random.Range(minBarriersPerStep,maxBarriersPerStep);  //random determination of how much barriers begs to appear
		distanceMade+=stepSize;             // counts an interval, that was made between drwaing barriers
		
		for(int i=0;i<numberOfBarriersPerStep;i++){			// draws elements
			int index = chances[Random.Range(0,chances.Count)];  //takes a chance from a pull
			barrier b=barriers[index]; 			// determines the chosen barrier
			GameObject barrierObject = b.getBarrierObject();  //takes a barrier game object from a pool
			
			Vector3 pos = Random.insideUnitCircle*b.maxBarrierPosition;
			barrierObject.transform.position=new Vector3(pos.x,pos.y,distanceMade); // sets up barrier object's position
			
			Rigidbody rb = barrierObject.GetComponent<Rigidbody>();   // gives velocity to the rigidbody component of barrier game object
			if(rb){
			rb.velocity=Random.onUnitSphere * b.speed;
			}
		}
		
	}
	
	public void drawStartBarriers(){	// draws barriers on start of the game
		distanceMade=stepSize*3;
		playerPosition=0;
		for(int i=0;i<numberOfStartSteps;i++){	// draws the first steps
			drawBarriers();
		}
	}
	
	void checkForPlayer(){				// counts the position of a player
		if(playerPosition<=player.position.z){
			playerPosition+=stepSize;      // increases every interval, that was set a stepSize var
			drawBarriers();                // draws one more step ahead
		}
	}
	
	public void setPlayer(Transform newPlayer){    // sets up a player's ship's transform
		player=newPlayer;
	}
	
}

[System.Serializable]
public class barrier {				// used to solve an a certain element game object
	
	[Tooltip("Set barrier name")]
	public string name;				  // barrier name

	[Tooltip("Put barrier prefab here")]
	public GameObject prefab;		  //barrier prefab

	[Tooltip("Max distance from (0,0) position, whene barrier can be drawn")]
	public float maxBarrierPosition;  // max distance from (0,0) position, whene barrier can be drawn

	[Tooltip("Number of barrier gameObjects in a pool")]
	public int poolSize;			  // number of barrier gameObjects in a pool
	
	[Tooltip("A chance of a barrier to appear")]
	public float chance;			  // a chance of a barrier to appear

	[HideInInspector]
	public List<GameObject> pool;	  // barriers pool, consists only game objects
	
	[Tooltip("Set barrier's movement speed")]
	public float speed;				  // barrier's movement speed


	public GameObject getBarrierObject(){   // takes a game object from a pool
		
		GameObject go = pool[0];		
		pool.Remove(go);
		pool.Add(go);
		go.SetActive(true);
		for (int i = 0; i < go.transform.childCount; i++)
			go.transform.GetChild (i).gameObject.SetActive (true);
		return go;

	}
}
