/*
 * Adds the drawing operations to IPainter's state: setup, a color test at a screen point, click
 * and drag drawing, ending a stroke, and clearing.
 */
using UnityEngine;

namespace SkeletonPainter
{
    public interface ITexturePainter: IPainter
    {
        void Init();
        bool ColorTest( Vector3 screenPos, Camera camera = null );
        void ClickDraw( Vector3 screenPos, Camera camera = null );
        void Drawing( Vector3 screenPos, Camera camera = null, bool drawOutside = false );
        void EndDraw();
        void ClearCanvas();
    }
}
