using System.Linq;
using UnityEngine;

/// <summary>
/// Helpers for the UGUI side of the scene.
/// </summary>
public static class UGUITools
{
    const int UILayer = 5;

    /// <summary>
    /// The camera that draws the UI layer: the one on top (highest depth) when several do, null
    /// when none does.
    /// </summary>
    public static Camera UICamera()
    {
        return Camera.allCameras.LastOrDefault(c => (c.cullingMask & (1 << UILayer)) != 0);
    }
}
