using UnityEngine;

// Base class that all aircraft attachments derive from
// *** ALL ATTACHMENT COMPONENTS MUST INHERIT FROM THIS CLASS ***

[AddComponentMenu("UnityFS/Base/AircraftAttachment")]
public class AircraftAttachment : MonoBehaviour {
				
	/// <summary>
	/// Stays false until SetControllable(true) is called.
	/// </summary>
	protected bool Controllable = false;
	
	public void SetControllable (bool enable){
		Controllable = enable;	
	}
}
