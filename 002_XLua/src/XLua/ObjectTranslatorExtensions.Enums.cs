using System;
using UnityEngine;

namespace XLua
{
    /// <summary>
    /// The typed push of the painter's enum (StaticLuaCallbacks' array fast paths).
    /// </summary>
    public partial class ObjectTranslatorExtensions
    {
        public void PushSkeletonPainterTexturePainterIgnoreReferenceColorType(IntPtr L, SkeletonPainter.TexturePainter.IgnoreReferenceColorType val) { Push(L, val); }
    }
}
