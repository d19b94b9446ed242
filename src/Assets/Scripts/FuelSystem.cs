/*
 * Drives the health, fuel and shield bars for the ship, reading their starting values from the
 * shipScript on the same object. LateUpdate drains fuel every frame until Constants.Finished is
 * set. When the fuel bar reaches 0.01, the run ends once through applyDamage and the GameManager's
 * LevelFailed.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class FuelSystem : MonoBehaviour {


	public Image Health_img;
	public Image fuel_img;
	public Image shield_img;


	float health;
	float fuel;

	float shield;
	bool shielding;

	float speed = 0.002f;



	bool once;




	// Use this for initialization
	void Start () {


		Health_img = GameObject.FindGameObjectWithTag ("healthimg").GetComponent<Image> ();
		fuel_img = GameObject.FindGameObjectWithTag ("fuelimg").GetComponent<Image> ();
		shield_img = GameObject.FindGameObjectWithTag ("shieldimg").GetComponent<Image> ();



		shielding = false;
		health = gameObject.GetComponent < shipScript > ().health;
		fuel = gameObject.GetComponent < shipScript > ().Fuel;
		shield = gameObject.GetComponent < shipScript > ().ShieldTime;

		Health_img.fillAmount = health / 100;
		fuel_img.fillAmount = fuel / 100;
		shield_img.fillAmount = 0.01f;


		once = false;

	}
	
	// Update is called once per frame
	void Update () {



		if (shielding) {
			shield_img.fillAmount -= ( speed* Time.timeScale)/ 3;
		}
		else {

			shield_img.fillAmount = 0.01f;	
		}

		// once stops the failure path from running again on later frames.
		if (fuel_img.fillAmount <= 0.01f && !once) {
			once = true;
			Constants.Finished = true;
			gameObject.GetComponent<shipScript> ().applyDamage (-100);
			GameObject.Find ("GameManager").GetComponent<GameMangerScript> ().LevelFailed ();

		}
	
	}

	void LateUpdate(){

		if (!Constants.Finished) {
			// The drain is a fixed amount per frame scaled by timeScale, so pausing stops it. At
			// 60 frames per second a full bar lasts about 4500 frames, roughly 75 seconds.
			fuel_img.fillAmount -= (speed * Time.timeScale) / 9;
			Health_img.fillAmount = gameObject.GetComponent<shipScript> ().health / 100;
		}
	}
	public void updateShield()
	{
		shielding = true;
		// A ShieldTime of 10 gives a fill of 0.4. The per-frame drain of 0.002/3 empties that in
		// about 600 frames, which matches the 10-second coroutine at 60 frames per second.
		shield_img.fillAmount = shield / 25;

		StartCoroutine (stopper ());

	}

	IEnumerator stopper()
	{
		yield return new WaitForSeconds(shield);

		shielding = false;

	}
	public void UpdateFuel()
	{
		fuel = gameObject.GetComponent < shipScript > ().Fuel;
		
		fuel_img.fillAmount = fuel / 100;
	}

}
