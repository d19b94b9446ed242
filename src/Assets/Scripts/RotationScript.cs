using UnityEngine;

public class RotationScript : MonoBehaviour {


	public float speed = 20f;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Spins only under a grandparent named "b" or a parent named "c". The object needs both a
		// parent and a grandparent.
		if(transform.parent.parent.name == "b" )
		{
			transform.Rotate( transform.localEulerAngles.x , - ( speed * Time.deltaTime ) , transform.localEulerAngles.z );
		}
		else if( gameObject.transform.parent.name == "c" )
		{
			transform.Rotate( transform.localEulerAngles.x , - ( speed * Time.deltaTime ) , transform.localEulerAngles.z );
		}
	}
}
