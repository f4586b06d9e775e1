using System;
using System.Collections;
using UnityEngine;

public class StoreScript : MonoBehaviour
{
	private Hashtable table;

	private bool showUnlockAllButton;

	private bool enableGUI = true;

	public event Action<string> OnSuccessfullPurchase_Event;

	public event Action<string> OnSuccessfullRestore_Event;

	public event Action<string> OnPurchaseFailed_Event;

	private void Start()
	{
		this.table = new Hashtable();
		string[] array = new string[this.table.Count];
		IEnumerator enumerator = this.table.Keys.GetEnumerator();
		int num = 0;
		while (enumerator.MoveNext())
		{
			string text = (string)enumerator.Current;
			array[num] = text.Trim();
			num++;
		}
	}

	private void billingSupportedEvent()
	{
		Debug.Log(" ---StoreScript---: billingSupportedEvent");
	}

	private void billingNotSupportedEvent(string error)
	{
		Debug.Log(" ---StoreScript---: billingNotSupportedEvent  " + error);
	}

	private void queryInventoryFailedEvent(string error)
	{
		Debug.Log(" ---StoreScript---: queryInventoryFailedEvent  " + error);
	}

	private void purchaseCompleteAwaitingVerificationEvent(string purchaseData, string signature)
	{
		Debug.Log(string.Concat(new string[]
		{
			" ---StoreScript---: purchaseCompleteAwaitingVerificationEvent. purchaseData  ",
			purchaseData,
			", signature  ",
			signature
		}));
	}

	private void purchaseFailedEvent(string error)
	{
		Debug.Log(" ---StoreScript---: purchaseFailedEvent  " + error);
	}

	private void consumePurchaseFailedEvent(string error)
	{
		Debug.Log(" ---StoreScript---: consumePurchaseFailedEvent  " + error);
	}

	public void RestoreProducts()
	{
	}

	private void UnlockAll()
	{
	}

	public bool isInternetConnected()
	{
		return Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork || Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork;
	}
}
