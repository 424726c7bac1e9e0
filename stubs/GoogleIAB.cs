// Stand-in for the Google Play billing plug-in (GoogleIAB, GoogleIABManager, GooglePurchase, namespace p31.rest):
// a purchase is answered unpaid (purchaseFailedEvent) unless a test's own call sets GoogleIAB.answerPaid.
using System;
using UnityEngine;

public static class GoogleIAB
{
	// Set only by a test; Cengine.reset() puts it back to false.
	public static bool answerPaid;

	static GoogleIAB() { Cengine.onReset += () => answerPaid = false; }

	public static void init(string key) => Cengine.print("billing: init");

	public static void purchaseProduct(string id)
	{
		Cengine.print("billing: purchase " + id + " -> " + (answerPaid ? "paid" : "not paid"));
		GoogleIABManager.purchased(id, answerPaid);
	}

	public static void consumeProduct(string id)
	{
		Cengine.print("billing: consume " + id);
		GoogleIABManager.consumed(id);
	}
}

public static class GoogleIABManager
{
	public static event Action<GooglePurchase> purchaseSucceededEvent, consumePurchaseSucceededEvent;
	public static event Action<string> purchaseFailedEvent, consumePurchaseFailedEvent;

	internal static void purchased(string id, bool paid)
	{
		if (paid) purchaseSucceededEvent?.Invoke(new GooglePurchase { productId = id });
		else purchaseFailedEvent?.Invoke("not paid");
	}

	internal static void consumed(string id) => consumePurchaseSucceededEvent?.Invoke(new GooglePurchase { productId = id });
}

public class GooglePurchase
{
	public string productId;
	public override string ToString() => productId;
}

// StoreKitEventListener imports this namespace; nothing in it is called.
namespace p31.rest
{
	static class Rest { }
}
