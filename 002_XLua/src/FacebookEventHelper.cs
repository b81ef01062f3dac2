/*
 * Reports app activation and analytics events to the Facebook SDK. Start on an instance of this
 * component calls FB.Init at most once across all instances, and InitCallback activates the app
 * once it succeeds. Every static tracking method silently drops its event while FB.IsInitialized
 * is false, so events sent before initialization finishes are not recorded.
 */
using UnityEngine;
using System.Collections.Generic;
using Facebook.Unity;

#pragma warning disable 391
public class FacebookEventHelper : MonoBehaviour
{
	/// <summary>
	/// Never reset, so a failed initialization is not retried by later Start calls.
	/// </summary>
	private static bool facebookInitCalled = false;

	private void Start ()
	{
		if (FB.IsInitialized) {
			FB.ActivateApp();
		} else if (!facebookInitCalled) {
			facebookInitCalled = true;
			FB.Init(InitCallback);
		}
	}

	public static void TrackAppActivateEvent()
	{
		if (FB.IsInitialized)
			FB.ActivateApp();
	}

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
		TrackEvent(eventName, new Dictionary<string, object>());
	}

	public static void TrackEvent(string eventName, Dictionary<string, object> parameters)
	{
		// A null value to sum is passed, so only the event name and its parameters are logged.
		if (FB.IsInitialized)
			FB.LogAppEvent(eventName, null, parameters);
	}
	public static void TrackLevelAchievedEvent(int level)
	{
		var parameters = new Dictionary<string, object>();
		parameters[AppEventParameterName.Level] = level.ToString();
		TrackEvent(AppEventName.AchievedLevel, parameters);
	}
	public static void TrackTutorialCompleteEvent(string tutorialId, string tutorialName)
	{
		var parameters = new Dictionary<string, object>();
		parameters[AppEventParameterName.ContentID] = tutorialId;
		parameters[AppEventParameterName.Description] = tutorialName;
		parameters[AppEventParameterName.Success] = "1";
		TrackEvent(AppEventName.CompletedTutorial, parameters);
	}
	public static void TrackPurchaseEvent(float revenue, string currency, string skuId, string skuName)
	{
		if (!FB.IsInitialized)
			return;
		var parameters = new Dictionary<string, object>();
		parameters[AppEventParameterName.ContentID] = skuId;
		parameters[AppEventParameterName.Description] = skuName;
		// Revenue and currency go to LogPurchase as arguments; only the SKU id and name travel in
		// the parameter map.
		FB.LogPurchase(revenue, currency, parameters);
	}

}
