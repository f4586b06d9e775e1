/*
 * Attaches a Billing object's callbacks to handlers that only log them, and restores earlier
 * purchases by product id. The handlers are attached in Start, so events raised before it runs are
 * not logged. RestoreProducts turns a restored removeads id into GameConstants.DisableAds and an
 * unlockall id into the saved unlocked flag.
 */
using System;
using System.Collections;
using UnityEngine;

public class StoreScript : MonoBehaviour
{
	private Hashtable table;

	private bool showUnlockAllButton;

	private bool enableGUI = true;

	private Billing billing = new Billing();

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
		this.billing.billingSupportedEvent += this.billingSupportedEvent;
		this.billing.billingNotSupportedEvent += this.billingNotSupportedEvent;
		this.billing.queryInventoryFailedEvent += this.queryInventoryFailedEvent;
		this.billing.purchaseCompleteAwaitingVerificationEvent += this.purchaseCompleteAwaitingVerificationEvent;
		this.billing.purchaseFailedEvent += this.purchaseFailedEvent;
		this.billing.consumePurchaseFailedEvent += this.consumePurchaseFailedEvent;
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
		// Each restored id is checked against both product ids, and ids that match neither are
		// ignored.
		foreach (string id in this.billing.restoreTransactions())
		{
			if (id == "removeads")
			{
				GameConstants.DisableAds();
			}
			if (id == "unlockall")
			{
				this.UnlockAll();
			}
		}
	}

	private void UnlockAll()
	{
		// Saved as 1 under the unlocked key; nothing in this class clears it.
		PlayerPrefs.SetInt("unlocked", 1);
	}

	public bool isInternetConnected()
	{
		// Reports a connection only for local network or mobile data reachability, which does not
		// show whether any server answers.
		return Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork || Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork;
	}
}
