using System;
using System.Runtime.CompilerServices;
using UnityEngine;

namespace XLua
{
    /// <summary>
    /// The translator XLuaEnvStarter installs: it makes the generated glue register itself with the
    /// runtime and gives the glue its typed Push methods for value types and enums.
    /// </summary>
    public class ObjectTranslatorExtensions : ObjectTranslator
    {
        public ObjectTranslatorExtensions(LuaEnv luaenv, IntPtr L) : base(luaenv, L)
        {
            // Nothing in the game names these two classes: their static constructors hand the
            // wrappers (LuaEnv.AddIniter) and the extension methods and array fast paths
            // (InternalGlobals) to the runtime, and must run before the LuaEnv calls its initers.
            RuntimeHelpers.RunClassConstructor(typeof(XLua.CSObjectWrap.XLua_Gen_Initer_Register__).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(InternalGlobalsExtensions).TypeHandle);
        }

        public void PushUnityEngineVector2(IntPtr L, Vector2 val) { Push(L, val); }
        public void PushUnityEngineVector3(IntPtr L, Vector3 val) { Push(L, val); }
        public void PushUnityEngineVector4(IntPtr L, Vector4 val) { Push(L, val); }
        public void PushUnityEngineColor(IntPtr L, Color val) { Push(L, val); }
        public void PushUnityEngineQuaternion(IntPtr L, Quaternion val) { Push(L, val); }
        public void PushUnityEngineRay(IntPtr L, Ray val) { Push(L, val); }
        public void PushUnityEngineBounds(IntPtr L, Bounds val) { Push(L, val); }
        public void PushUnityEngineRay2D(IntPtr L, Ray2D val) { Push(L, val); }
        public void PushUnityEngineRenderMode(IntPtr L, RenderMode val) { Push(L, val); }
        public void PushUnityEngineSystemLanguage(IntPtr L, SystemLanguage val) { Push(L, val); }
        public void PushUnityEngineRuntimePlatform(IntPtr L, RuntimePlatform val) { Push(L, val); }
        public void PushUnityEngineScreenOrientation(IntPtr L, ScreenOrientation val) { Push(L, val); }
        public void PushCommonsUtilsScreenType(IntPtr L, Commons.Utils.ScreenType val) { Push(L, val); }
        public void PushUnityEngineTouchPhase(IntPtr L, TouchPhase val) { Push(L, val); }
        public void PushUnityEngineUICanvasScalerScaleMode(IntPtr L, UnityEngine.UI.CanvasScaler.ScaleMode val) { Push(L, val); }
        public void PushUnityEngineUICanvasScalerScreenMatchMode(IntPtr L, UnityEngine.UI.CanvasScaler.ScreenMatchMode val) { Push(L, val); }
        public void PushDGTweeningEase(IntPtr L, DG.Tweening.Ease val) { Push(L, val); }
        public void PushUnityEngineSceneManagementLoadSceneMode(IntPtr L, UnityEngine.SceneManagement.LoadSceneMode val) { Push(L, val); }
        public void PushSkeletonPainterTexturePainterIgnoreReferenceColorType(IntPtr L, SkeletonPainter.TexturePainter.IgnoreReferenceColorType val) { Push(L, val); }
    }

    /// <summary>
    /// The typed pushes that wrappers call on a plain ObjectTranslator.
    /// </summary>
    public static class ObjectTranslatorPushExtensions
    {
        public static void PushUnityEngineVector2(this ObjectTranslator translator, IntPtr L, Vector2 val) { translator.Push(L, val); }
        public static void PushUnityEngineBounds(this ObjectTranslator translator, IntPtr L, Bounds val) { translator.Push(L, val); }
    }
}
