/*
 * Level-select screen that reads LevelOpen, clamped to 1..5, and each frame enables the colliders
 * and hides the sprite renderers of that many level objects. A click raycasts from the mouse. A
 * hit level loads the scene named after its collider, and the back button loads the previous scene
 * index.
 */
using UnityEngine;

public class LevelSelection : MonoBehaviour 
{
	public bool check;
	RaycastHit hit;
	public GameObject backBtn;
	public GameObject[] levels ;
	public int levelOpen;
	public AudioClip bsound;
	public GameObject loading;

	void Awake()
	{
		Debug.Log(PlayerPrefs.GetInt("LevelOpen"));
		// An unset key reads 0, so a first run opens one level.
		if(PlayerPrefs.GetInt("LevelOpen")==0)
		{
			PlayerPrefs.SetInt("LevelOpen",1);
		}
		if(PlayerPrefs.GetInt("LevelOpen")>=6){			
			PlayerPrefs.SetInt("LevelOpen",5);
		}		
		levelOpen=PlayerPrefs.GetInt("LevelOpen");
	}	
	// Use this for initialization
	void Start () 
	{
	}
	
	void Update () 
	{
		for(int i=0; i<levelOpen ; i++)
		{
			levels[i].GetComponent<BoxCollider>().enabled=true;			
			levels[i].GetComponent<SpriteRenderer>().enabled=false;			
		}
		
		check = Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition),out hit);
		if(check && Input.GetMouseButtonDown(0))
		{
			audio.PlayOneShot(bsound);
			if(hit.collider != null && hit.collider.gameObject != backBtn)
			{					
				loading.SetActive(true);
				Application.LoadLevel(hit.collider.name);
			}
			else{
				Application.LoadLevel(Application.loadedLevel-1);
			}
		}
		
	}
}
