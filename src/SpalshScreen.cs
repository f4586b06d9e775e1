/*
 * Fades the logo to full opacity over one second, stops the screen from sleeping, and loads the
 * "main" scene two seconds later.
 */
using UnityEngine;

public class SpalshScreen : MonoBehaviour {

	public GameObject logo;
	void Awake() {
	}
	
	void Start () {
		// Invoke finds the method by its name string, so renaming loadMenuLevel would stop the
		// scene load without a compile error.
		Invoke("loadMenuLevel", 2.0f);
		iTween.FadeTo(logo, 1.0f, 1.0f);
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
	}
	
	void loadMenuLevel() {
		Application.LoadLevel ("main");
	}
	void Update () {
		
	}
}
