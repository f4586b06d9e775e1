/*
 * Each frame rotates this object so it faces arrowTarget's transform.
 */
using UnityEngine;

public class TargetPod1 : MonoBehaviour
{
	public GameObject arrowTarget;

	private void Start()
	{
	}

	private void Update()
	{
		base.transform.LookAt(this.arrowTarget.transform);
	}
}
