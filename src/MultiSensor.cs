/*
 * Counts hurdles that are passed while the Sensor object's sensor mode is off. On trigger entry,
 * if the game is still running, an active object tagged Hurdle with a box or mesh collider is
 * reported to the aircraft handler and then deactivated.
 */
using UnityEngine;

public class MultiSensor : MonoBehaviour {
	private AirCraftHandler aircraft;
	
	public bool isEnabled =false;
	private bool failed =false;

	void Start () {

		aircraft = GameObject.FindGameObjectWithTag ("AircraftModel").GetComponent<AirCraftHandler> ();
		// This is read once in Start. Later changes to isSensorModeEnabled are not picked up here.
		isEnabled= !GameObject.Find("Sensor").GetComponent<Sensor>().isSensorModeEnabled;
	}

	void OnTriggerEnter (Collider collider)
	{
	   if(!GameConstants.isGameOver && !GameConstants.isCrashed){
	      if (collider.tag == "Hurdle" && isEnabled && collider.gameObject.activeSelf){	
			   // The exact type comparison means any other collider type, such as a sphere, is
			   // ignored even when it is tagged Hurdle.
			   if (collider.GetType () == typeof(BoxCollider) || collider.GetType () == typeof(MeshCollider)) {			
				   Debug.Log("Collider Name: "+collider.name);
				   if (aircraft != null) {	
					
					   // The Hurdle component must exist on the collider's object, or this throws.
					   aircraft.CheckMissionStat (collider.transform.GetComponent<Hurdle>().tag);
				   } 
					
				   // Deactivating the hurdle means its collider cannot fire this trigger again.
				   collider.transform.gameObject.SetActive (false);
					
			   }
		 }
	   }
	}
}
