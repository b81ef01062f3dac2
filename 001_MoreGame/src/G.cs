using TORVILOR.MODULE.DailyBonus;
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
    /// Today's date as the daily bonus writes it, e.g. "2024-3-7".
    /// </summary>
    public static string GetDateString()
    {
        return C.GetDateString();
    }
}
