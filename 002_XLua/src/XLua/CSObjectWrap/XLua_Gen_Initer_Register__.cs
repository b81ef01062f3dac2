using System;
using System.Collections.Generic;


namespace XLua.CSObjectWrap
{
    /// <summary>
    /// This class pairs each type exposed to Lua with its generated wrapper's __Register function.
    /// Every name after typeof must match a Wrap class that exists in the build, or this file does
    /// not compile.
    /// </summary>
    public class XLua_Gen_Initer_Register__
	{
		
        /// <summary>
        /// A static constructor runs at most once per app domain. Init is therefore queued once,
        /// but it is invoked for each LuaEnv created afterwards. Nothing here runs until the
        /// runtime first touches this class, so that must happen before the first LuaEnv is
        /// created, or the wrappers below never get registered.
        /// </summary>
        static XLua_Gen_Initer_Register__()
        {
            // Init receives both the environment and its translator. The wrapInit methods take the
            // environment as a parameter but only use the translator.
            LuaEnv.AddIniter(Init);
        }
		
		
		
		static void wrapInit0(LuaEnv luaenv, ObjectTranslator translator)
		{
			// "as" gives null instead of throwing when the translator is not an
			// ObjectTranslatorExtensions. In that case the first DelayWrapLoader call fails with a
			// NullReferenceException, and this list and all later ones are left unregistered for
			// that environment.
			var translatorEx = translator as ObjectTranslatorExtensions;
			// DelayWrapLoader only records the pairing of type and register function. The
			// __Register method runs the first time Lua touches that type, so a long list adds
			// little start-up cost. A type missing from every list is still visible to Lua, but
			// only through the slower reflection path.
			translatorEx.DelayWrapLoader(typeof(ConsoleLogWindow), ConsoleLogWindowWrap.__Register);
			translatorEx.DelayWrapLoader(typeof(XLuaManager), XLuaManagerWrap.__Register);
			translatorEx.DelayWrapLoader(typeof(XLuaManagerMain), XLuaManagerMainWrap.__Register);
			translatorEx.DelayWrapLoader(typeof(LuaBehaviour), LuaBehaviourWrap.__Register);
			translatorEx.DelayWrapLoader(typeof(LuaBehaviourMain), LuaBehaviourMainWrap.__Register);
			translatorEx.DelayWrapLoader(typeof(GameManager), GameManagerWrap.__Register);
			translatorEx.DelayWrapLoader(typeof(MainApp.GameStateInfo), MainAppGameStateInfoWrap.__Register);
			translatorEx.DelayWrapLoader(typeof(MainApp.LocalGameStateInfo), MainAppLocalGameStateInfoWrap.__Register);
			translatorEx.DelayWrapLoader(typeof(MainApp.SummaryModel), MainAppSummaryModelWrap.__Register);
			translatorEx.DelayWrapLoader(typeof(MainApp.MainAppStateInfo), MainAppMainAppStateInfoWrap.__Register);
			translatorEx.DelayWrapLoader(typeof(LaunchSceneScript), LaunchSceneScriptWrap.__Register);
			translatorEx.DelayWrapLoader(typeof(MoreGame.PromoteManager), MoreGamePromoteManagerWrap.__Register);
			translatorEx.DelayWrapLoader(typeof(MoreGameButtonScript), MoreGameButtonScriptWrap.__Register);
			translatorEx.DelayWrapLoader(typeof(DailyBonusManager), DailyBonusManagerWrap.__Register);
			translatorEx.DelayWrapLoader(typeof(TORVILOR.MODULE.DailyBonus.DailyBonusMainScript), LIBIIMODULEDailyBonusDailyBonusMainScriptWrap.__Register);
			translatorEx.DelayWrapLoader(typeof(UnityEngine.TrailRenderer), UnityEngineTrailRendererWrap.__Register);
			// An extension-method holder is registered like any static class. Its methods are
			// callable from Lua as static functions on this type, and the target object is passed
			// as the first argument.
			translatorEx.DelayWrapLoader(typeof(ContainerCoreMain.Extensions), ContainerCoreMainExtensionsWrap.__Register);
			translatorEx.DelayWrapLoader(typeof(RedeemCodeManager), RedeemCodeManagerWrap.__Register);
			translatorEx.DelayWrapLoader(typeof(RedeemCodeScript), RedeemCodeScriptWrap.__Register);
			translatorEx.DelayWrapLoader(typeof(FiveStarRateScript), FiveStarRateScriptWrap.__Register);
			translatorEx.DelayWrapLoader(typeof(GameSettingManager), GameSettingManagerWrap.__Register);
			translatorEx.DelayWrapLoader(typeof(GameSettingPanelScript), GameSettingPanelScriptWrap.__Register);
			translatorEx.DelayWrapLoader(typeof(ClaimCoinScript), ClaimCoinScriptWrap.__Register);
			translatorEx.DelayWrapLoader(typeof(ClaimCoinManager), ClaimCoinManagerWrap.__Register);
			// Generic types are registered per closed instantiation. This wrapper serves
			// Dictionary<string, MainApp.AppResInfo> only. Another key or value type, such as
			// Dictionary<string, int>, gets no generated wrapper from this entry.
			translatorEx.DelayWrapLoader(typeof(System.Collections.Generic.Dictionary<string, MainApp.AppResInfo>), SystemCollectionsGenericDictionary_2_SystemStringMainAppAppResInfo_Wrap.__Register);
			// System.Object and UnityEngine.Object are registered as well as their subclasses.
			// This lets members declared on a base type resolve through its own wrapper when a
			// derived wrapper does not repeat them.
			translatorEx.DelayWrapLoader(typeof(System.Object), SystemObjectWrap.__Register);
			translatorEx.DelayWrapLoader(typeof(UnityEngine.Object), UnityEngineObjectWrap.__Register);
			translatorEx.DelayWrapLoader(typeof(UnityEngine.Ray2D), UnityEngineRay2DWrap.__Register);
			translatorEx.DelayWrapLoader(typeof(UnityEngine.GameObject), UnityEngineGameObjectWrap.__Register);
			translatorEx.DelayWrapLoader(typeof(UnityEngine.Component), UnityEngineComponentWrap.__Register);
			translatorEx.DelayWrapLoader(typeof(UnityEngine.Behaviour), UnityEngineBehaviourWrap.__Register);
			translatorEx.DelayWrapLoader(typeof(UnityEngine.Transform), UnityEngineTransformWrap.__Register);
			translatorEx.DelayWrapLoader(typeof(UnityEngine.Resources), UnityEngineResourcesWrap.__Register);
			translatorEx.DelayWrapLoader(typeof(UnityEngine.TextAsset), UnityEngineTextAssetWrap.__Register);
			translatorEx.DelayWrapLoader(typeof(UnityEngine.Keyframe), UnityEngineKeyframeWrap.__Register);
			translatorEx.DelayWrapLoader(typeof(UnityEngine.AnimationCurve), UnityEngineAnimationCurveWrap.__Register);
			translatorEx.DelayWrapLoader(typeof(UnityEngine.AnimationClip), UnityEngineAnimationClipWrap.__Register);
			translatorEx.DelayWrapLoader(typeof(UnityEngine.MonoBehaviour), UnityEngineMonoBehaviourWrap.__Register);
			translatorEx.DelayWrapLoader(typeof(UnityEngine.ParticleSystem), UnityEngineParticleSystemWrap.__Register);
			translatorEx.DelayWrapLoader(typeof(UnityEngine.ParticleSystemRenderer), UnityEngineParticleSystemRendererWrap.__Register);
			translatorEx.DelayWrapLoader(typeof(UnityEngine.SkinnedMeshRenderer), UnityEngineSkinnedMeshRendererWrap.__Register);
			translatorEx.DelayWrapLoader(typeof(UnityEngine.Renderer), UnityEngineRendererWrap.__Register);
			// WWW and AsyncOperation, and ResourceRequest on line 172, are the handles scripts
			// poll or yield on while loading. Each type needs its own entry, even where one
			// derives from another.
			translatorEx.DelayWrapLoader(typeof(UnityEngine.WWW), UnityEngineWWWWrap.__Register);
			// This covers List<int> only. A List<string> or List<float> handed to Lua falls back
			// to reflection.
			translatorEx.DelayWrapLoader(typeof(System.Collections.Generic.List<int>), SystemCollectionsGenericList_1_SystemInt32_Wrap.__Register);
			translatorEx.DelayWrapLoader(typeof(UnityEngine.Debug), UnityEngineDebugWrap.__Register);
			translatorEx.DelayWrapLoader(typeof(System.Collections.Generic.Dictionary<string, UnityEngine.GameObject>), SystemCollectionsGenericDictionary_2_SystemStringUnityEngineGameObject_Wrap.__Register);
			translatorEx.DelayWrapLoader(typeof(UnityEngine.Events.UnityEvent), UnityEngineEventsUnityEventWrap.__Register);
			translatorEx.DelayWrapLoader(typeof(UnityEngine.AsyncOperation), UnityEngineAsyncOperationWrap.__Register);
			translatorEx.DelayWrapLoader(typeof(UnityEngine.Random), UnityEngineRandomWrap.__Register);
			translatorEx.DelayWrapLoader(typeof(UnityEngine.Input), UnityEngineInputWrap.__Register);
			translatorEx.DelayWrapLoader(typeof(UnityEngine.Playables.PlayableDirector), UnityEnginePlayablesPlayableDirectorWrap.__Register);
		}
		
