/*
 * Scales layout values from a 960 by 640 reference to the current screen, and also holds an input
 * check and a network check. getX and getY map reference pixels to screen pixels. The getMulti
 * helpers and makeMultiresObject scale x values by how the screen's aspect ratio compares with
 * 3:2.
 */
using UnityEngine;

public class Utils
{
	public static float getX(float valX)
	{
		// The *100/100 cancels out, so the result is valX * Screen.width / 960; 30 on a 1920-wide
		// screen gives 60.
		return valX / 960f * 100f / 100f * Screen.width;
	}

	public static float getY(float valY)
	{
		return valY / 640f * 100f / 100f * Screen.height;
	}

	public bool isBackKeyPressed()
	{
		return Input.GetKeyDown(KeyCode.Escape);
	}

	public static float percX(float valX)
	{
		return valX / 960f * 100f / 100f * Screen.width;
	}

	public static float percY(float valY)
	{
		return valY / 640f * 100f / 100f * Screen.height;
	}

	public static Vector3 getVector3(Vector3 vect)
	{
		// The factor is (width/height) / 1.5, which is 1 at 960x640 and about 1.185 at 1920x1080.
		vect.x = vect.x * 640f / 960f * Screen.width / Screen.height;
		return vect;
	}

	public static void makeMultiresObject(Transform obj)
	{
		float scaleX = obj.localScale.x * 640f / 960f * Screen.width / Screen.height;
		obj.localScale = new Vector3(scaleX, obj.localScale.y, obj.localScale.z);
		float positionX = obj.localPosition.x * 640f / 960f * Screen.width / Screen.height;
		obj.localPosition = new Vector3(positionX, obj.localPosition.y, obj.localPosition.z);
	}

	public static float getMultiObjectX(Transform obj)
	{
		return obj.localScale.x * 640f / 960f * Screen.width / Screen.height;
	}

	public static float getMultiObjectY(Transform obj)
	{
		// Uses the inverse ratio 960/640 together with the aspect ratio, so at 1920x1080 the
		// factor is about 2.67.
		return obj.localScale.y * 960f / 640f * Screen.width / Screen.height;
	}

	public static float getMultiObjPosX(float x)
	{
		return x * 640f / 960f * Screen.width / Screen.height;
	}

	public static bool isInternetConnected()
	{
		return Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork || Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork;
	}
}
