using UnityEngine;

public class MoveFast : MonoBehaviour {
	public Transform Target;
	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Moves at 35 units per second whatever the frame rate, and MoveTowards never overshoots
		// Target.
		transform.position = Vector3.MoveTowards (transform.position , Target.position, 35.0f*Time.deltaTime );
		transform.LookAt (Target);
	}
}
