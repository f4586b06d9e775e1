/*
 * Turns drag or key input into an on-screen steering wheel angle and passes it to a CarController.
 * Update reads keyboard and mouse in the editor and touches on other platforms, and routes them
 * through OnDown, OnDrag and OnUp. Those methods keep the wheel angle in total, and each change is
 * written to carScript.steer as total divided by the car's divider. After release, Update eases
 * total back to zero, and OnGUI draws the wheel texture rotated by total around its center.
 */
using System;
using UnityEngine;

public class Rotation : MonoBehaviour
{
	private bool flag;
	public static bool stopsteer = true;
	private bool isMouseUp;
	/// <summary>
	/// steeringRect is where the wheel is drawn; steeringRect2 starts at the left screen edge and
	/// is the area in which touches are accepted.
	/// </summary>
	private Rect steeringRect;

	private Rect steeringRect2;

	public Texture2D texture_steering;

	private float stx;

	private float sty;

	private CarController carScript;

	private Vector2 p1;

	private Vector2 p2;

	private float angle2;

	private float angle1;

	/// <summary>
	/// Wheel angle in degrees, positive for clockwise turns, kept within -270 to 270 by the clamps
	/// in OnDrag and OnGUI.
	/// </summary>
	private float total;

	private float prevtotal;

	private bool isClockwise;

	private bool isPaused;

	private int Platform;

	private RaycastHit hit;

	private RaycastHit hit2;

	private int steeringTouchPoint;

	private void Pause(bool val)
	{
		this.isPaused = val;
	}

	private void Start()
	{
		this.texture_steering = (Texture2D)Resources.Load("steering", typeof(Texture2D));
		this.sty = Utils.getY(330f);
		this.stx = Utils.getX(30f);
		this.flag = false;
		this.carScript = (CarController)base.transform.GetComponent("CarController");
		this.steeringRect = new Rect(this.stx, this.sty, Utils.getX(this.texture_steering.width + 100f), Utils.getX(this.texture_steering.height + 100f));
		this.steeringRect2 = new Rect(0f, this.sty - 30f, Utils.getX(this.texture_steering.width + 60f), Utils.getY(this.texture_steering.height + 140f));
		this.Platform = (int)Application.platform;
	}

	private void Update()
	{
		if (!this.isPaused)
		{
			if (this.Platform == (int)RuntimePlatform.OSXEditor || this.Platform == (int)RuntimePlatform.WindowsEditor)
			{
				if (Input.GetAxis("Horizontal") > 0f)
				{
					this.isMouseUp = false;
					// Holding the key adds the axis value times 8 degrees each frame, so the turn
					// rate depends on frame rate.
					this.total += Input.GetAxis("Horizontal") * 8f;
					this.carScript.steer = this.total / this.carScript.divider;
				}
				if (Input.GetAxis("Horizontal") < 0f)
				{
					this.isMouseUp = false;
					this.total += Input.GetAxis("Horizontal") * 8f;
					this.carScript.steer = this.total / this.carScript.divider;
				}
				if (Input.GetMouseButtonDown(0))
				{
					this.OnDown(new Vector2(Input.mousePosition.x, Input.mousePosition.y));
				}
				// While the button is held the mouse drags, so the press frame runs OnDrag right
				// after OnDown.
				if (!Input.GetMouseButton(0))
				{
					if (Input.GetMouseButtonUp(0))
					{
						this.OnUp();
					}
				}
				else
				{
					this.OnDrag(new Vector2(Input.mousePosition.x, Input.mousePosition.y));
				}
			}
			else
			{
				// With no touches the wheel is released every frame, which keeps the return to
				// center running.
				if (Input.touchCount == 0)
				{
					this.OnUp();
				}
				for (int i = 0; i < Input.touchCount; i++)
				{
					Touch touch = Input.GetTouch(i);
					if (touch.phase == TouchPhase.Began && this.isInBounds(touch.position))
					{
						this.OnDown(touch.position);
						// Only the end or cancel of the touch at this index releases the wheel,
						// but a move of any touch inside the area still drags it.
						this.steeringTouchPoint = i;
					}
					if (touch.phase == TouchPhase.Moved && this.isInBounds(touch.position))
					{
						this.OnDrag(touch.position);
					}
					else if (touch.phase == TouchPhase.Ended)
					{
						if (i == this.steeringTouchPoint)
						{
							this.OnUp();
						}
					}
					else if (touch.phase == TouchPhase.Canceled && i == this.steeringTouchPoint)
					{
						this.OnUp();
					}
				}
			}
			// Return to center: each frame total moves getX(14) toward zero and stops at zero,
			// which also ends the easing. At 960 pixels wide that is 14 degrees a frame, so 100
			// reaches 0 after eight frames.
			if (this.isMouseUp)
			{
				if (this.total > 0f)
				{
					this.total -= Utils.getX(14f);
					if (this.total < 0f)
					{
						this.total = 0f;
						this.isMouseUp = false;
					}
					this.carScript.steer = this.total / this.carScript.divider;
				}
				else if (this.total < 0f)
				{
					this.total += Utils.getX(14f);
					if (this.total > 0f)
					{
						this.total = 0f;
						this.isMouseUp = false;
					}
					this.carScript.steer = this.total / this.carScript.divider;
				}
			}
		}
	}

