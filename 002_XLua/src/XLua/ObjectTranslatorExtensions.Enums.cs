using System;
using UnityEngine;

namespace XLua
{
    /// <summary>
    /// The typed pushes of the enums that StaticLuaCallbacks' array fast paths use.
    /// </summary>
    public partial class ObjectTranslatorExtensions
    {
        public void PushUnityEngineTouchPhase(IntPtr L, TouchPhase val) { Push(L, val); }
        public void PushUnityEngineUICanvasScalerScaleMode(IntPtr L, UnityEngine.UI.CanvasScaler.ScaleMode val) { Push(L, val); }
        public void PushUnityEngineUICanvasScalerScreenMatchMode(IntPtr L, UnityEngine.UI.CanvasScaler.ScreenMatchMode val) { Push(L, val); }
        public void PushDGTweeningEase(IntPtr L, DG.Tweening.Ease val) { Push(L, val); }
        public void PushUnityEngineSceneManagementLoadSceneMode(IntPtr L, UnityEngine.SceneManagement.LoadSceneMode val) { Push(L, val); }
        public void PushSkeletonPainterTexturePainterIgnoreReferenceColorType(IntPtr L, SkeletonPainter.TexturePainter.IgnoreReferenceColorType val) { Push(L, val); }
    }
}
