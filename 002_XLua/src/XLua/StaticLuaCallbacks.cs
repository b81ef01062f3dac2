/*
 * Copies single elements between typed C# arrays and a Lua state. __tryArrayGet reads arr[index]
 * and pushes it onto L with a type-specific Push method. __tryArraySet reads the Lua value at a
 * stack slot straight into an array slot. Both test the runtime array type against the same fixed
 * list by exact equality, return true on the first match and return false when no entry fits.
 * Neither checks bounds, so an out-of-range index raises IndexOutOfRangeException from the array
 * access itself.
 */
using System;
using RealStatePtr = System.IntPtr;
namespace XLua
{
    /// <summary>
    /// Holds only static helpers with no shared state, so the two methods can be called in any
    /// order and independently of each other.
    /// </summary>
    public class StaticLuaCallbacks
    {
        // Test if type is one of an array of some basic value types
        // Code generation should ensure that this list is consistent
        // with all supported value and enum types
        internal static bool __tryArrayGet(System.Type type, RealStatePtr L, ObjectTranslator translatorBase, object obj, int index)
        {
              // The as cast yields null when translatorBase is not an ObjectTranslatorExtensions,
              // so every matching branch below needs the extended translator that XLuaEnvStarter
              // installs through LuaEnv.CreateObjectTranslatorDelegate; a type that matches
              // nothing still returns false without touching it.
              var translator = translatorBase as ObjectTranslatorExtensions;
              // type is compared by exact equality, so only these precise array types match; obj
              // must be an instance of type, since each branch casts it with as and then indexes
              // it, and a null arr would throw NullReferenceException.
              if(type == typeof(UnityEngine.Vector2[]))
              {
                  var arr = obj as UnityEngine.Vector2[];
                  // Example: for a Vector3[] of length 3 and index 1, arr[1] is copied out and
                  // handed to PushUnityEngineVector3, which puts it on L; index 3 would throw
                  // before anything is pushed.
                  translator.PushUnityEngineVector2(L, arr[index]);
                  return true;
              }
              else if(type == typeof(UnityEngine.Vector3[]))
              {
                  var arr = obj as UnityEngine.Vector3[];
                  translator.PushUnityEngineVector3(L, arr[index]);
                  return true;
              }
              else if(type == typeof(UnityEngine.Vector4[]))
              {
                  var arr = obj as UnityEngine.Vector4[];
                  translator.PushUnityEngineVector4(L, arr[index]);
                  return true;
              }
              else if(type == typeof(UnityEngine.Color[]))
              {
                  var arr = obj as UnityEngine.Color[];
                  translator.PushUnityEngineColor(L, arr[index]);
                  return true;
              }
              else if(type == typeof(UnityEngine.Quaternion[]))
              {
                  var arr = obj as UnityEngine.Quaternion[];
                  translator.PushUnityEngineQuaternion(L, arr[index]);
                  return true;
              }
              else if(type == typeof(UnityEngine.Ray[]))
              {
                  var arr = obj as UnityEngine.Ray[];
                  translator.PushUnityEngineRay(L, arr[index]);
                  return true;
              }
              else if(type == typeof(UnityEngine.Bounds[]))
              {
                  var arr = obj as UnityEngine.Bounds[];
                  translator.PushUnityEngineBounds(L, arr[index]);
                  return true;
              }
              else if(type == typeof(UnityEngine.Ray2D[]))
              {
                  var arr = obj as UnityEngine.Ray2D[];
                  translator.PushUnityEngineRay2D(L, arr[index]);
                  return true;
              }
              else if(type == typeof(UnityEngine.TouchPhase[]))
              {
                  // Enum arrays follow the same pattern as the struct arrays above, each enum type
                  // having its own named Push method on the extended translator.
                  var arr = obj as UnityEngine.TouchPhase[];
                  translator.PushUnityEngineTouchPhase(L, arr[index]);
                  return true;
              }
              else if(type == typeof(UnityEngine.RenderMode[]))
              {
                  var arr = obj as UnityEngine.RenderMode[];
                  translator.PushUnityEngineRenderMode(L, arr[index]);
                  return true;
              }
              else if(type == typeof(UnityEngine.SystemLanguage[]))
              {
                  var arr = obj as UnityEngine.SystemLanguage[];
                  translator.PushUnityEngineSystemLanguage(L, arr[index]);
                  return true;
              }
              else if(type == typeof(UnityEngine.RuntimePlatform[]))
              {
                  var arr = obj as UnityEngine.RuntimePlatform[];
                  translator.PushUnityEngineRuntimePlatform(L, arr[index]);
                  return true;
              }
              else if(type == typeof(UnityEngine.ScreenOrientation[]))
              {
                  var arr = obj as UnityEngine.ScreenOrientation[];
                  translator.PushUnityEngineScreenOrientation(L, arr[index]);
                  return true;
              }
              else if(type == typeof(UnityEngine.UI.CanvasScaler.ScaleMode[]))
              {
                  // Nested enum types are matched by their full nested name, and the Push method
                  // name joins the namespace and enclosing class into one identifier.
                  var arr = obj as UnityEngine.UI.CanvasScaler.ScaleMode[];
                  translator.PushUnityEngineUICanvasScalerScaleMode(L, arr[index]);
                  return true;
              }
              else if(type == typeof(UnityEngine.UI.CanvasScaler.ScreenMatchMode[]))
              {
                  var arr = obj as UnityEngine.UI.CanvasScaler.ScreenMatchMode[];
                  translator.PushUnityEngineUICanvasScalerScreenMatchMode(L, arr[index]);
                  return true;
              }
              else if(type == typeof(DG.Tweening.Ease[]))
              {
                  var arr = obj as DG.Tweening.Ease[];
                  translator.PushDGTweeningEase(L, arr[index]);
                  return true;
              }
              else if(type == typeof(UnityEngine.SceneManagement.LoadSceneMode[]))
              {
                  var arr = obj as UnityEngine.SceneManagement.LoadSceneMode[];
                  translator.PushUnityEngineSceneManagementLoadSceneMode(L, arr[index]);
                  return true;
              }
              else if(type == typeof(SkeletonPainter.TexturePainter.IgnoreReferenceColorType[]))
              {
                  // The list also covers project enums outside UnityEngine; adding a type means
                  // adding a branch here and a matching branch in __tryArraySet.
                  var arr = obj as SkeletonPainter.TexturePainter.IgnoreReferenceColorType[];
                  translator.PushSkeletonPainterTexturePainterIgnoreReferenceColorType(L, arr[index]);
                  return true;
              }
              else if(type == typeof(Commons.Utils.ScreenType[]))
              {
                  var arr = obj as Commons.Utils.ScreenType[];
                  translator.PushCommonsUtilsScreenType(L, arr[index]);
                  return true;
              }
              // Reached only when type matches none of the listed arrays; nothing is pushed, so
              // L's stack is left as it was.
              return false;
        }

