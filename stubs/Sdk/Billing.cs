// Stand-in for the billing plug-in SDKs (IAP, IAPProduct, GoogleIAB, mp.demo.FortumoBilling): plain.
// Billing answers unpaid: every purchase calls back failed. Only a test's own call
// (IAP.purchasesSucceedForTests) may make a purchase succeed.
using System;
using System.Collections.Generic;
using UnityEngine;

public class IAPProduct { }

public static class IAP
{
	/// <summary>For tests only: makes purchases succeed. Nothing in the game or host sets it.</summary>
	public static bool purchasesSucceedForTests;

	public static void init(string androidPublicKey) { }

	public static void requestProductData(string[] iosProductIdentifiers, string[] androidSkus, Action<List<IAPProduct>> completionHandler)
	{
		var list = new List<IAPProduct>();
		foreach (var sku in androidSkus) list.Add(new IAPProduct());
		completionHandler(list);
	}

	public static void purchaseConsumableProduct(string productId, Action<bool, string> completionHandler)
	{
		Console.WriteLine("[billing] purchase of " + productId + (purchasesSucceedForTests ? ": paid" : ": not paid"));
		if (purchasesSucceedForTests) completionHandler(true, null);
		else completionHandler(false, "Purchase not completed: no payment");
	}
}

public static class GoogleIAB
{
	public static void enableLogging(bool shouldEnable) { }
}

namespace mp.demo
{
	public class FortumoBilling : MonoBehaviour
	{
		public void MakePaymentRequest()
		{
			Console.WriteLine("[billing] SMS payment request: not paid");
		}
	}
}