	private bool isInBounds(Vector2 position)
	{
		// Touch positions count y up from the bottom while Rect uses GUI coordinates with y down,
		// so y is flipped before the test.
		Vector2 point = new Vector2(position.x, Screen.height - position.y);
		return this.steeringRect2.Contains(point);
	}

	private void OnDown(Vector2 touch)
	{
		this.isMouseUp = false;
		this.p1 = touch;
		// The wheel center in input coordinates is the middle of steeringRect with its y flipped.
		this.angle1 = this.GetAngleOfLineBetweenTwoPoints(new Vector2(this.stx + this.steeringRect.width / 2f, Screen.height - this.sty - this.steeringRect.height / 2f), this.p1);
	}

	private void OnDrag(Vector2 touch)
	{
		// angle2 is measured to p1, which holds the point saved by the previous OnDown or OnDrag;
		// the new touch goes into p1 at the end for the next call.
		this.angle2 = this.GetAngleOfLineBetweenTwoPoints(new Vector2(this.stx + this.steeringRect.width / 2f, Screen.height - this.sty - this.steeringRect.height / 2f), this.p1);
		// The clamp runs before this step's change, so total can end one step past ±270 until the
		// next clamp.
		if (this.total > 270f)
		{
			this.total = 270f;
		}
		if (this.total < -270f)
		{
			this.total = -270f;
		}
		int wholeAngle1 = (int)this.angle1;
		int wholeAngle2 = (int)this.angle2;
		// Angles are cut to whole degrees and only compared when both are on the same side of the
		// x axis, so a step across 0 or ±180 adds nothing. Going from 30 to 20 adds +10 and going
		// from -30 to -20 adds -10, so total rises as the finger turns clockwise.
		if (wholeAngle1 != wholeAngle2)
		{
			if (wholeAngle1 < 0 && wholeAngle2 < 0)
			{
				this.total += Mathf.Abs(wholeAngle2) - Mathf.Abs(wholeAngle1);
				this.carScript.steer = this.total / this.carScript.divider;
			}
			if (wholeAngle1 > 0 && wholeAngle2 > 0)
			{
				this.total += Mathf.Abs(wholeAngle1) - Mathf.Abs(wholeAngle2);
				this.carScript.steer = this.total / this.carScript.divider;
			}
			if (this.total >= this.prevtotal)
			{
				this.isClockwise = true;
			}
			else if (this.total <= this.prevtotal)
			{
				this.isClockwise = false;
			}
			this.prevtotal = this.total;
		}
		this.angle1 = this.angle2;
		this.p1 = touch;
	}

	private void OnUp()
	{
		// angle1 takes the last drag angle so that a later OnDrag without a new OnDown starts from
		// where the wheel was left.
		this.angle1 = this.angle2;
		this.isMouseUp = true;
	}

	private float GetAngleOfLineBetweenTwoPoints(Vector2 p1, Vector2 p2)
	{
		float deltaX = p2.x - p1.x;
		float deltaY = p2.y - p1.y;
		// Returns degrees from -180 to 180, counterclockwise from the +x axis; a point straight
		// above gives 90.
		return Mathf.Atan2(deltaY, deltaX) * Mathf.Rad2Deg;
	}

	private void OnGUI()
	{
		if (base.transform != null)
		{
			if (this.total > 270f)
			{
				this.total = 270f;
			}
			if (this.total < -270f)
			{
				this.total = -270f;
			}
			GUI.color = new Color32(byte.MaxValue, byte.MaxValue, byte.MaxValue, 150);
			GUI.depth = 2;
			GUI.color = new Color32(byte.MaxValue, byte.MaxValue, byte.MaxValue, byte.MaxValue);
			// RotateAroundPivot changes GUI.matrix for the rest of this OnGUI call. The pivot uses
			// sty plus half the height because GUI y runs downward, unlike the flipped center used
			// in OnDown.
			GUIUtility.RotateAroundPivot(this.total, new Vector2(this.stx + this.steeringRect.width / 2f, this.sty + this.steeringRect.height / 2f));
			// The wheel is hidden while stopsteer is false or while TimeController reports that
			// time is over or the game is paused.
			if (Rotation.stopsteer && !TimeController.isTimeOver && !TimeController.isGamePaused)
			{
				GUI.DrawTexture(this.steeringRect, this.texture_steering);
			}
		}
	}
}