        // Test if type is one of an array of some basic value types
        // Code generation should ensure that this list is consistent
        // with all supported value and enum types
        internal static bool __tryArraySet(System.Type type, RealStatePtr L, ObjectTranslator translator, object obj, int array_idx, int obj_idx)
        {
              // obj_idx is the position of the incoming value on L's stack and array_idx the
              // element to overwrite; if obj is not an instance of type, arr is null and
              // evaluating the out argument throws NullReferenceException before Get runs.
              if(type == typeof(UnityEngine.Vector2[]))
              {
                  var arr = obj as UnityEngine.Vector2[];
                  // Passing out arr[array_idx] hands Get a reference to the array slot itself, so
                  // the value is written in place into obj; the compiler picks the Get overload by
                  // the element type Vector2, so each branch needs its own typed cast for the
                  // right overload to be chosen.
                  translator.Get(L, obj_idx, out arr[array_idx]);
                  return true;
              }
              else if(type == typeof(UnityEngine.Vector3[]))
              {
                  var arr = obj as UnityEngine.Vector3[];
                  // Example: a Vector3[] of length 4 with array_idx 2 and obj_idx 3 reads the
                  // value in stack slot 3 of L into element 2; the other three elements are
                  // untouched.
                  translator.Get(L, obj_idx, out arr[array_idx]);
                  return true;
              }
              else if(type == typeof(UnityEngine.Vector4[]))
              {
                  var arr = obj as UnityEngine.Vector4[];
                  translator.Get(L, obj_idx, out arr[array_idx]);
                  return true;
              }
              else if(type == typeof(UnityEngine.Color[]))
              {
                  var arr = obj as UnityEngine.Color[];
                  translator.Get(L, obj_idx, out arr[array_idx]);
                  return true;
              }
              else if(type == typeof(UnityEngine.Quaternion[]))
              {
                  var arr = obj as UnityEngine.Quaternion[];
                  translator.Get(L, obj_idx, out arr[array_idx]);
                  return true;
              }
              else if(type == typeof(UnityEngine.Ray[]))
              {
                  var arr = obj as UnityEngine.Ray[];
                  translator.Get(L, obj_idx, out arr[array_idx]);
                  return true;
              }
              else if(type == typeof(UnityEngine.Bounds[]))
              {
                  var arr = obj as UnityEngine.Bounds[];
                  translator.Get(L, obj_idx, out arr[array_idx]);
                  return true;
              }
              else if(type == typeof(UnityEngine.Ray2D[]))
              {
                  var arr = obj as UnityEngine.Ray2D[];
                  translator.Get(L, obj_idx, out arr[array_idx]);
                  return true;
              }
              else if(type == typeof(UnityEngine.TouchPhase[]))
              {
                  // For enum arrays the out parameter's enum type selects the matching Get
                  // overload in the same way.
                  var arr = obj as UnityEngine.TouchPhase[];
                  translator.Get(L, obj_idx, out arr[array_idx]);
                  return true;
              }
              else if(type == typeof(UnityEngine.RenderMode[]))
              {
                  var arr = obj as UnityEngine.RenderMode[];
                  translator.Get(L, obj_idx, out arr[array_idx]);
                  return true;
              }
              else if(type == typeof(UnityEngine.SystemLanguage[]))
              {
                  var arr = obj as UnityEngine.SystemLanguage[];
                  translator.Get(L, obj_idx, out arr[array_idx]);
                  return true;
              }
              else if(type == typeof(UnityEngine.RuntimePlatform[]))
              {
                  var arr = obj as UnityEngine.RuntimePlatform[];
                  translator.Get(L, obj_idx, out arr[array_idx]);
                  return true;
              }
              else if(type == typeof(UnityEngine.ScreenOrientation[]))
              {
                  var arr = obj as UnityEngine.ScreenOrientation[];
                  translator.Get(L, obj_idx, out arr[array_idx]);
                  return true;
              }
              else if(type == typeof(UnityEngine.UI.CanvasScaler.ScaleMode[]))
              {
                  var arr = obj as UnityEngine.UI.CanvasScaler.ScaleMode[];
                  translator.Get(L, obj_idx, out arr[array_idx]);
                  return true;
              }
              else if(type == typeof(UnityEngine.UI.CanvasScaler.ScreenMatchMode[]))
              {
                  var arr = obj as UnityEngine.UI.CanvasScaler.ScreenMatchMode[];
                  translator.Get(L, obj_idx, out arr[array_idx]);
                  return true;
              }
              else if(type == typeof(DG.Tweening.Ease[]))
              {
                  var arr = obj as DG.Tweening.Ease[];
                  translator.Get(L, obj_idx, out arr[array_idx]);
                  return true;
              }
              else if(type == typeof(UnityEngine.SceneManagement.LoadSceneMode[]))
              {
                  var arr = obj as UnityEngine.SceneManagement.LoadSceneMode[];
                  translator.Get(L, obj_idx, out arr[array_idx]);
                  return true;
              }
              else if(type == typeof(SkeletonPainter.TexturePainter.IgnoreReferenceColorType[]))
              {
                  var arr = obj as SkeletonPainter.TexturePainter.IgnoreReferenceColorType[];
                  translator.Get(L, obj_idx, out arr[array_idx]);
                  return true;
              }
              else if(type == typeof(Commons.Utils.ScreenType[]))
              {
                  var arr = obj as Commons.Utils.ScreenType[];
                  translator.Get(L, obj_idx, out arr[array_idx]);
                  return true;
              }
              // No listed type matched, so obj is left unchanged and false is returned.
              return false;
        }
    }
}