		/// <summary>
		/// This is the second part of the list, continuing from wrapInit0. Where a type is placed
		/// among the four methods has no effect on how it is bound.
		/// </summary>
		static void wrapInit1(LuaEnv luaenv, ObjectTranslator translator)
		{
			var translatorEx = translator as ObjectTranslatorExtensions;
			translatorEx.DelayWrapLoader(typeof(UnityEngine.Playables.PlayableAsset), UnityEnginePlayablesPlayableAssetWrap.__Register);
			translatorEx.DelayWrapLoader(typeof(UnityEngine.Playables.PlayableGraph), UnityEnginePlayablesPlayableGraphWrap.__Register);
			translatorEx.DelayWrapLoader(typeof(UnityEngine.Playables.PlayableBinding), UnityEnginePlayablesPlayableBindingWrap.__Register);
			translatorEx.DelayWrapLoader(typeof(UnityEngine.Playables.PlayableBehaviour), UnityEnginePlayablesPlayableBehaviourWrap.__Register);
			translatorEx.DelayWrapLoader(typeof(UnityEngine.Video.VideoPlayer), UnityEngineVideoVideoPlayerWrap.__Register);
			translatorEx.DelayWrapLoader(typeof(UnityEngine.Bounds), UnityEngineBoundsWrap.__Register);
			translatorEx.DelayWrapLoader(typeof(UnityEngine.Color), UnityEngineColorWrap.__Register);
			translatorEx.DelayWrapLoader(typeof(UnityEngine.LayerMask), UnityEngineLayerMaskWrap.__Register);
			translatorEx.DelayWrapLoader(typeof(UnityEngine.Mathf), UnityEngineMathfWrap.__Register);
			translatorEx.DelayWrapLoader(typeof(UnityEngine.Plane), UnityEnginePlaneWrap.__Register);
			translatorEx.DelayWrapLoader(typeof(UnityEngine.Quaternion), UnityEngineQuaternionWrap.__Register);
			translatorEx.DelayWrapLoader(typeof(UnityEngine.Ray), UnityEngineRayWrap.__Register);
			translatorEx.DelayWrapLoader(typeof(UnityEngine.RaycastHit), UnityEngineRaycastHitWrap.__Register);
			translatorEx.DelayWrapLoader(typeof(UnityEngine.Time), UnityEngineTimeWrap.__Register);
			translatorEx.DelayWrapLoader(typeof(UnityEngine.Touch), UnityEngineTouchWrap.__Register);
			// Enums such as TouchPhase, RenderMode, SystemLanguage and RuntimePlatform are
			// registered so Lua can name their members and compare them with values read from
			// engine objects.
			translatorEx.DelayWrapLoader(typeof(UnityEngine.TouchPhase), UnityEngineTouchPhaseWrap.__Register);
			translatorEx.DelayWrapLoader(typeof(UnityEngine.Vector2), UnityEngineVector2Wrap.__Register);
			translatorEx.DelayWrapLoader(typeof(UnityEngine.Vector3), UnityEngineVector3Wrap.__Register);
			translatorEx.DelayWrapLoader(typeof(UnityEngine.Vector4), UnityEngineVector4Wrap.__Register);
			translatorEx.DelayWrapLoader(typeof(UnityEngine.Camera), UnityEngineCameraWrap.__Register);
			translatorEx.DelayWrapLoader(typeof(UnityEngine.Collider2D), UnityEngineCollider2DWrap.__Register);
			translatorEx.DelayWrapLoader(typeof(UnityEngine.Collision2D), UnityEngineCollision2DWrap.__Register);
			translatorEx.DelayWrapLoader(typeof(UnityEngine.BoxCollider2D), UnityEngineBoxCollider2DWrap.__Register);
			translatorEx.DelayWrapLoader(typeof(UnityEngine.Rigidbody2D), UnityEngineRigidbody2DWrap.__Register);
			translatorEx.DelayWrapLoader(typeof(UnityEngine.Mesh), UnityEngineMeshWrap.__Register);
			translatorEx.DelayWrapLoader(typeof(UnityEngine.ContactPoint2D), UnityEngineContactPoint2DWrap.__Register);
			translatorEx.DelayWrapLoader(typeof(UnityEngine.RenderMode), UnityEngineRenderModeWrap.__Register);
			translatorEx.DelayWrapLoader(typeof(UnityEngine.SystemLanguage), UnityEngineSystemLanguageWrap.__Register);
			translatorEx.DelayWrapLoader(typeof(UnityEngine.RuntimePlatform), UnityEngineRuntimePlatformWrap.__Register);
			translatorEx.DelayWrapLoader(typeof(UnityEngine.ScreenOrientation), UnityEngineScreenOrientationWrap.__Register);
			translatorEx.DelayWrapLoader(typeof(UnityEngine.Screen), UnityEngineScreenWrap.__Register);
			translatorEx.DelayWrapLoader(typeof(UnityEngine.Application), UnityEngineApplicationWrap.__Register);
			translatorEx.DelayWrapLoader(typeof(UnityEngine.Animator), UnityEngineAnimatorWrap.__Register);
			translatorEx.DelayWrapLoader(typeof(UnityEngine.Animation), UnityEngineAnimationWrap.__Register);
			translatorEx.DelayWrapLoader(typeof(UnityEngine.AnimationState), UnityEngineAnimationStateWrap.__Register);
			translatorEx.DelayWrapLoader(typeof(UnityEngine.AnimationEvent), UnityEngineAnimationEventWrap.__Register);
			translatorEx.DelayWrapLoader(typeof(UnityEngine.RuntimeAnimatorController), UnityEngineRuntimeAnimatorControllerWrap.__Register);
			translatorEx.DelayWrapLoader(typeof(UnityEngine.Canvas), UnityEngineCanvasWrap.__Register);
			translatorEx.DelayWrapLoader(typeof(UnityEngine.Rect), UnityEngineRectWrap.__Register);
			translatorEx.DelayWrapLoader(typeof(UnityEngine.RectTransform), UnityEngineRectTransformWrap.__Register);
			translatorEx.DelayWrapLoader(typeof(UnityEngine.RectOffset), UnityEngineRectOffsetWrap.__Register);
			translatorEx.DelayWrapLoader(typeof(UnityEngine.Sprite), UnityEngineSpriteWrap.__Register);
			translatorEx.DelayWrapLoader(typeof(UnityEngine.UI.Graphic), UnityEngineUIGraphicWrap.__Register);
			translatorEx.DelayWrapLoader(typeof(UnityEngine.UI.CanvasScaler), UnityEngineUICanvasScalerWrap.__Register);
			// Nested types are registered under their full nested name. Registering CanvasScaler
			// does not cover ScaleMode or ScreenMatchMode, so each needs its own line.
			translatorEx.DelayWrapLoader(typeof(UnityEngine.UI.CanvasScaler.ScaleMode), UnityEngineUICanvasScalerScaleModeWrap.__Register);
			translatorEx.DelayWrapLoader(typeof(UnityEngine.UI.CanvasScaler.ScreenMatchMode), UnityEngineUICanvasScalerScreenMatchModeWrap.__Register);
			translatorEx.DelayWrapLoader(typeof(UnityEngine.UI.GraphicRaycaster), UnityEngineUIGraphicRaycasterWrap.__Register);
			translatorEx.DelayWrapLoader(typeof(UnityEngine.UI.Text), UnityEngineUITextWrap.__Register);
			translatorEx.DelayWrapLoader(typeof(UnityEngine.UI.InputField), UnityEngineUIInputFieldWrap.__Register);
			translatorEx.DelayWrapLoader(typeof(UnityEngine.UI.Button), UnityEngineUIButtonWrap.__Register);
			translatorEx.DelayWrapLoader(typeof(UnityEngine.UI.Image), UnityEngineUIImageWrap.__Register);
		}
		
