// Stand-in for the app store's billing, which can't be had here: nothing is bought. The bought
// products' ids stay empty; only a test adds to them.
using System;
using System.Collections.Generic;

public class Billing
{
	public static readonly List<string> bought = new List<string>();

	public event Action billingSupportedEvent;
	public event Action<string> billingNotSupportedEvent, queryInventoryFailedEvent, purchaseFailedEvent, consumePurchaseFailedEvent;
	public event Action<string, string> purchaseCompleteAwaitingVerificationEvent;

	// The ids of the bought products; with none, the answer goes to queryInventoryFailedEvent.
	public List<string> restoreTransactions()
	{
		if (bought.Count == 0) queryInventoryFailedEvent("nothing bought");
		return bought;
	}
}
