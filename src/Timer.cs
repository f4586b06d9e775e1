/*
 * A stopwatch built on Time.timeSinceLevelLoad. Elapsed time is now minus start minus
 * paused_seconds; pause and resume add the paused span, and Increment or Decrement shift start.
 * The getters only give live values after StartTimer; until then they return the last stored
 * seconds, which is -1 at first. Toggle uses the same elapsed time to fire once every timeDelay
 * seconds.
 */
using UnityEngine;

public class Timer : MonoBehaviour
{
	public bool isStarted;

	public bool isPaused;

	private float timeDelay;

	private double start = -1.0;

	private double startTime = -1.0;

	private double seconds = -1.0;

	private double start_paused_seconds = -1.0;

	private double paused_seconds = -1.0;

	public void reset()
	{
		this.isStarted = false;
		this.start_paused_seconds = 0.0;
		this.paused_seconds = 0.0;
		this.isPaused = false;
		this.start = Time.timeSinceLevelLoad;
		this.startTime = 0.0;
	}

	public void Stop()
	{
		this.reset();
		this.isPaused = false;
		this.isStarted = false;
	}

	public void StartTimer()
	{
		if (this.isStarted)
		{
			return;
		}
		this.reset();
		this.startTime = 0.0;
		this.start = Time.timeSinceLevelLoad;
		this.isStarted = true;
		this.isPaused = false;
	}

	public void pause()
	{
		this.start_paused_seconds = Time.timeSinceLevelLoad;
		this.isPaused = true;
	}

	public void resume()
	{
		this.isPaused = false;
		this.paused_seconds += Time.timeSinceLevelLoad - this.start_paused_seconds;
	}

	public void SetTimeDuration(float t)
	{
		this.timeDelay = t;
	}

	/// <summary>
	/// Adding to start lowers the elapsed time by t, and Decrement raises it by t.
	/// </summary>
	public void Increment(float t)
	{
		this.start += t;
		if (this.start > Time.timeSinceLevelLoad)
		{
			// If start moved past the current time, the elapsed time would be negative, so the
			// timer resets instead.
			this.reset();
		}
	}

	public void Decrement(float t)
	{
		this.start -= t;
		if (this.start < 0.0)
		{
			this.reset();
		}
	}

	public int GetElapsedTime()
	{
		if (!this.isPaused && this.isStarted)
		{
			this.seconds = Time.timeSinceLevelLoad - this.start - this.paused_seconds;
			return (int)this.seconds;
		}
		return (int)this.seconds;
	}

	public float GetElapsedSeconds()
	{
		if (!this.isPaused && this.isStarted)
		{
			this.seconds = Time.timeSinceLevelLoad - this.start - this.paused_seconds;
			return (float)this.seconds;
		}
		return (float)this.seconds;
	}

	public bool Toggle()
	{
		if (!this.isPaused && this.isStarted)
		{
			this.seconds = Time.timeSinceLevelLoad - this.start - this.paused_seconds;
			// startTime holds the elapsed time of the last true result. With a 2 second delay,
			// Toggle returns true at 2.1 and next at 4.1 or later.
			if (this.seconds - this.startTime >= this.timeDelay)
			{
				this.startTime = this.seconds;
				return true;
			}
			return false;
		}
		return false;
	}
}
