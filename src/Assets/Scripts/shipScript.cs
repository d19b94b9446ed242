using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// The player's ship. It drives forward motion, side movement inside a border, roll, turbo, a
/// pooled gun and power-up timers.
/// </summary>
public class shipScript : destroyableObjectBahviour {		// it's a player's ship

	[Tooltip("Set damage, which ship gets from collision with barriers (asteroids)")]
	public float damageFromCollision; 	// damage, which ship gets from collision with barriers (asteroids)
	
	[Tooltip("Set maximum distance from (0,0) position, which ship can make")]
	public Vector2 border;				// maximum distance from (0,0) position, which ship can make
	
	[Tooltip("Forward movement speed")]
	public float forwardSpeed;			// forward movement speed 
	
	[Tooltip("Acceleration, which ship makes while turbo is enabled")]
	public float turboAcceleration;     // acceleration, which ship makes while turbo is enabled
	
	[Tooltip("Max speed ship can make while turbo is enabled")]
	public float turboForwardSpeed;     // max speed ship can make while turbo is enabled
	
	[Tooltip("Acceleration of a side movement (used to make movement more smooth)")]
	public float sideAcceleration;		// acceleration of a side movement (used to make movement more smooth)
	
	[Tooltip("Speed of ship rotation while it moves X axis")]
	public float rotationSpeed; 		// speed of ship rotation while it moves X axis
	
	[Tooltip("Max angle ship can make while rotating")]
	public float maxRotation;			// max angle ship can make while rotating
	
	[Tooltip("Refference to a child gameObject, which is used to achieve visual turbo effect")]
	public GameObject[] turbo;			// refference to a child gameObject, which is used to achieve visual turbo effect

	[Tooltip("Set an array of transform objects to determine a places, where ammo will be shooted from")]
	public Transform[] gunPoints; 		
	[Tooltip("Put ammo prefab here")]
	public GameObject ammo;				
	[Tooltip("Number of ammo in a pool")]
	public int numberOfAmmo;			
	[Tooltip("Set shoot power here, be sure to make it bigger than turboForwardSpeed")]
	public float shootPower;			
	List<GameObject> ammoPool = null; 
	
	[Tooltip("Put shot sound here")]
	public AudioClip shotSound;			
	[Tooltip("Put collision sound here")]
	public AudioClip collisionSound;	

	Rigidbody rb;						
	Animator an;						
	AudioSource ao;						

	bool accelerating;					
	float acceleration;					
	cameraBehaviour cam;				
	gamePlayManager gpm;
	public GameObject Shield;
	public float ShieldTime;
	public float MagnetTime;
	public float Fuel; 
	void Update () { // Player's movement method
		moveForward();
	}
	
	void moveForward(){  // ship moves forward with a forwardSpeed and an extra acceleration, if turbo was turned on. After that is decelerating until it will be at it's normal forwardSpeed
		
		// The value changes by turboAcceleration once per frame, with no deltaTime. For example, a
		// step of 2 and a cap of 10 take 5 frames up and 5 down, and it can pass the cap by up to
		// one step.
		if(accelerating && acceleration < turboForwardSpeed){
			acceleration+=turboAcceleration;
			
		}
		else if(acceleration>0){
			acceleration-=turboAcceleration;
		}
		else{
			acceleration=0;
		}
		
		rb.velocity=new Vector3(rb.velocity.x, rb.velocity.y, forwardSpeed+acceleration);
		

	}
	
	public void prepareShip(){	// Prepares some states of a ship
		rb = gameObject.GetComponent<Rigidbody>();		//caches for needed components
		// The border is made relative to the spawn point, so prepareShip must run only once per
		// ship.
		border+=(Vector2)transform.position;
		ammoPool = new List<GameObject>();
		// shoot always takes ammoPool[0], so numberOfAmmo must be at least 1.
		for(int i=0;i<numberOfAmmo;i++){				//creates a pool of ammo
			GameObject a = (GameObject)Instantiate(ammo);
			a.SetActive(false);								// and disables them
			ammoPool.Add(a);								// adds it to a pool
		}
		preparePieces();								// prepares a pool of pieces to be thrown around if ship is destroyed by a player's will
		cam = Camera.main.transform.parent.gameObject.GetComponent<cameraBehaviour>();
		an = Camera.main.GetComponent<Animator>();
		gpm = this.gameObject.findGPM();
		ao = gameObject.GetComponent<AudioSource>();
	}
	
	public void move(Vector2 direction){  // Applies changes to the player's ship when Walk method is called. Is called from an input manager
		
		// && binds tighter than ||. A push is allowed only while the ship is inside the border on
		// that side.
		if(direction.x>0 && transform.position.x < border.x || direction.x<0 && transform.position.x > -border.x){ // if the invoked direction vector's X is positive, then velocity
			rb.velocity+=Vector3.right*direction.x*sideAcceleration*Time.deltaTime;  					 // will be increased in this direction
		}
		else{
			rb.velocity = new Vector3(0,rb.velocity.y,rb.velocity.z);  // otherwise, velocity in this direction will be decreased
		}
		if(direction.y>0 && transform.position.y < border.y || direction.y<0 && transform.position.y > -border.y){  // same operation is applying to the Y vector's direction
			rb.velocity+=Vector3.up*direction.y*sideAcceleration*Time.deltaTime;
		}
		else{
			rb.velocity = new Vector3(rb.velocity.x ,0 ,rb.velocity.z);
		}
		
		// d is the opposite sign of x, so right input rolls toward negative z. Zero input gives 0
		// and leaves the rotation alone.
		int d=-(direction.x.CompareTo(0));  // sign of direction vector's X 
		// rotation.z is the quaternion component sin(angle/2), not degrees. For example, a 20°
		// roll gives about 0.174, which compares to maxRotation as 17.4.
		if((d==1 && rb.rotation.z*100<maxRotation) || (d==-1 && rb.rotation.z*100>-maxRotation)){ // according to a sign determines a rotation
			rb.MoveRotation(rb.rotation*Quaternion.Euler(0,0,rotationSpeed*Time.deltaTime*d));
		}
	}
	
