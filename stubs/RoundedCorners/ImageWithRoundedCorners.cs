// Stand-in for the rounded-corner image components of the UI rounded-corners package
// (ImageWithRoundedCorners, ImageWithIndependentRoundedCorners), plain: they keep the radii set on
// them; nothing is drawn.
using UnityEngine;

[RequireComponent(typeof(RectTransform))]
public class ImageWithRoundedCorners : MonoBehaviour
{
    public float radius;

    public void SetRadius(float value)
    {
        radius = value;
        Refresh();
    }

    public void Refresh()
    {
    }
}

[RequireComponent(typeof(RectTransform))]
public class ImageWithIndependentRoundedCorners : MonoBehaviour
{
    /// <summary>The radius of each corner: x top left, y top right, z bottom right, w bottom left.</summary>
    public Vector4 r;

    public void Refresh()
    {
    }
}
