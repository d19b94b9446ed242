using UnityEngine;

public class destroyableObjectBahviour : MonoBehaviour {
	
	[Tooltip("put number of health points here")]
	public float health;			  // healsth points of an object (should be positive)
	
	[Tooltip("put prefab of an object, which will be blown around, if this object crashes")]
	public GameObject piecePrefab;	  // a prefab of an object, which will be blown around, if this object crashes
	GameObject[] piecePool;		  	  // a pool of blown pieces, that are crashed with this object
	
	[Tooltip("Set number of pieces to be thrown if object crashes")]
	public int piecePoolSize;		  // number of pieces to be thrown if object crashes
	
	[Tooltip("How much does player achieve score points if this object is destroyed")]
	public float scoreForDestroy;     // how much does player achieve score points if this object is destroyed

	void Start () {				  // is called once - on start of the game
		preparePieces();          // prepares a pool of pieces to be thrown around if this object is destroyed
	}
	
	public virtual void applyDamage(float plusHealth){	// applies a specific value of damage to this object
		health += plusHealth;							// if plusHealth is positive - counts it as health, if plusHealth is negative - counts it as damage
		if(health <= 0){								// if object runs out of health - it is destroyed
			die();
		}
	}
	
	public void preparePieces(){				// prepares a pool of pieces to be thrown around if this object is destroyed
		piecePool=new GameObject[piecePoolSize];			// creates pool with the number of piecePoolSize
		for(int i=0;i<piecePoolSize;i++){
			GameObject p = (GameObject)Instantiate(piecePrefab);   // creates a game object
			piecePool[i]=p;							     // adds it to a pool                 
			p.SetActive(false);							 // disables the object
		}
	}
	
	public virtual void die(){							 // is called when object's health <= 0
		for(int i=0;i<piecePoolSize;i++){				 // activate all pieces
			GameObject p = piecePool[i];				 // take a piece from a pool
			p.transform.position=this.transform.position; // move the piece to this object's position
			p.SetActive(true);							 // activate counted pieces
			p.GetComponent<Rigidbody>().velocity=Random.onUnitSphere*10f;  // add velocity for this pieces
		}
		Constants.Finished = true;
		GameObject.Find("GameManager").GetComponent<GameMangerScript>().LevelFailed();
		this.gameObject.findGPM().applyScore(scoreForDestroy); // apply score of a destroyed object
		this.gameObject.SetActive(false);	 // destroy (deactivate) object itself
	}
	
	
}
