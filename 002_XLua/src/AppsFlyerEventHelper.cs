/*
 * Sends analytics events through the AppsFlyer SDK. Init chooses the app identifier by platform
 * and starts the SDK. The level and tutorial helpers fill standard AppsFlyer parameter keys, and
 * every tracking method ends in the two-argument TrackEvent, which forwards to sendEvent.
 */
using UnityEngine;
using System.Collections.Generic;
using Facebook.Unity;

#pragma warning disable 391

public class AppsFlyerEventHelper
{
	public const string AF_DEV_KEY = "YOUR_APPSFLYER_DEV_KEY";

	public static void Init(string iosAppId, string androidPackageName)
	{
		// Every platform other than iPhone, including the editor, gets the Android package name.
		string appId = Application.platform == RuntimePlatform.IPhonePlayer ? iosAppId : androidPackageName;
		AppsFlyer.initSDK(AF_DEV_KEY, appId);
		AppsFlyer.startSDK();
	}

	public static void TrackEvent(string eventName)
	{
		TrackEvent(eventName, new Dictionary<string, string>());
	}

	public static void TrackEvent(string eventName, Dictionary<string, string> parameters)
	{
		AppsFlyer.sendEvent(eventName, parameters);
	}

	public static void TrackLevelAchievedEvent(int level)
	{
		var parameters = new Dictionary<string, string>();
		// The level is sent as text, so level 5 becomes "5".
		parameters[AFInAppEvents.LEVEL] = level.ToString();
		TrackEvent(AFInAppEvents.LEVEL_ACHIEVED, parameters);
	}

	public static void TrackTutorialCompleteEvent(string tutorialId, string tutorialName)
	{
		var parameters = new Dictionary<string, string>();
		parameters[AFInAppEvents.CONTENT_ID] = tutorialId;
		parameters[AFInAppEvents.CONTENT] = tutorialName;
		TrackEvent(AFInAppEvents.TUTORIAL_COMPLETION, parameters);
	}


	public static void StopTracking()
	{
		AppsFlyer.stopSDK(true);
	}
}
