/*
 * Runs a per-level countdown, chooses its limit by scene build index, shows it as remaining/limit
 * in a TextMesh, and handles the pause button. Its static flags let other scripts, such as
 * Rotation, hide controls while paused or after time runs out.
 */
using System.Collections;
using UnityEngine;

public class TimeController : MonoBehaviour
{
	public TextMesh timeTM;

	public float timeToCompleteLevel;

	public static bool isTimeOver;

	public static bool isGamePaused;

	public GameObject buttonPaused;

	public Camera cam;

	private RaycastHit hit;

	private Ray ray;

	private int[] timeToCompleteLevels = new int[]
	{
		300, 120, 500, 500, 500, 500, 500, 300, 120, 100,
		110, 120, 100, 90, 120, 100, 120
	};

	private bool checkIt;

	public GameObject pauD;

	private void Start()
	{
		// The table is indexed by build index, so the loaded scene index must be below 17, the
		// length of timeToCompleteLevels.
		this.timeToCompleteLevel = this.timeToCompleteLevels[Application.loadedLevel];
		this.checkIt = false;
		// Static fields survive scene loads, so they are cleared at the start of each level.
		TimeController.isTimeOver = false;
		TimeController.isGamePaused = false;
	}

	private void Update()
	{
		this.ray = this.cam.ScreenPointToRay(Input.mousePosition);
		if (Input.GetMouseButtonDown(0) && Physics.Raycast(this.ray, out this.hit) && this.hit.collider.gameObject == this.buttonPaused)
		{
			MoPubAds.showBanner();
			base.GetComponent<GameDialogs>().Dia_Paused(true);
			TimeController.isGamePaused = true;
			Time.timeScale = 0f;
		}
		if (this.timeToCompleteLevel >= 0f && !TimeController.isGamePaused)
		{
			this.timeToCompleteLevel -= Time.deltaTime;
		}
		// isTimeOver makes sure the times-up dialog and the freeze happen only once.
		if (this.timeToCompleteLevel < 0f && !TimeController.isTimeOver)
		{
			GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_TimesUp();
			TimeController.isTimeOver = true;
			Time.timeScale = 0f;
		}
		// The int cast cuts toward zero, so 299.7 shows as 299/300 and a value just below 0 still
		// shows as 0.
		this.timeTM.text = (int)this.timeToCompleteLevel + "/" + this.timeToCompleteLevels[Application.loadedLevel];
	}

	private IEnumerator Delay(float t)
	{
		yield return new WaitForSeconds(t);
		GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_TimesUp();
	}
}
