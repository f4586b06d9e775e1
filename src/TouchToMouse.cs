/*
 * Turns the start of each touch into an OnMouseDown message sent to the object that the main
 * camera's ray hits, so mouse handlers also respond to touch.
 */
using UnityEngine;

public class TouchToMouse : MonoBehaviour {
	
	// Update is called once per frame
	void Update () {
		foreach (Touch touch in Input.touches) {		
			Ray ray = Camera.main.ScreenPointToRay(touch.position);
			RaycastHit hit;		
			if (Physics.Raycast(ray, out hit)) {
				if(touch.phase == TouchPhase.Began)
				{
					hit.transform.gameObject.SendMessage("OnMouseDown");
				}
			}
	 	}
	}
}
