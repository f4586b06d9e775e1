using UnityEngine;

// Generalisation for external cameras of different types

[AddComponentMenu("UnityFS/Base/AircraftCamera")]
public class AircraftCamera : MonoBehaviour {
	
	
	protected bool CameraActive = false;

	/// <summary>
	/// Hooks fire only when the state actually changes. Since it starts inactive, a first call with
	/// false does nothing.
	/// </summary>
	public void SetCameraActive(bool active){
		
		if(CameraActive != active){
			CameraActive = active;
			if(CameraActive){ OnCameraEnabled(); }
			else { OnCameraDisabled(); }
		}
	}	
	
	// Derived classes may inherit these functions as nessecary
	protected virtual void OnCameraEnabled() {}
	protected virtual void OnCameraDisabled() {}
}
