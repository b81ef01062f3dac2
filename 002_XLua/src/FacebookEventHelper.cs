using UnityEngine;
using System.Collections.Generic;
using Facebook.Unity;

#pragma warning disable 391
public class FacebookEventHelper : MonoBehaviour
{
	private static bool facebookInitCalled = false;

	private void Start ()
	{
	}

	public static void TrackAppActivateEvent()
	{
	}

	/// <summary>
	/// ActivateApp is called only when FB.IsInitialized reports true. A failed start is only
	/// logged, and nothing is retried here.
	/// </summary>
	private void InitCallback ()
	{
		if (FB.IsInitialized) {
			Debug.Log("Success to Initialize the Facebook SDK");
			FB.ActivateApp();
		} else {
			Debug.Log("Failed to Initialize the Facebook SDK");
		}
	}

	public static void TrackEvent(string eventName)
	{
		// Passes an empty, non-null map, so the overload never receives null from this path.
		TrackEvent(eventName, new Dictionary<string, object>());
	}

	public static void TrackEvent(string eventName, Dictionary<string, object> parameters)
	{
	}
	public static void TrackLevelAchievedEvent(int level)
	{
	}
	public static void TrackTutorialCompleteEvent(string tutorialId, string tutorialName)
	{
	}
	public static void TrackPurchaseEvent(float revenue, string currency, string skuId, string skuName)
	{
	}

}
