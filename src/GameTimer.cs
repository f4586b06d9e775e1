/*
 * Draws a shrinking countdown bar with OnGUI and tracks elapsed level time with paused time
 * subtracted. All times come from Time.timeSinceLevelLoad, and elapsed time is now minus start
 * minus paused_seconds. SetTimeDuration must be called before StartTime so the shrink rate offsetx
 * is set. After that the bar width is recomputed each frame while running, and Toggle returns true
 * once per timeDelay seconds of elapsed time.
 */
using UnityEngine;

public class GameTimer : MonoBehaviour
{

	private bool isStarted = false;
	public bool isPaused = false;
	
	/// <summary>
	/// Length of one full bar in seconds, and also the interval Toggle waits for.
	/// </summary>
	private float timeDelay = 0;
	/// <summary>
	/// Level time at which the run began. Increment moves it later, which reduces elapsed time, and
	/// Decrement moves it earlier, which adds to it.
	/// </summary>
	private double start = -1;
	private double startTime = -1;
	private double seconds = -1;
	private double start_paused_seconds = -1;
	/// <summary>
	/// Seconds spent paused since the last reset, subtracted from every elapsed reading.
	/// </summary>
	private double paused_seconds = -1f;
	/// <summary>
	/// Bar pixels lost per elapsed second. It stays 0 until SetTimeDuration runs, so until then the
	/// bar never shrinks.
	/// </summary>
	private float offsetx=0;
	
	public Texture2D texture_gameplay_timebar_clock;
	public Texture2D texture_gameplay_timebar;
	public Texture2D texture_gameplay_timerbar_back;
	

	private Rect timebar_rect ;

	void Awake ()
	{
		//create textures
		this.texture_gameplay_timebar_clock = (Texture2D)Resources.Load ("GamePlay/timebar_clock", typeof(Texture2D));
		this.texture_gameplay_timebar = (Texture2D)Resources.Load ("GamePlay/timebar", typeof(Texture2D));
		this.texture_gameplay_timerbar_back = (Texture2D)Resources.Load ("GamePlay/timebar_back", typeof(Texture2D));

	

		this.timebar_rect = new Rect (Utils.getX (525), Utils.getY (25), Utils.getX (texture_gameplay_timebar.width), Utils.getX (this.texture_gameplay_timebar.height));
	}
	
	public void ResetTime()
	{
		//only required if time bar is used..
		this.timebar_rect.width = Utils.getX( texture_gameplay_timebar.width);
		start = Time.timeSinceLevelLoad;
	}
	
	void OnGUI ()
	{
		//setting to make sure it is on a layer in front of all else

		GUI.depth = 2;
		// Drawn back to front: the frame, then the bar, then the clock icon on top.
		this.DrawBackground (520f, 20f, this.texture_gameplay_timerbar_back, -5f, -5f);
		this.DrawTimeBarBackground (525, 25, this.texture_gameplay_timebar, -5f, -5f);
		this.DrawBackground (445, 0f, this.texture_gameplay_timebar_clock, -10f, -10f);


	}
	private void DrawBackground(float x, float y, Texture2D texture_, float offsetX, float offsetY)
	{
	
		// Only offsetY changes the drawn size. A -5 on a 40-pixel-high texture gives a height of
		// 40 - 2 = 38 before scaling.
		offsetX = texture_.width * (offsetX / 100f);
		offsetY = texture_.height * (offsetY / 100f);
		
		GUI.DrawTexture(new Rect(Utils.getX(x), Utils.getY(y), Utils.getX(texture_.width), Utils.getY(texture_.height + offsetY)), texture_);

	   
	}

	private void DrawTimeBarBackground(float x, float y, Texture2D texture_, float offsetX, float offsetY)
	{
	
		offsetX = Utils.getX( texture_.width) * (offsetX / 100.0f);
		offsetY = Utils.getY( texture_.height) * (offsetY / 100.0f);
				
		
		if (!isPaused && isStarted) {
						// With a 200-pixel bar and SetTimeDuration(20), offsetx is 10, so after 5
						// unpaused seconds the width is getX(200) minus getX(10) times 5. While
						// paused, the last width is kept.
						this.timebar_rect.width = Utils.getX (texture_gameplay_timebar.width) - Utils.getX (offsetx) * (float)(Time.timeSinceLevelLoad - start - paused_seconds);
				}
		
		GUI.DrawTexture(timebar_rect, texture_);
	}
	
	
	public void reset()
	{
		this.ResetTime ();
		// isStarted false stops the bar from shrinking until StartTime runs, and the pause totals
		// restart at zero.
		isStarted = false;
		this.isPaused = false;
		this.start_paused_seconds = 0;
		this.paused_seconds = 0;
		start = Time.timeSinceLevelLoad;
		startTime=0;
	}
	
	public void StartTime()
	{
		this.reset ();
		startTime=0;
		start = Time.timeSinceLevelLoad;
		this.isStarted = true;
	}

	public void Pause()
	{
		this.start_paused_seconds = Time.timeSinceLevelLoad;
		this.isPaused = true;
	}
	public void Resume()
	{
		this.isPaused = false;
		// The paused gap is added to the total, so pausing at 30 and resuming at 34 adds 4
		// seconds.
		this.paused_seconds += Time.timeSinceLevelLoad - this.start_paused_seconds;
	}

	public void SetTimeDuration(float t)
	{
		this.timeDelay = t;
		// This reads the bar texture, so it must run after Awake. A t of 0 makes the rate
		// infinite.
		this.offsetx = (texture_gameplay_timebar.width) / this.timeDelay; ;
	}
	
	public void Increment(float t)
	{
		start += t;
		// A start later than the current time would make elapsed time negative, so the timer
		// resets instead.
		if (start > Time.timeSinceLevelLoad)
		 this.reset();
	}
	
	public void Decrement(float t)
	{
		start -= t;
		if (start < 0)
			this.reset();
	}
	public int GetElapsedTime()
	{
		if (!this.isPaused) {
			seconds = Time.timeSinceLevelLoad - start - paused_seconds;

						return (int)seconds;//for certain amount of elapsed time an event..//.
				} else {
						// While paused, this returns the value last stored here or by Toggle, so
						// the reading freezes.
						return (int)this.seconds;//for certain amount of elapsed time an event..//.
				}
		

	}
	
	public bool Toggle()
	{		
		if (!this.isPaused) {
						seconds = Time.timeSinceLevelLoad - start - paused_seconds;
						// startTime holds the elapsed time of the last true result. With timeDelay
						// 10, a call at 10.3 s returns true, and the next true needs 20.3 s.
						if (seconds - startTime >= timeDelay) {
								startTime = seconds;
								return true;
						}
						return false;
				} else {
						return false;
				}
	}
}
