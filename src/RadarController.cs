/*
 * Keeps the radar view over the aircraft each frame. It copies the aircraft's x and z while
 * keeping its own height, and turns the plane icon about z to match the aircraft's yaw. Start
 * replaces any inspector references with lookups by object name.
 */
using UnityEngine;

public class RadarController : MonoBehaviour {
	public GameObject AircraftModel;
	public GameObject  AircraftIdSprite;
	// Use this for initialization
	void Start () {
		AircraftModel = GameObject.Find("AircraftModel");
		AircraftIdSprite = GameObject.Find("planeId");
	
	}
	
	// Update is called once per frame
	void Update () {
	    transform.position = new Vector3(AircraftModel.transform.position.x, transform.position.y, AircraftModel.transform.position.z);
		// The icon's z angle is set equal to the aircraft's world y angle, so the icon shows
		// heading.
		AircraftIdSprite.transform.localEulerAngles = new Vector3(0,0,AircraftModel.transform.eulerAngles.y);
	}
}
