/*
 * Moves a train through the paths waypoints in order and toggles it between moving and stopped,
 * with a lever animation on handleBase. Update only moves the train while istrainStrat is set;
 * TrainStart and TrainStop change that flag, and cameraclick toggles the inner camera.
 */
using UnityEngine;

public class TrainMovements : MonoBehaviour
{
	public float speed;

	public AnimationClip animationBrake;

	public AnimationClip animationStart;

	public GameObject handleBase;

	public GameObject[] paths;

	public GameObject innerCam;

	private GameObject UIcam;

	private bool istrainStrat;

	private bool isStart;

	private bool isInnerView;

	private int pathIndex;

	private void Start()
	{
		this.UIcam = GameObject.FindWithTag("MainCamera");
		// Overrides any Inspector value, so the train moves at 1 unit per second.
		this.speed = 1f;
	}

	private void Update()
	{
		if (this.istrainStrat)
		{
			base.transform.position = Vector3.MoveTowards(base.transform.position, this.paths[this.pathIndex].transform.position, this.speed * Time.deltaTime);
			// MoveTowards lands exactly on the target once it is within one step, so the equality
			// test works. At the last waypoint the index stops advancing and the train stays
			// there.
			if (base.transform.position == this.paths[this.pathIndex].transform.position && this.pathIndex < this.paths.Length - 1)
			{
				this.pathIndex++;
			}
		}
	}

	public void TrainStart()
	{
		this.istrainStrat = true;
	}

	public void cameraclick()
	{
		this.isInnerView = !this.isInnerView;
		this.innerCam.SetActive(this.isInnerView);
	}

	public void TrainStop()
	{
		this.handleBase.transform.animation.Stop();
		if (!this.istrainStrat)
		{
			this.istrainStrat = true;
			if (!this.isStart)
			{
				Debug.Log("1a");
				this.handleBase.transform.animation.Play(this.animationStart.name);
				this.isStart = true;
			}
			else
			{
				Debug.Log("1");
				// Playing the brake clip backward from its end, with speed -1 and time at its
				// length, undoes the brake pose. The start clip is only played the first time.
				this.handleBase.transform.animation[this.animationBrake.name].speed = -1f;
				this.handleBase.transform.animation[this.animationBrake.name].time = this.handleBase.transform.animation[this.animationBrake.name].length;
				this.handleBase.transform.animation.Play(this.animationBrake.name);
			}
		}
		else
		{
			// Stopping plays the brake clip forward at normal speed.
			this.istrainStrat = false;
			this.handleBase.transform.animation[this.animationBrake.name].speed = 1f;
			this.handleBase.transform.animation.Play(this.animationBrake.name);
		}
	}
}
