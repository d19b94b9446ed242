using UnityEngine;

public class Endless : MonoBehaviour {
	public Transform spawnPtr;

	public int Length;
	
	public GameObject[] platforms;

	int counter;


	public static bool track;
	bool first;

	int spawnRandowm;

	void Awake() {
	}

	// Use this for initialization
	void Start () {
		
		spawnRandowm= 2;

		counter = 0 ;
		track = false;
		InvokeRepeating ("continue1" , 0.1f ,  2.1f );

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
				starting();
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
			spawnPtr.position = new Vector3( spawnPtr.position.x , spawnPtr.position.y , spawnPtr.position.z + Length);
			GameObject G = ( GameObject )Instantiate( platforms[ spawnRandowm ] , spawnPtr.position , Quaternion.identity);
			G.name = "G"+counter;


			if( counter  > 100)
			{
				int t =  counter - 100;
				GameObject c = GameObject.Find("G"+t.ToString());
				Destroy( c , 0.1f );
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