		/// <summary>
		/// This is the third part of the list. It holds the UI, DOTween, Spine, scene and
		/// asset-bundle entries.
		/// </summary>
		static void wrapInit2(LuaEnv luaenv, ObjectTranslator translator)
		{
			var translatorEx = translator as ObjectTranslatorExtensions;
			translatorEx.DelayWrapLoader(typeof(UnityEngine.UI.RawImage), UnityEngineUIRawImageWrap.__Register);
			translatorEx.DelayWrapLoader(typeof(UnityEngine.UI.ScrollRect), UnityEngineUIScrollRectWrap.__Register);
			translatorEx.DelayWrapLoader(typeof(UnityEngine.UI.Scrollbar), UnityEngineUIScrollbarWrap.__Register);
			translatorEx.DelayWrapLoader(typeof(UnityEngine.UI.Toggle), UnityEngineUIToggleWrap.__Register);
			translatorEx.DelayWrapLoader(typeof(UnityEngine.UI.ToggleGroup), UnityEngineUIToggleGroupWrap.__Register);
			// Button.ButtonClickedEvent and ScrollRect.ScrollRectEvent are nested event types. Lua
			// reaches their listener methods only through these entries; the UnityEvent entry on
			// line 70 does not cover them.
			translatorEx.DelayWrapLoader(typeof(UnityEngine.UI.Button.ButtonClickedEvent), UnityEngineUIButtonButtonClickedEventWrap.__Register);
			translatorEx.DelayWrapLoader(typeof(UnityEngine.UI.ScrollRect.ScrollRectEvent), UnityEngineUIScrollRectScrollRectEventWrap.__Register);
			translatorEx.DelayWrapLoader(typeof(UnityEngine.UI.GridLayoutGroup), UnityEngineUIGridLayoutGroupWrap.__Register);
			translatorEx.DelayWrapLoader(typeof(UnityEngine.UI.ContentSizeFitter), UnityEngineUIContentSizeFitterWrap.__Register);
			translatorEx.DelayWrapLoader(typeof(UnityEngine.UI.Slider), UnityEngineUISliderWrap.__Register);
			translatorEx.DelayWrapLoader(typeof(UnityEngine.Graphics), UnityEngineGraphicsWrap.__Register);
			translatorEx.DelayWrapLoader(typeof(UnityEngine.SpriteRenderer), UnityEngineSpriteRendererWrap.__Register);
			translatorEx.DelayWrapLoader(typeof(DG.Tweening.DOTweenModuleUI), DGTweeningDOTweenModuleUIWrap.__Register);
			translatorEx.DelayWrapLoader(typeof(DG.Tweening.DOTweenModuleSprite), DGTweeningDOTweenModuleSpriteWrap.__Register);
			translatorEx.DelayWrapLoader(typeof(DG.Tweening.DOTweenModuleAudio), DGTweeningDOTweenModuleAudioWrap.__Register);
			// The DOTween extension classes on lines 148-151, 157 and 159 carry the tweening
			// shortcuts. Scripts that tween transforms, UI or audio depend on these entries, not
			// only on the Tween and Tweener wrappers.
			translatorEx.DelayWrapLoader(typeof(DG.Tweening.ShortcutExtensions), DGTweeningShortcutExtensionsWrap.__Register);
			translatorEx.DelayWrapLoader(typeof(DG.Tweening.Tween), DGTweeningTweenWrap.__Register);
			translatorEx.DelayWrapLoader(typeof(DG.Tweening.Tweener), DGTweeningTweenerWrap.__Register);
			translatorEx.DelayWrapLoader(typeof(DG.Tweening.DOTween), DGTweeningDOTweenWrap.__Register);
			translatorEx.DelayWrapLoader(typeof(DG.Tweening.EaseFactory), DGTweeningEaseFactoryWrap.__Register);
			translatorEx.DelayWrapLoader(typeof(DG.Tweening.Ease), DGTweeningEaseWrap.__Register);
			translatorEx.DelayWrapLoader(typeof(DG.Tweening.TweenExtensions), DGTweeningTweenExtensionsWrap.__Register);
			translatorEx.DelayWrapLoader(typeof(DG.Tweening.Sequence), DGTweeningSequenceWrap.__Register);
			translatorEx.DelayWrapLoader(typeof(DG.Tweening.TweenSettingsExtensions), DGTweeningTweenSettingsExtensionsWrap.__Register);
			translatorEx.DelayWrapLoader(typeof(DG.Tweening.TweenParams), DGTweeningTweenParamsWrap.__Register);
			// Tweens returned by DOTween calls have these exact TweenerCore type arguments:
			// Vector3 move and scale tweens, float tweens, and path tweens. Tweens with other
			// value or option types fall back to reflection.
			translatorEx.DelayWrapLoader(typeof(DG.Tweening.Core.TweenerCore<UnityEngine.Vector3, UnityEngine.Vector3, DG.Tweening.Plugins.Options.VectorOptions>), DGTweeningCoreTweenerCore_3_UnityEngineVector3UnityEngineVector3DGTweeningPluginsOptionsVectorOptions_Wrap.__Register);
			translatorEx.DelayWrapLoader(typeof(DG.Tweening.Core.TweenerCore<float, float, DG.Tweening.Plugins.Options.FloatOptions>), DGTweeningCoreTweenerCore_3_SystemSingleSystemSingleDGTweeningPluginsOptionsFloatOptions_Wrap.__Register);
			// This is the path-tween instantiation: a Vector3 value driven along a Path with
			// PathOptions.
			translatorEx.DelayWrapLoader(typeof(DG.Tweening.Core.TweenerCore<UnityEngine.Vector3, DG.Tweening.Plugins.Core.PathCore.Path, DG.Tweening.Plugins.Options.PathOptions>), DGTweeningCoreTweenerCore_3_UnityEngineVector3DGTweeningPluginsCorePathCorePathDGTweeningPluginsOptionsPathOptions_Wrap.__Register);
			translatorEx.DelayWrapLoader(typeof(Spine.Unity.SpineAnimation), SpineUnitySpineAnimationWrap.__Register);
			translatorEx.DelayWrapLoader(typeof(Spine.Unity.SkeletonAnimation), SpineUnitySkeletonAnimationWrap.__Register);
			translatorEx.DelayWrapLoader(typeof(Spine.Unity.SkeletonMecanim), SpineUnitySkeletonMecanimWrap.__Register);
			translatorEx.DelayWrapLoader(typeof(Spine.Unity.SpineSlot), SpineUnitySpineSlotWrap.__Register);
			translatorEx.DelayWrapLoader(typeof(Spine.Unity.SpineBone), SpineUnitySpineBoneWrap.__Register);
			// Spine.Slot is the runtime slot object. Spine.Unity.SpineSlot and SpineBone on lines
			// 167-168 are different types and are registered separately.
			translatorEx.DelayWrapLoader(typeof(Spine.Slot), SpineSlotWrap.__Register);
			translatorEx.DelayWrapLoader(typeof(Spine.SkeletonExtensions), SpineSkeletonExtensionsWrap.__Register);
			// Spine.AnimationState and UnityEngine.AnimationState on line 114 are different types.
			// Each needs its own wrapper, and each is keyed by its full name.
			translatorEx.DelayWrapLoader(typeof(Spine.AnimationState), SpineAnimationStateWrap.__Register);
			translatorEx.DelayWrapLoader(typeof(UnityEngine.ResourceRequest), UnityEngineResourceRequestWrap.__Register);
			translatorEx.DelayWrapLoader(typeof(UnityEngine.SceneManagement.SceneManager), UnityEngineSceneManagementSceneManagerWrap.__Register);
			translatorEx.DelayWrapLoader(typeof(UnityEngine.SceneManagement.LoadSceneMode), UnityEngineSceneManagementLoadSceneModeWrap.__Register);
			// The asset-bundle managers on lines 175-179 are registered as a group. Scripts that
			// download or load bundles reach them only through these entries, or through
			// reflection.
			translatorEx.DelayWrapLoader(typeof(AssetBundleBrowser.AssetBundlePacker.ResourcesManager), AssetBundleBrowserAssetBundlePackerResourcesManagerWrap.__Register);
			translatorEx.DelayWrapLoader(typeof(AssetBundleBrowser.AssetBundlePacker.SceneResourcesManager), AssetBundleBrowserAssetBundlePackerSceneResourcesManagerWrap.__Register);
			translatorEx.DelayWrapLoader(typeof(AssetBundleBrowser.AssetBundlePacker.GameDownloader), AssetBundleBrowserAssetBundlePackerGameDownloaderWrap.__Register);
			translatorEx.DelayWrapLoader(typeof(AssetBundleBrowser.AssetBundlePacker.AssetBundleManager), AssetBundleBrowserAssetBundlePackerAssetBundleManagerWrap.__Register);
			translatorEx.DelayWrapLoader(typeof(AssetBundleBrowser.AssetBundlePacker.AssetBundleSubGameManager), AssetBundleBrowserAssetBundlePackerAssetBundleSubGameManagerWrap.__Register);
			translatorEx.DelayWrapLoader(typeof(WJUtils), WJUtilsWrap.__Register);
			translatorEx.DelayWrapLoader(typeof(WJSound2D), WJSound2DWrap.__Register);
			translatorEx.DelayWrapLoader(typeof(WJApplication), WJApplicationWrap.__Register);
			translatorEx.DelayWrapLoader(typeof(TORVILOR.SettingReader), TORVILORSettingReaderWrap.__Register);
			translatorEx.DelayWrapLoader(typeof(TORVILOR.WJAdUtils), LIBIIWJAdUtilsWrap.__Register);
			translatorEx.DelayWrapLoader(typeof(TORVILOR.WJChannelUtils), LIBIIWJChannelUtilsWrap.__Register);
			translatorEx.DelayWrapLoader(typeof(DynamicAssetManager), DynamicAssetManagerWrap.__Register);
		}
		
