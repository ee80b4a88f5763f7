/*
 * Writes analytics events to the Unity log, prefixed by kind, as design events or as business
 * events with their purchase details.
 */
using UnityEngine;

/// <summary>
/// Analytics: events go to the log.
/// </summary>
public class GAManager : SingeltonBase<GAManager>
{
	public void LogDesignEvent (string eventName)
	{
		Debug.Log ("GA Design: " + eventName);
	}

	public void LogBusinessEvent (int price, string itemType, string itemId, string purchaseData, string signature)
	{
		// Fields are joined by single spaces, so an empty purchaseData or signature leaves two
		// spaces side by side.
		Debug.Log ("GA Business: " + itemType + " " + itemId + " " + price + " " + purchaseData + " " + signature);
	}
}