	public void enableTurbo(){ // enables turbo
		accelerating = true;
		for(int i=0;i<turbo.Length;i++){ // plays visual effect of turbo
			turbo[i].SetActive(true);
		}
		cam.turboOn = true;  // extra movement of camera
	}
	
	public void disableTurbo(){ // disables turbo
		accelerating=false;
		for(int i=0;i<turbo.Length;i++){ // stops visual effect of turbo
			turbo[i].SetActive(false);
		}
		cam.turboOn = false; // extra movement of camera
	}
	
	public void shoot(){				// shoots from all guns that were set up in gunPoints array
		for(int i=0;i<gunPoints.Length;i++){  // for every gun one ammo
			// The front round is reused and moved to the back, so the oldest shot is recycled
			// first. With fewer rounds than gunPoints, one shot reuses the same round.
			GameObject go=ammoPool[0];  // takes an ammo from a pool
			
			
			go.transform.position=gunPoints[i].position; // put ammo at the position of a gun
			go.SetActive(true); // sets up active to ammo
			go.GetComponent<Rigidbody>().velocity=Vector3.forward*shootPower; // gives it the velocity for shooting
			
			ammoPool.Remove(go); // sends it to a bottom of a pool stack
			ammoPool.Add(go);
			
		}
		ao.PlayOneShot(shotSound);  // plays shot sound
	}

	public void noInput(){					//rotationally brings the ship to the neutral position, if no player's input is set

		float z = rb.rotation.z;

		int d=-(z.CompareTo(0)); 
		// 0.01 of the quaternion z is about 1.15° of roll.
		if(Mathf.Abs(z)>0.01f){
			rb.MoveRotation(rb.rotation*Quaternion.Euler(0,0,rotationSpeed*Time.deltaTime*d));
		}
		Vector2 velocity = rb.velocity; 
		if(velocity.x>0 && transform.position.x > border.x || velocity.x<0 && transform.position.x < -border.x){  // if ship goes out of it's moving border, stops it
			rb.velocity = new Vector3(0,rb.velocity.y,rb.velocity.z);
		}
		if(velocity.y>0 && transform.position.y > border.y || velocity.y<0 && transform.position.y < -border.y){  // if ship goes out of it's moving border, stops it
			rb.velocity = new Vector3(rb.velocity.x ,0 ,rb.velocity.z);
		}
	}
	
	void OnCollisionEnter(Collision other){   // is called when player's ship has collided with something(obstacle) and applies the damage
		// The pending reset is cancelled first, so the shake lasts a full second after the latest
		// hit.
		CancelInvoke ("disableStruggle");
		an.SetInteger ("state", 1);
		Invoke ("disableStruggle", 1);
		ao.PlayOneShot(collisionSound);
		applyDamage(damageFromCollision);
	}
	public void My_Camerashake() // is called from CollectibleObject when player's ship has collided with something(obstacle)
	{
		CancelInvoke ("disableStruggle");
		an.SetInteger ("state", 1);
		Invoke ("disableStruggle", 1);
		ao.PlayOneShot(collisionSound);
	}



	void disableStruggle(){  // stop camera animator struggle
		an.SetInteger ("state", 0);
	}
	
	public override void applyDamage (float plusHealth){ // applies damage to the ship
		// The bar shows health plus the change before base.applyDamage runs. When healing above
		// 85, health is first set to 100 and the bar is not updated.
		if(plusHealth>=0){			// prevents overheal

		if(health<=85){
		gpm.refreshHealthBar(health+plusHealth);
}
else
{
health = 100f;
}
	}
		else{
		gpm.refreshHealthBar(health+plusHealth);
				}

		if(plusHealth>0){
			gpm.playOnce(gpm.gameSounds[0]);
		}
		base.applyDamage(plusHealth);
	}
	
	public override void die(){  // called when player's ship's health is equals to zero, disables ship and opens menu
		// gpm.fail runs before the base die logic, so the distance record is still read from a
		// live session.
		gpm.fail();
		base.die();
	}
	
	public void restart(){       // used to restart ship
		// Health is set directly rather than through applyDamage, so no heal sound plays.
		rb.MoveRotation(Quaternion.Euler(0,0,0));
		health = 100f;
		gpm.refreshHealthBar(health);  // applies health bar changes
	}

	public void ActivateMagnet()
	{
		// These are static flags shared by every script. The coroutine clears them after
		// MagnetTime; it stops if this object is deactivated first.
		Constants.Magnetpower = true;
Constants.holdOtherPowerUps = true;
		StartCoroutine(Magnating());
	}
	IEnumerator Magnating(){
		yield return new WaitForSeconds(MagnetTime);
		Constants.Magnetpower = false;
		Constants.holdOtherPowerUps = false;
		
	}

	public void ActivateShield()
	{
		// Invincibility is read by interactibleObjectBehaviour. The coroutine turns it off after
		// ShieldTime.
		Constants.invincible = true;
Constants.holdOtherPowerUps = true;
		Shield.SetActive(true);
		this.gameObject.GetComponent<FuelSystem>().updateShield();
		StartCoroutine(shielding());
	}
	IEnumerator shielding(){ 
		yield return new WaitForSeconds(ShieldTime);
		Shield.SetActive(false);
		Constants.invincible = false;
		Constants.holdOtherPowerUps = false;
	}
}
