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
			int rs = Random.Range( 0 , 4);
			if( rs == 0)
			{
				for (int i = 0; i < Magnets.Length; i++) {
					Magnets[i].SetActive( false );
				}
				int rs1 = Random.Range( 0 , Magnets.Length );
				Magnets[ rs1 ].SetActive( true );
			}
			else if( rs == 1)
			{
				for (int i = 0; i < Healths.Length; i++) {
					Healths[i].SetActive( false );
				}
				int rs1 = Random.Range( 0 , Healths.Length );
				Healths[ rs1 ].SetActive( true );
			}
			else if( rs == 2)
			{
				for (int i = 0; i < Shields.Length; i++) {
					Shields[i].SetActive( false );
				}
				int rs1 = Random.Range( 0 , Shields.Length );
				Shields[ rs1 ].SetActive( true );
			}
			else if( rs == 3)
			{
				for (int i = 0; i < Fuel.Length; i++) {
					Fuel[i].SetActive( false );
				}
				int rs1 = Random.Range( 0 , Fuel.Length );
				Fuel[ rs1 ].SetActive( true );
			}
		}

		InvokeRepeating ("aa" , 15 ,  11 );
	}

	void aa()
	{
		if(!Constants.holdOtherPowerUps)
		{
			int rs = Random.Range( 0 , 4);
			if( rs == 0)
			{
				for (int i = 0; i < Magnets.Length; i++) {
					Magnets[i].SetActive( false );
				}
				int rs1 = Random.Range( 0 , Magnets.Length );
				Magnets[ rs1 ].SetActive( true );
			}
			else if( rs == 1)
			{
				for (int i = 0; i < Healths.Length; i++) {
					Healths[i].SetActive( false );
				}
				int rs1 = Random.Range( 0 , Healths.Length );
				Healths[ rs1 ].SetActive( true );
			}
			else if( rs == 2)
			{
				for (int i = 0; i < Shields.Length; i++) {
					Shields[i].SetActive( false );
				}
				int rs1 = Random.Range( 0 , Shields.Length );
				Shields[ rs1 ].SetActive( true );
			}
			else if( rs == 3)
			{
				for (int i = 0; i < Fuel.Length; i++) {
					Fuel[i].SetActive( false );
				}
				int rs1 = Random.Range( 0 , Fuel.Length );
				Fuel[ rs1 ].SetActive( true );
			}
		}
	}

	// Update is called once per frame
	void Update () {
	
	}
}
