using System;
using UnityEngine;

/// <summary>
/// Shared values of the panels: today's date as a key and cached waits.
/// </summary>
public static class G
{
    /// <summary>
    /// Half a second, shared so that repeating coroutines allocate nothing per wait.
    /// </summary>
    public static readonly WaitForSeconds HalfSeconds = new WaitForSeconds(0.5f);

    /// <summary>
    /// Today's date with month and day not zero-padded, e.g. "2024-3-7"; it only has to match a
    /// string built the same way.
    /// </summary>
    public static string GetDateString()
    {
        var now = DateTime.Now;
        return $"{now.Year}-{now.Month}-{now.Day}";
    }
}
