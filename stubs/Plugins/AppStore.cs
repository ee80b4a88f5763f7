// Stands in for the in-app purchase store used by StoreManager: every purchase answers unpaid unless a test marks it paid.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class AppStore
{
	static readonly HashSet<string> paidForTest = new HashSet<string>();

	static AppStore()
	{
		Host.Resetting += () => paidForTest.Clear();
	}

	// For tests only: the next purchase of this product answers paid.
	public static void SetPaidForTest(string productId)
	{
		paidForTest.Add(productId);
	}

	// callback(paid, purchaseData, signature)
	public static void Purchase(string productId, Action<bool, string, string> callback)
	{
		bool paid = paidForTest.Remove(productId);
		Debug.Log("Store: purchase " + productId + (paid ? " paid" : " not paid"));
		callback(paid, paid ? "test:" + productId : "", "");
	}

	// callback(the product ids restored): none are.
	public static void RestoreCompletedTransactions(Action<string[]> callback)
	{
		Debug.Log("Store: nothing to restore");
		callback(new string[0]);
	}
}
