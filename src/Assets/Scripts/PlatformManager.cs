/*
 * Builds a chain of randomly chosen platform prefabs, placing each at the previous one's "Spwan
 * Point" child and storing it in a list; RePosition moves an existing platform to the chain's end
 * in the same way.
 */
using UnityEngine;
using System.Collections;

public class PlatformManager : MonoBehaviour {
	
	public static PlatformManager instance;
	public Vector3 startPos;
	public GameObject[] platform;
	
	public int minNoOfPlatform = 4;
	
	internal Vector3 spawnPoint;
	
	public ArrayList platformArrayList;
	
	int Count;
	
	
	void Awake()
	{
		instance = this;
	}
	// Use this for initialization
	void Start () 
	{
		platformArrayList = new ArrayList();
		GenerateNewPlatfroms();
	}
	
	
	
	internal void GenerateNewPlatfroms()
	{
		// Resets the chain so new platforms start again at startPos.
		spawnPoint = startPos;
		
		StartCoroutine( GenerateInitialPlatforms() );
		
	}
	
	IEnumerator GenerateInitialPlatforms()
	{
		for(int i=0; i<minNoOfPlatform; i++)
		{
			Count++;
			
			Debug.Log("Count = " + Count);
			
			int randomPlatform = Random.Range(0 , platform.Length);
			
			GameObject temp = (GameObject)Instantiate(platform[randomPlatform] , spawnPoint , Quaternion.identity);
			
			temp.transform.tag = "Platforms";

			spawnPoint = temp.transform.FindChild("Spwan Point").position;

			platformArrayList.Add( temp );
			// With the default four platforms, spawning ends about 0.3 seconds after the first.
			yield return new WaitForSeconds(0.1f);
			
		}
	}
	
	internal void RePosition( Transform temp )
	{
		temp.position = spawnPoint;

		// Advances spawnPoint so the next platform follows this one.
		spawnPoint = temp.FindChild("Spwan Point").position;
	}
	
}
