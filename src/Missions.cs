/*
 * Types a mission briefing into a TextMesh one character at a time with a click sound, then hides
 * it. Start picks the briefing by scene index 2 to 6, and other scenes show nothing until
 * StartMissionMessage is called. Both overloads stop running coroutines, clear the text and the
 * isMissionTyping flag, and start a coroutine. That coroutine waits, appends one character and
 * restarts itself until the typing method sets the flag and schedules DeActiveUIlable.
 */
using UnityEngine;
using System.Collections;

public class Missions : MonoBehaviour
{
	public AudioClip clip;
	private string mission1="";
	private string mission2="Criminal is Breaking Out his Gang Members";
	public TextMesh missionTextMesh;
	/// <summary>
	/// Index of the next character to type. Both briefings share it, and each StartMissionMessage
	/// resets it.
	/// </summary>
	int l=0;
	public  AudioSource audioSource;
	
	public bool isMissionTyping=false;
	
	// Use this for initialization
	void Start ()
	{
		if(Application.loadedLevel == 2){
			mission1	= "Our mission is to drive a cargo truck carrying cargo boxes\ntowards the plane parked on the runway. We have to\noperate the fork lifter and pick boxes from the truck and\nput them on the conveyor belt going into the cargo plane.";
			StartMissionMessage(0.1f,mission1);
		} else if(Application.loadedLevel == 3){
			mission1	= "Our mission is to drive a cargo truck carrying loose luggage\ntowards the plane parked on the runway. We have to\noperate the fork lifter and pick the loose luggage from the\ntruck and put them on the conveyor belt going into the\ncargo plane.";
			StartMissionMessage(0.1f,mission1);
		} else if(Application.loadedLevel == 4){
			mission1	= "Our mission is to drive a cargo truck carrying cars towards\nthe plane parked on the runway. We have to operate\nthe fork lifter and pick the cars from the truck and unload\nthem in the cargo plane.";
			StartMissionMessage(0.1f,mission1);
		} else if(Application.loadedLevel == 5){
			mission1	= "Our mission is to drive a cargo truck carrying motorbikes\ntowards the plane parked on the runway. We have to\noperate the fork lifter and pick the motorbikes from the\ntruck and unload them in the cargo plane.";
			StartMissionMessage(0.1f,mission1);
		} else if(Application.loadedLevel == 6){
			mission1	= "Our mission is to safely fly the cargo airplane from this\nairport to another airport.";
			StartMissionMessage(0.1f,mission1);
		}
		
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
	public void StartMissionMessage(float showtime,string  str){
		// Stopping coroutines first keeps an older self-restarting chain from appending characters
		// to the new text.
		this.StopAllCoroutines ();
		missionTextMesh.gameObject.SetActive(true);
		l=0;
		missionTextMesh.text="";
		isMissionTyping=false;
		StartCoroutine(MissionCorutine(showtime,str));
	}
	/// <summary>
	/// This overload types the fixed mission2 line, with a 0.1-second step.
	/// </summary>
	public void StartMissionMessage(){
		this.StopAllCoroutines ();
		missionTextMesh.gameObject.SetActive(true);
		l=0;
		missionTextMesh.text="";
		isMissionTyping=false;
		StartCoroutine(MissionCorutine2(mission2));
	}
	IEnumerator MissionCorutine(float t, string str){
		if(!isMissionTyping)
		{
		// With t of 0.1, a 100-character briefing takes about 10 seconds to type, plus one more
		// step that finishes it.
		yield return new WaitForSeconds(t);
		audioSource.audio.PlayOneShot(clip);
		missionOne(str);
		StartCoroutine(MissionCorutine(t,str));
		}
	}
	IEnumerator MissionCorutine2(string str){
		if(!isMissionTyping)
		{
			yield return new WaitForSeconds(0.1f);
			audioSource.audio.PlayOneShot(clip);
			missionTwo(str);
			StartCoroutine(MissionCorutine2(str));
		}
	}
	public void missionOne(string st){
		if(l<st.Length){
			missionTextMesh.text+=mission1[l];
			l++;
		}
		else
		{			
		// Setting the flag ends the coroutine chain on its next check, and the text hides two
		// seconds later.
		isMissionTyping=true;	
		Invoke ("DeActiveUIlable",2);
		}
	}
	public void missionTwo(string st){
		if(l<st.Length){
			missionTextMesh.text+=mission2[l];
			l++;
		}
		else
		{
			isMissionTyping=true;
			// The second briefing stays visible five seconds after typing ends.
			Invoke ("DeActiveUIlable",5);
		}
	}
	void DeActiveUIlable(){
		missionTextMesh.gameObject.SetActive(false);
	}
}
