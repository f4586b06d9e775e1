using UnityEngine;

public class Utils
{
	public static float getX(float valX)
	{
		float num = valX / 960f * 100f;
		return num / 100f * (float)Screen.width;
	}

	public static float getY(float valY)
	{
		float num = valY / 640f * 100f;
		return num / 100f * (float)Screen.height;
	}

	public bool isBackKeyPressed()
	{
		return Input.GetKeyDown(KeyCode.Escape);
	}

	public static float percX(float valX)
	{
		float num = valX / 960f * 100f;
		return num / 100f * (float)Screen.width;
	}

	public static float percY(float valY)
	{
		float num = valY / 640f * 100f;
		return num / 100f * (float)Screen.height;
	}

	public static Vector3 getVector3(Vector3 vect)
	{
		vect.x = vect.x * 640f / 960f * (float)Screen.width / (float)Screen.height;
		return vect;
	}

	public static void makeMultiresObject(Transform obj)
	{
		float num = obj.localScale.x;
		float num3 = num * 640f / 960f * (float)Screen.width / (float)Screen.height;
		obj.localScale = new Vector3(num3, obj.localScale.y, obj.localScale.z);
		float num4 = obj.localPosition.x * 640f / 960f * (float)Screen.width / (float)Screen.height;
		obj.localPosition = new Vector3(num4, obj.localPosition.y, obj.localPosition.z);
	}

	public static float getMultiObjectX(Transform obj)
	{
		float num = obj.localScale.x;
		return num * 640f / 960f * (float)Screen.width / (float)Screen.height;
	}

	public static float getMultiObjectY(Transform obj)
	{
		float num = obj.localScale.y;
		return num * 960f / 640f * (float)Screen.width / (float)Screen.height;
	}

	public static float getMultiObjPosX(float x)
	{
		float num = x * 640f / 960f * (float)Screen.width / (float)Screen.height;
		return num;
	}

	public static bool isInternetConnected()
	{
		return Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork || Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork;
	}
}