		/// <summary>
		/// This is the last part of the list. A new wrapper can go at the end of any of the four
		/// methods, as long as the matching generated Wrap class exists.
		/// </summary>
		static void wrapInit3(LuaEnv luaenv, ObjectTranslator translator)
		{
			var translatorEx = translator as ObjectTranslatorExtensions;
			translatorEx.DelayWrapLoader(typeof(DynamicAsset), DynamicAssetWrap.__Register);
			translatorEx.DelayWrapLoader(typeof(DynamicAssetData), DynamicAssetDataWrap.__Register);
			translatorEx.DelayWrapLoader(typeof(UnityEngine.PlayerPrefs), UnityEnginePlayerPrefsWrap.__Register);
			// System.GC is exposed so scripts can request collections directly.
			translatorEx.DelayWrapLoader(typeof(System.GC), SystemGCWrap.__Register);
			translatorEx.DelayWrapLoader(typeof(TORVILOR.CoroutineManager), TORVILORCoroutineManagerWrap.__Register);
			// LuaBehaviourBase is registered alongside LuaBehaviour and LuaBehaviourMain on lines
			// 27-28. Members declared only on the base type therefore resolve through this
			// wrapper.
			translatorEx.DelayWrapLoader(typeof(LuaBehaviourBase), LuaBehaviourBaseWrap.__Register);
			translatorEx.DelayWrapLoader(typeof(LBLibraryUnityContainerCore.ContainerCoreXLua.LuaBehaviour.LuaExtensions), LBLibraryUnityContainerCoreContainerCoreXLuaLuaBehaviourLuaExtensionsWrap.__Register);
			// Coroutine_Runner, WaitForSeconds and the IEnumerator bridge in Init work together
			// when Lua starts and waits on coroutines. Dropping one of them moves that access to
			// reflection or breaks the Lua-side coroutine path.
			translatorEx.DelayWrapLoader(typeof(Coroutine_Runner), Coroutine_RunnerWrap.__Register);
			// WaitForSeconds is registered so scripts can construct it and yield it from a
			// coroutine.
			translatorEx.DelayWrapLoader(typeof(UnityEngine.WaitForSeconds), UnityEngineWaitForSecondsWrap.__Register);
			translatorEx.DelayWrapLoader(typeof(UnityEngineObjectExtention), UnityEngineObjectExtentionWrap.__Register);
			translatorEx.DelayWrapLoader(typeof(UnityEngine.SceneManagement.Scene), UnityEngineSceneManagementSceneWrap.__Register);
			translatorEx.DelayWrapLoader(typeof(UnityEngine.MaterialPropertyBlock), UnityEngineMaterialPropertyBlockWrap.__Register);
			// DateTime is a value type. It is registered here so scripts can use its members
			// through the generated wrapper.
			translatorEx.DelayWrapLoader(typeof(System.DateTime), SystemDateTimeWrap.__Register);
			translatorEx.DelayWrapLoader(typeof(UnityEngine.AnimatorStateInfo), UnityEngineAnimatorStateInfoWrap.__Register);
			translatorEx.DelayWrapLoader(typeof(UnityEngine.GL), UnityEngineGLWrap.__Register);
			translatorEx.DelayWrapLoader(typeof(UnityEngine.Material), UnityEngineMaterialWrap.__Register);
			translatorEx.DelayWrapLoader(typeof(UnityEngine.MeshFilter), UnityEngineMeshFilterWrap.__Register);
			translatorEx.DelayWrapLoader(typeof(UnityEngine.MeshRenderer), UnityEngineMeshRendererWrap.__Register);
			translatorEx.DelayWrapLoader(typeof(UnityEngine.RenderTexture), UnityEngineRenderTextureWrap.__Register);
			translatorEx.DelayWrapLoader(typeof(UnityEngine.Physics), UnityEnginePhysicsWrap.__Register);
			translatorEx.DelayWrapLoader(typeof(UnityEngine.Rigidbody), UnityEngineRigidbodyWrap.__Register);
			translatorEx.DelayWrapLoader(typeof(UnityEngine.BoxCollider), UnityEngineBoxColliderWrap.__Register);
			translatorEx.DelayWrapLoader(typeof(UnityEngine.Physics2D), UnityEnginePhysics2DWrap.__Register);
			translatorEx.DelayWrapLoader(typeof(UnityEngine.TargetJoint2D), UnityEngineTargetJoint2DWrap.__Register);
			translatorEx.DelayWrapLoader(typeof(UnityEngine.SpriteMask), UnityEngineSpriteMaskWrap.__Register);
			translatorEx.DelayWrapLoader(typeof(UnityEngine.SortingLayer), UnityEngineSortingLayerWrap.__Register);
			translatorEx.DelayWrapLoader(typeof(Crystal.SafeArea), CrystalSafeAreaWrap.__Register);
			translatorEx.DelayWrapLoader(typeof(Spine.Unity.SkeletonGraphic), SpineUnitySkeletonGraphicWrap.__Register);
			translatorEx.DelayWrapLoader(typeof(Spine.SkeletonData), SpineSkeletonDataWrap.__Register);
			translatorEx.DelayWrapLoader(typeof(Spine.Skeleton), SpineSkeletonWrap.__Register);
			translatorEx.DelayWrapLoader(typeof(SkeletonPainter.TexturePainterManager), SkeletonPainterTexturePainterManagerWrap.__Register);
			translatorEx.DelayWrapLoader(typeof(Texture2DIO), Texture2DIOWrap.__Register);
			translatorEx.DelayWrapLoader(typeof(TORVILOR.MagicTavernHelper), TORVILORMagicTavernHelperWrap.__Register);
			translatorEx.DelayWrapLoader(typeof(RecordGIF), RecordGIFWrap.__Register);
			translatorEx.DelayWrapLoader(typeof(SkeletonPainter.TexturePainter.IgnoreReferenceColorType), SkeletonPainterTexturePainterIgnoreReferenceColorTypeWrap.__Register);
			translatorEx.DelayWrapLoader(typeof(Game.ColoringDraw.Data.UploadDataHelper), GameColoringDrawDataUploadDataHelperWrap.__Register);
			translatorEx.DelayWrapLoader(typeof(UnityEngine.EventSystems.EventTrigger), UnityEngineEventSystemsEventTriggerWrap.__Register);
			translatorEx.DelayWrapLoader(typeof(UIExtFun), UIExtFunWrap.__Register);
			translatorEx.DelayWrapLoader(typeof(Commons.Utils.ScreenType), CommonsUtilsScreenTypeWrap.__Register);
			translatorEx.DelayWrapLoader(typeof(GameSettingManagerOwn), GameSettingManagerOwnWrap.__Register);
		}
		
		
		
		
		/// <summary>
		/// Entry point queued by the static constructor. It receives the translator of the Lua
		/// environment being built, so every environment gets its own copy of these registrations.
		/// </summary>
		static void Init(LuaEnv luaenv, ObjectTranslator translator)
		{
		    
			// The cast is used only for the interface bridge at the end. The wrapInit methods
			// repeat the same cast themselves, so they can be called with the plain translator.
			var translatorEx = translator as ObjectTranslatorExtensions;
		    
			// The four calls are only a split of one long list into smaller methods. Every entry
			// is keyed by its own type, so the order of the calls, or of lines inside them, does
			// not change which wrapper serves which type.
			wrapInit0(luaenv, translator);
			wrapInit1(luaenv, translator);
			wrapInit2(luaenv, translator);
			wrapInit3(luaenv, translator);
			
			// This runs after the class wrappers and registers a bridge for an interface, not a
			// class. It lets a Lua table stand where C# expects a System.Collections.IEnumerator,
			// which is how Lua-written coroutines reach the coroutine types registered above.
			// Other interfaces need their own bridge creator added here.
			translatorEx.AddInterfaceBridgeCreator(typeof(System.Collections.IEnumerator), SystemCollectionsIEnumeratorBridge.__Create);
			
        }
		
		
    }
}
