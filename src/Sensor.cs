/*
 * Tracks takeoffs, landings and hurdle passes for the aircraft. While the game runs and is not
 * paused, Update clears the failure state when the reset timer fires, counts frames above altitude
 * 6 to report a takeoff, and counts frames with a runway under a short downward ray to report a
 * landing. The trigger handler reports box-collider hurdles unless a recent mesh-collider hit has
 * marked a failure.
 */
using UnityEngine;

public class Sensor : MonoBehaviour {
  private Timer resetTimer;
  public bool isEnter;
  public bool isLeft;
  public bool isTakeOff;
  public bool isTakeOffOnce;
  public int count;
  public float detectionDistance = 5;
  public bool isLanded = true;
  private float landingCount;
  private float takeoffCount;
  private AirCraftHandler aircraft;
  private bool failed = false;
  public bool isSensorModeEnabled = true;
  private Ray ray;
  private RaycastHit hit;

  void Start ()
  {
    // CreateTimer clones the scene object named "Timer", so that object must exist when Start
    // runs.
    resetTimer = CreateTimer (2.5f);
	aircraft = GameObject.FindGameObjectWithTag ("AircraftModel").GetComponent<AirCraftHandler> ();
  }

  public void ResetAdjustments ()
  {
  }

  public void Reset ()
  {
    isEnter = isLeft = isTakeOff = isTakeOffOnce = failed = false;
    isLanded = true;
    count = 0;
    landingCount = takeoffCount = 0;
    // Reset uses resetTimer, so it must not be called before Start.
    resetTimer.Stop ();
  }

  void Update ()
  {
	  if(!GameConstants.isGameOver && ! GameConstants.isGamePaused ){
	    // When the timer fires, the failure and entry state are cleared so box hurdles can be
	    // counted again.
	    if (resetTimer.Toggle ()) { 
          isEnter=false;
          isLeft=false;
          resetTimer.Stop ();		
          failed = false;			
		}
		
			
		if(aircraft.GetAltitude() >  6 && !isTakeOffOnce){
			// The count grows by 0.05 per frame, not per second. It passes 3 after about 61 frames
			// above altitude 6, so the timing depends on frame rate.
			takeoffCount+= 0.05f;
			if(takeoffCount > 3 && !isTakeOff){
				takeoffCount =0;
				isTakeOff = true;
				isLanded =false;
				// isTakeOffOnce blocks further takeoff reports until a landing clears it.
				isTakeOffOnce=true;
				aircraft.CheckMissionStat(6);
				
			 }
			
		}else{
			// Dropping to altitude 6 or below before the threshold restarts the count from zero.
			takeoffCount =0;
			isTakeOff =false;		
		}

        
		// The ray reaches 1.2 units along the sensor's own down direction.
		if(Physics.Raycast(transform.position,transform.TransformDirection(Vector3.down),out hit,1.2f)){
		 
		   if(hit.collider != null && (hit.collider.tag == "Runway" || hit.collider.tag == "ShipRunway")){
			  landingCount+= 0.05f;
		      // A landing is reported only after a takeoff. Mission stat 5 is for Runway and 7 is
		      // for ShipRunway.
		      if(landingCount > 3 && isTakeOffOnce){
					landingCount = 0;
					isLanded=true;	
			        isTakeOffOnce=false;
					Debug.Log(" Landed ");
					
					if(hit.collider.tag == "Runway"){
					 aircraft.CheckMissionStat(5);
					}else if(hit.collider.tag == "ShipRunway"){
					 aircraft.CheckMissionStat(7);
					}		  
		      }
		   }
		}else{
                 isLanded = false;
			     landingCount=0;
		     }
        }
    
    }
  

  

	
  void OnTriggerEnter (Collider collider)
  {
    if (!isEnter && collider.tag == "Hurdle") {	
	  // A mesh-collider hurdle counts as a failure and starts the 2.5 second timer. Until it
	  // fires, box hurdles are not reported.
	  if (collider.GetType () == typeof(MeshCollider)) {
        failed = true;
		Debug.Log("Failed");
        resetTimer.StartTimer ();
      } else if (collider.GetType () == typeof(BoxCollider)) {
	      if(!failed) {
			Debug.Log("Sensor Collider Name: "+collider.name);
	        isEnter = false;
	        if (aircraft != null) {
			  if(collider.gameObject.activeSelf){
	            aircraft.CheckMissionStat (collider.transform.GetComponent<Hurdle>().tag);
			  }else{
				Debug.Log("Issue Pakra gaya ");
			  }
	        } 

	        // With sensor mode on, the hurdle's parent is hidden. With it off, only the collider's
	        // own object is hidden.
	        if (isSensorModeEnabled) {
	          collider.transform.parent.gameObject.SetActive (false);
	        }
				
	       if (!isSensorModeEnabled) {
	          collider.transform.gameObject.SetActive (false);
	        }
	      }
      }
    }
  }

	private Timer CreateTimer(float delay_){
    // The cloned timer object is placed at the world origin with no rotation.
    GameObject timerObject  = (GameObject) Instantiate(GameObject.Find("Timer").gameObject,Vector3.zero,Quaternion.identity);
    Timer timer = (Timer)timerObject.GetComponent("Timer");
	timer.SetTimeDuration(delay_);
	return timer;
  }
  
}
