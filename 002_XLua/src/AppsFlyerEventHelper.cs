using UnityEngine;
using System.Collections.Generic;
using Facebook.Unity;

#pragma warning disable 391

public class AppsFlyerEventHelper
{
	public const string AF_DEV_KEY = "YOUR_APPSFLYER_DEV_KEY";

	public static void Init(string iosAppId, string androidPackageName)
	{
	}

	public static void TrackEvent(string eventName)
	{
		// Passes an empty, non-null map, so the two-argument overload never receives null from
		// this path.
		TrackEvent(eventName, new Dictionary<string, string>());
	}

	public static void TrackEvent(string eventName, Dictionary<string, string> parameters)
	{
	}

	public static void TrackLevelAchievedEvent(int level)
	{
	}

	public static void TrackTutorialCompleteEvent(string tutorialId, string tutorialName)
	{
	}


	public static void StopTracking()
	{
	}
}
