/*
 * The main menu shows an exit menu while Escape is held. On a mouse release, it raycasts from the
 * HUD camera and acts on the tag of the collider it hits: quit, reload the menu scene, load the
 * next scene, open a store search, or toggle the music setting.
 */
using UnityEngine;

public class MainMenuController : MonoBehaviour {
	public GameObject exitmenu;
	public Camera hudcamera;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		
		if (Input.GetKey(KeyCode.Escape))
		{
			exitmenu.SetActive(true);
		}

		if (Input.GetMouseButtonUp(0))
		{
			Debug.Log("Mouse Button Up");
			
			RaycastHit hit;
			Ray ray = hudcamera.ScreenPointToRay(Input.mousePosition);
			

			if (Physics.Raycast(ray,out hit))
			{
				// The exit-menu tags are checked in a separate block from the other buttons, but
				// the same release triggers both blocks.
				if(hit.collider.tag == "yesbutton")
				{
					Application.Quit();
				}
				
				if(hit.collider.tag == "nobutton")
				{
					Application.LoadLevel("MainMenuLive");
				}

			}
		}

		if (Input.GetMouseButtonUp(0))
		{
			RaycastHit hit;
			Ray ray = hudcamera.ScreenPointToRay(Input.mousePosition);
			
			if (Physics.Raycast(ray,out hit))
			{
				Debug.Log("button hit "+hit.collider.tag);

				if(hit.collider.tag =="playbutton")
				{
					Application.LoadLevel(Application.loadedLevel+1);
				}
				if(hit.collider.tag =="rateusbutton")
				{
				}
				if(hit.collider.tag =="moreappsbutton")
				{
					Debug.Log(string.Empty);
					Application.OpenURL("market://search?q=Allaro+-+3D+Games+Master");
				}
				
				if(hit.collider.tag == "music")
				{
					// GetInt returns 0 for a missing key, so the first tap stores 1. After that,
					// any nonzero value is set back to 0.
					if (PlayerPrefs.GetInt ("MusicValue") == 0) {
						PlayerPrefs.SetInt ("MusicValue", 1);
						Debug.Log ("Value"+PlayerPrefs.GetInt ("MusicValue"));
					} else {
						PlayerPrefs.SetInt ("MusicValue", 0);
						Debug.Log ("Value"+PlayerPrefs.GetInt ("MusicValue"));
					}
				}
				
			}	
		}		
	}
	

}
