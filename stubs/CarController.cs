// Stand-in for the vehicle controller package (its physics can't be had here): it holds the
// steering the scripts set; there is no driving model, the host moves vehicles.
using UnityEngine;

public class CarController : MonoBehaviour
{
	public float steer;
	public float divider = 30f;

	public void Default()
	{
		steer = 0f;
	}

	public void ApplyBreaks()
	{
		if (rigidbody != null) rigidbody.velocity = Vector3.zero;
		Debug.Log(name + ": brakes applied");
	}
}
