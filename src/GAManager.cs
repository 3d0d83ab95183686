using UnityEngine;

/// <summary>
/// Analytics events. Each event is written as one log line; the analytics service itself is not part
/// of the game's code.
/// </summary>
public class GAManager : SingeltonBase<GAManager>
{
	public void LogDesignEvent(string eventName)
	{
		Debug.Log("GA:Design:" + eventName);
	}

	public void LogResourceEvent(bool isSink, string currency, int amount, string itemType, string itemId)
	{
		Debug.Log("GA:Resource:" + (isSink ? "Sink" : "Source") + ":" + currency + ":" + amount + ":" + itemType + ":" + itemId);
	}

	public void LogBusinessEvent(int amountInCents, string currency, string itemType, string receipt, string signature)
	{
		Debug.Log("GA:Business:" + itemType + ":" + currency + ":" + amountInCents);
	}
}
