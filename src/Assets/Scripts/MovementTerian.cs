using UnityEngine;

public class MovementTerian : MonoBehaviour {

	public float speed;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		// Moves along local forward at speed units per second, independent of frame rate.
		transform.Translate( Vector3.forward * Time.deltaTime * speed );
	}
}
