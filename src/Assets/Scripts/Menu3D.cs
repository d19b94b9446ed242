/*
 * Spawns a scrolling backdrop for the menu from the start. Every 2.5 seconds it places one of
 * three platform prefabs, each Length further along negative z, and destroys the piece spawned a
 * thousand spawns earlier.
 */
using UnityEngine;

public class Menu3D : MonoBehaviour {

	public Transform spawnPtr;

	public int Length;
	
	public GameObject[] platforms;

	int counter;


	bool track;
	bool first;

	int spawnIndex;

	// Use this for initialization
	void Start () {
		
		
		spawnIndex= 2;
		counter = 0 ;
		track = true;
		// track is already true, so the first call at time 0 spawns immediately. spawnIndex then
		// runs 0, 1, 2, 0 from its start value of 2.
		InvokeRepeating ("spawnNext" , 0f ,  2.5f );
		
		first = false;
	}
	
	public void StartTrack( )
	{
		track = true ;
	}
	void starting( )
	{
		GameObject G = ( GameObject )Instantiate( platforms[ spawnIndex ] , spawnPtr.position , Quaternion.identity);
		
		G.name = "G"+counter;
	}
	void spawnNext( )
	{
		if(track)
		{
			
			
			if(!first)
			{
				first = true;
			}
			
			counter++;
			
			
			if( spawnIndex >= 2)
			{
				spawnIndex = 0;
			}
			else
			{
				spawnIndex++;
			}
			
			Debug.Log(spawnIndex);
			spawnPtr.position = new Vector3( spawnPtr.position.x , spawnPtr.position.y , spawnPtr.position.z - Length);
			GameObject G = ( GameObject )Instantiate( platforms[ spawnIndex ] , spawnPtr.position , Quaternion.identity);
			G.name = "G"+counter;
			
			
			if( counter  > 1000)
			{
				// At counter 1001 the piece named G1 is destroyed.
				int t =  counter - 1000;
				GameObject c = GameObject.Find("G"+t.ToString()).gameObject;
				Destroy( c , 0.1f );
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
