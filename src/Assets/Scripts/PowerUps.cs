/*
 * Sets up the pickups on a track piece. On Start it hides every coin and power-up, then turns on
 * four distinct random coins and one random power-up. After a 15-second delay it draws another
 * power-up every 11 seconds. Power-up draws are skipped while Constants.holdOtherPowerUps is set.
 */
using UnityEngine;

public class PowerUps : MonoBehaviour {

	public GameObject[] Magnets;
	public GameObject[] Healths;
	public GameObject[] Shields;

	public GameObject[] Fuel;
	public GameObject[] coins;
	// Use this for initialization
	void Start () 
	{
		for (int i = 0; i < coins.Length; i++) {
			coins[i].SetActive( false );
		}
		for (int i = 0; i < Shields.Length; i++) {
			Shields[i].SetActive( false );
		}
		for (int i = 0; i < Magnets.Length; i++) {
			Magnets[i].SetActive( false );
		}
		for (int i = 0; i < Healths.Length; i++) {
			Healths[i].SetActive( false );
		}
		for (int i = 0; i < Fuel.Length; i++) {
			Fuel[i].SetActive( false );
		}

		// A repeated pick undoes the loop step so it retries, which gives four different coins.
		// The bound on coins.Length stops this from looping forever when fewer than four coins
		// exist.
		for (int i = 0; i < 4 && i < coins.Length; i++) {
			int r = Random.Range( 0 , coins.Length );

			if( ! coins[r].activeInHierarchy )
			{
				coins[r].SetActive( true );
			}
			else
			{
				i -=1;
			}
		}

		if(!Constants.holdOtherPowerUps)
		{
			// Kind 0 to 3 picks magnet, health, shield or fuel with equal chance. Only that kind's
			// items are reset first, so a power-up of another kind left on by an earlier draw
			// stays on.
			int kind = Random.Range( 0 , 4);
			if( kind == 0)
			{
				for (int i = 0; i < Magnets.Length; i++) {
					Magnets[i].SetActive( false );
				}
				// Random.Range with integers excludes the upper bound, so index is a valid slot
				// whenever the array is non-empty.
				int index = Random.Range( 0 , Magnets.Length );
				Magnets[ index ].SetActive( true );
			}
			else if( kind == 1)
			{
				for (int i = 0; i < Healths.Length; i++) {
					Healths[i].SetActive( false );
				}
				int index = Random.Range( 0 , Healths.Length );
				Healths[ index ].SetActive( true );
			}
			else if( kind == 2)
			{
				for (int i = 0; i < Shields.Length; i++) {
					Shields[i].SetActive( false );
				}
				int index = Random.Range( 0 , Shields.Length );
				Shields[ index ].SetActive( true );
			}
			else if( kind == 3)
			{
				for (int i = 0; i < Fuel.Length; i++) {
					Fuel[i].SetActive( false );
				}
				int index = Random.Range( 0 , Fuel.Length );
				Fuel[ index ].SetActive( true );
			}
		}

		// Invoke timing uses scaled time, so draws pause while timeScale is 0.
		InvokeRepeating ("drawPowerUp" , 15 ,  11 );
	}

	void drawPowerUp()
	{
		if(!Constants.holdOtherPowerUps)
		{
			int kind = Random.Range( 0 , 4);
			if( kind == 0)
			{
				for (int i = 0; i < Magnets.Length; i++) {
					Magnets[i].SetActive( false );
				}
				int index = Random.Range( 0 , Magnets.Length );
				Magnets[ index ].SetActive( true );
			}
			else if( kind == 1)
			{
				for (int i = 0; i < Healths.Length; i++) {
					Healths[i].SetActive( false );
				}
				int index = Random.Range( 0 , Healths.Length );
				Healths[ index ].SetActive( true );
			}
			else if( kind == 2)
			{
				for (int i = 0; i < Shields.Length; i++) {
					Shields[i].SetActive( false );
				}
				int index = Random.Range( 0 , Shields.Length );
				Shields[ index ].SetActive( true );
			}
			else if( kind == 3)
			{
				for (int i = 0; i < Fuel.Length; i++) {
					Fuel[i].SetActive( false );
				}
				int index = Random.Range( 0 , Fuel.Length );
				Fuel[ index ].SetActive( true );
			}
		}
	}

	// Update is called once per frame
	void Update () {
	
	}
}
