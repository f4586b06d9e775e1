using UnityEngine;

public class ParkingScript : MonoBehaviour
{

	public GameObject parking;
	public int nextCar;
	public Transform target;
	bool parkTrue = false;
	bool b = false;
	bool isTriggered=false;

	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
		// something look at the target when colliding but not rotated yet
		if(!parkTrue)
			target.LookAt(parking.transform);
		//after parking true , do lerp some math voodoo
		if(parkTrue){
			// Each frame closes 2*deltaTime of the remaining gap, so the car eases in and never
			// lands exactly on the spot. At 60 fps that is about 3.3% per frame.
			rigidbody.position=Vector3.Lerp (rigidbody.position,parking.transform.position,2.0f*Time.deltaTime);
			// destroy path (no needed in this game)
			if(!b) {
				// b makes the Destroy happen once. The LookAt above runs only while parkTrue is
				// false, so the destroyed target is not touched again.
				Destroy(target.gameObject);
				b=true;
			}
		}

	


	}

	//on trigger called
	void OnTriggerEnter(Collider col)
	{
		//on parking trigger
				
		if (col.collider != null && col.collider.tag == parking.tag && !isTriggered)
		{
				// Only the first matching trigger parks the car. Kinematic keeps physics from
				// fighting the lerp, and the trigger is turned off afterwards.
				isTriggered=true;
				rigidbody.isKinematic=true;
				parkTrue = true;
				rigidbody.rotation = col.transform.rotation;
				GetComponent<CarController>().enabled=false;
				GetComponent<Rotation>().enabled = false;
				PlayerPrefs.SetInt("ActiveCar",nextCar);
				GameObject.FindWithTag("MainCamera").GetComponent<SwitchCamera>().SwitchVehicle();
				col.collider.gameObject.SetActive (false);
		}
	}
}
