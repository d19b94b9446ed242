using UnityEngine;

public class Menu3D : MonoBehaviour {

	public Transform spawnPtr;

	public int Length;
	
	public GameObject[] platforms;

	int counter;


	bool track;
	bool first;

	int spawnRandowm;

	// Use this for initialization
	void Start () {
		
		
		spawnRandowm= 2;
		counter = 0 ;
		track = true;
		InvokeRepeating ("continue1" , 0f ,  2.5f );
		
		first = false;
	}
	
	public void StartTrack( )
	{
		track = true ;
	}
	void starting( )
	{
		GameObject G = ( GameObject )Instantiate( platforms[ spawnRandowm ] , spawnPtr.position , Quaternion.identity);
		
		G.name = "G"+counter;
	}
	void continue1( )
	{
		if(track)
		{
			
			
			if(!first)
			{
				first = true;
			}
			
			counter++;
			
			
			if( spawnRandowm >= 2)
			{
				spawnRandowm = 0;
			}
			else
			{
				spawnRandowm++;
			}
			
			Debug.Log(spawnRandowm);
			spawnPtr.position = new Vector3( spawnPtr.position.x , spawnPtr.position.y , spawnPtr.position.z - Length);
			GameObject G = ( GameObject )Instantiate( platforms[ spawnRandowm ] , spawnPtr.position , Quaternion.identity);
			G.name = "G"+counter;
			
			
			if( counter  > 1000)
			{
				int t =  counter - 1000;
				GameObject c = GameObject.Find("G"+t.ToString());
				Destroy( c , 0.1f );
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
