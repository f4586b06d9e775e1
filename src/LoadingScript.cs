/*
 * Splash scene that pulses its child blocks one after another and loads the MainMenu scene after
 * five seconds. Each pass of animateLoadingBlocks scales the current child to 1.4 and back to 1
 * with iTween. It then advances blockNum, waits half a second and starts itself again.
 */
using UnityEngine;
using System.Collections;

public class LoadingScript : MonoBehaviour 
{
		
	int blockNum = 0;

	
	// Use this for initialization
	void Start () 
	{
		animateLoadingBlocks();
		StartCoroutine("animateLoadingBlocks");
		StartCoroutine("replaceScene");
	}
	
	IEnumerator replaceScene()
	{
		yield return new WaitForSeconds(5);
		print ("Replace Scene");
		Application.LoadLevel("MainMenu");
	}
	
	IEnumerator animateLoadingBlocks()
	{
		float time = 1;
		Transform child = transform.GetChild(blockNum);		
	
		Hashtable ht = new Hashtable();
		ht.Add("x",1.4);
		ht.Add("y",1.4);
		ht.Add("time",time);
		ht.Add("easetype",iTween.EaseType.easeInOutBack);
		
		
		iTween.ScaleTo(child.gameObject,ht);
		iTween.ScaleTo(child.gameObject,iTween.Hash("x", 1f, "y", 1f, "time", time,"delay", time/2,"easetype", iTween.EaseType.easeInOutBack));

		print ("Block Num = " + blockNum);
		// blockNum cycles 0, 1, 2, so the object needs at least three children for GetChild.
		if(blockNum == 2){
		 blockNum = 0;
		}
		else{
			blockNum++;
		}
		iTween.ScaleTo(child.gameObject,iTween.Hash("x", 1f, "y", 1f, "time", time,"delay", time/2,"easetype", iTween.EaseType.easeInOutBack));
		yield return new WaitForSeconds(time/2);
		StartCoroutine("animateLoadingBlocks");
	}
}
