/*
 * Builds the gameplay track by spawning platform prefabs ahead of a moving spawn point every 2.1
 * seconds, but only after StartTrack sets track. It cycles through three prefabs and destroys the
 * piece that was spawned a hundred spawns earlier.
 */
using UnityEngine;

public class Endless : MonoBehaviour {
	public Transform spawnPtr;

	public int Length;
	
	public GameObject[] platforms;

	int counter;


	public static bool track;
	bool first;

	int spawnIndex;

	void Awake() {
	}

	// Use this for initialization
	void Start () {
		
		spawnIndex= 2;

		counter = 0 ;
		track = false;
		InvokeRepeating ("spawnNext" , 0.1f ,  2.1f );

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
				starting();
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
			// Each spawn moves the point Length further along z. spawnIndex cycles 2, 0, 1, 2, so
			// platforms needs at least three entries.
			spawnPtr.position = new Vector3( spawnPtr.position.x , spawnPtr.position.y , spawnPtr.position.z + Length);
			GameObject G = ( GameObject )Instantiate( platforms[ spawnIndex ] , spawnPtr.position , Quaternion.identity);
			G.name = "G"+counter;


			// At counter 101 the piece named G1 is found and destroyed, which keeps roughly the
			// latest hundred pieces.
			if( counter  > 100)
			{
				int t =  counter - 100;
				GameObject c = GameObject.Find("G"+t.ToString()).gameObject;
				Destroy( c , 0.1f );
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
