// Stand-in for the UnityFS flight components (their flight model can't be had here): they hold
// the inputs the scripts set; there is no flight model, the host moves the plane.
using UnityEngine;

public class Aircraft : MonoBehaviour
{
	// The height of the body.
	public float GetAltitude()
	{
		return transform.position.y;
	}
}

public class Engine : AircraftAttachment
{
	public enum EngineState { Off, Starting, Running }

	public EngineState state = EngineState.Off;
	public float engineInputValue;
	public float velocityValue;
	public Vector3 Thrust;
	public float CurrentRPM;

	public void SetEngineState(EngineState newState)
	{
		state = newState;
	}
}

public class ControlSurface : AircraftAttachment
{
	public float wingInputValue;
}

public class SteerableNosewheel : AircraftAttachment
{
	public float steerInputValue;
}
