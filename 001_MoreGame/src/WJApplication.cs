using System;
using UnityEngine;

/// <summary>
/// The app's life cycle: raises onApplicationDidEnterBackground when the app goes to the background
/// and onApplicationWillEnterForeground when it comes back. One instance lives for the whole game.
/// </summary>
public class WJApplication : MonoSingleton<WJApplication>
{
    public event Func<Event> onApplicationDidEnterBackground;

    public event Func<Event> onApplicationWillEnterForeground;

    public static WJApplication AppInstance
    {
        get { return Instance; }
    }

    private void OnApplicationPause(bool paused)
    {
        if (paused)
        {
            if (onApplicationDidEnterBackground != null) onApplicationDidEnterBackground();
        }
        else
        {
            if (onApplicationWillEnterForeground != null) onApplicationWillEnterForeground();
        }
    }
}
