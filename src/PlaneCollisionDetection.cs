/*
 * Handles the aircraft's trigger contacts. While the game is not over, touching anything not
 * tagged Hurdle, LandingArea, FinishingLine, path or Runway counts as a crash. A crash sets the
 * game-over and crashed flags, spawns an explosion, shows the failure message, slows the aircraft,
 * hides some of its parts, broadcasts GameOverCollide and hides the pause button. Separately,
 * reaching the finishing line ends the game, and path objects are destroyed on contact.
 */
using UnityEngine;

public class PlaneCollisionDetection : MonoBehaviour
{
    private bool isCollided;
	public GameObject prefab_detonator;
    
    public void OnTriggerEnter(Collider collider)
    {
		if(!GameConstants.isGameOver){
			
			Debug.Log("Collidertag"+collider.collider.tag);
				if ((collider!=null)&&((collider.tag != "Hurdle") && (collider.tag != "LandingArea") && (collider.tag != "FinishingLine")&& (collider.tag != "path")&& (collider.tag != "Runway"))) {
					// Setting the flag first means later contacts skip the crash branch, so the
					// explosion and message happen once.
					GameConstants.isGameOver=true;
					GameObject detonatorobj1 = (GameObject)Instantiate (prefab_detonator, transform.position, transform.rotation);
					// The explosion object is destroyed 5 seconds after it is spawned.
					Destroy (detonatorobj1, 5f);
					
					GameConstants.isCrashed=true;
					GameObject.FindGameObjectWithTag("AircraftModel").GetComponent<AirCraftHandler> ().ShowMissionStatMessage("Crashed","MissionFailed");			
					// A drag of 50 quickly stops the aircraft's rigidbody.
					transform.root.rigidbody.drag = 50;
					// These child indices follow the order of children under the aircraft root.
					// Reordering that hierarchy changes which parts get hidden.
					transform.root.GetChild(2).gameObject.SetActive(false);
					transform.root.GetChild(3).GetChild(0).gameObject.SetActive(false);
					transform.root.GetChild(4).gameObject.SetActive(false);
					
					GameObject.Find("Broadcaster").SendMessage("GameOverCollide");
					GameObject.FindWithTag ("hudcamera").GetComponent<TimeController> ().buttonPaused.SetActive (false);
				}
		}
				
			
		// This check is not gated by isGameOver, so it can broadcast GameOver even after a crash.
		if((collider.collider.tag=="FinishingLine")||(collider.collider.name=="MyOnlyWay")){
			print("I am at Finishing Line");
			GameObject.Find("Broadcaster").SendMessage("GameOver");
			GameObject.FindWithTag ("hudcamera").GetComponent<TimeController> ().buttonPaused.SetActive (false);
		}
		
		if(collider.collider.tag=="path"){
			Destroy(collider.gameObject);
		}
		
		
    }
    
}
