using System;
using System.Collections.Generic;
using System.Reflection;
using Spine;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using DG.Tweening.Core;
using DG.Tweening.Core.Easing;
using DG.Tweening.Plugins.Core;
using DG.Tweening.Plugins.Options;
using System.Runtime.CompilerServices;


namespace XLua
{
	internal class InternalGlobalsExtensions : InternalGlobals
	{
		static InternalGlobalsExtensions()
		{
			extensionMethodMap = new Dictionary<Type, IEnumerable<MethodInfo>>
			{
		{
			typeof(List<UnityEngine.Object>),
			new List <MethodInfo>(){ (new __GEN_DELEGATE0 (BravaVanUnityContainerCore.ContainerCoreXLua.LuaBehaviour.LuaExtensions.ToTextureArray)).Method, (new __GEN_DELEGATE4 (ContainerCoreMain.Extensions.ToTextureArray)).Method, (new __GEN_DELEGATE52 (BravaVanUnityContainerCore.ContainerCoreXLua.LuaBehaviour.LuaExtensions.ToTextureArray)).Method }
		},
		{
			typeof(String),
			new List <MethodInfo>(){ (new __GEN_DELEGATE1 (ContainerCoreMain.Extensions.FindByHierarchyPath)).Method }
		},
		{
			typeof(UnityEngine.Texture2D),
			new List <MethodInfo>(){ (new __GEN_DELEGATE2 (ContainerCoreMain.Extensions.CreateTextureFromAtlas)).Method, (new __GEN_DELEGATE53 (global::Texture2DIO.FixTransparency)).Method }
		},
		{
			typeof(UnityEngine.Texture),
			new List <MethodInfo>(){ (new __GEN_DELEGATE3 (ContainerCoreMain.Extensions.BestFit)).Method }
		},
		{
			typeof(UnityEngine.CanvasGroup),
			new List <MethodInfo>(){ (new __GEN_DELEGATE5 (DG.Tweening.DOTweenModuleUI.DOFade)).Method }
		},
		{
			typeof(UnityEngine.UI.LayoutElement),
			new List <MethodInfo>(){ (new __GEN_DELEGATE6 (DG.Tweening.DOTweenModuleUI.DOFlexibleSize)).Method, (new __GEN_DELEGATE7 (DG.Tweening.DOTweenModuleUI.DOMinSize)).Method, (new __GEN_DELEGATE8 (DG.Tweening.DOTweenModuleUI.DOPreferredSize)).Method }
		},
		{
			typeof(UnityEngine.UI.Outline),
			new List <MethodInfo>(){ (new __GEN_DELEGATE9 (DG.Tweening.DOTweenModuleUI.DOColor)).Method, (new __GEN_DELEGATE10 (DG.Tweening.DOTweenModuleUI.DOFade)).Method, (new __GEN_DELEGATE11 (DG.Tweening.DOTweenModuleUI.DOScale)).Method }
		},
		{
			typeof(UnityEngine.AudioSource),
			new List <MethodInfo>(){ (new __GEN_DELEGATE12 (DG.Tweening.DOTweenModuleAudio.DOFade)).Method, (new __GEN_DELEGATE13 (DG.Tweening.DOTweenModuleAudio.DOPitch)).Method }
		},
		{
			typeof(UnityEngine.Audio.AudioMixer),
			new List <MethodInfo>(){ (new __GEN_DELEGATE14 (DG.Tweening.DOTweenModuleAudio.DOSetFloat)).Method, (new __GEN_DELEGATE15 (DG.Tweening.DOTweenModuleAudio.DOComplete)).Method, (new __GEN_DELEGATE16 (DG.Tweening.DOTweenModuleAudio.DOKill)).Method, (new __GEN_DELEGATE17 (DG.Tweening.DOTweenModuleAudio.DOFlip)).Method, (new __GEN_DELEGATE18 (DG.Tweening.DOTweenModuleAudio.DOGoto)).Method, (new __GEN_DELEGATE19 (DG.Tweening.DOTweenModuleAudio.DOPause)).Method, (new __GEN_DELEGATE20 (DG.Tweening.DOTweenModuleAudio.DOPlay)).Method, (new __GEN_DELEGATE21 (DG.Tweening.DOTweenModuleAudio.DOPlayBackwards)).Method, (new __GEN_DELEGATE22 (DG.Tweening.DOTweenModuleAudio.DOPlayForward)).Method, (new __GEN_DELEGATE23 (DG.Tweening.DOTweenModuleAudio.DORestart)).Method, (new __GEN_DELEGATE24 (DG.Tweening.DOTweenModuleAudio.DORewind)).Method, (new __GEN_DELEGATE25 (DG.Tweening.DOTweenModuleAudio.DOSmoothRewind)).Method, (new __GEN_DELEGATE26 (DG.Tweening.DOTweenModuleAudio.DOTogglePause)).Method }
		},
		{
			typeof(UnityEngine.Light),
			new List <MethodInfo>(){ (new __GEN_DELEGATE27 (DG.Tweening.ShortcutExtensions.DOColor)).Method, (new __GEN_DELEGATE28 (DG.Tweening.ShortcutExtensions.DOIntensity)).Method, (new __GEN_DELEGATE29 (DG.Tweening.ShortcutExtensions.DOShadowStrength)).Method, (new __GEN_DELEGATE31 (DG.Tweening.ShortcutExtensions.DOBlendableColor)).Method }
		},
		{
			typeof(UnityEngine.LineRenderer),
			new List <MethodInfo>(){ (new __GEN_DELEGATE30 (DG.Tweening.ShortcutExtensions.DOColor)).Method }
		},
		{
			typeof(DG.Tweening.Core.TweenerCore<UnityEngine.Color,UnityEngine.Color,DG.Tweening.Plugins.Options.ColorOptions>),
			new List <MethodInfo>(){ (new __GEN_DELEGATE32 (DG.Tweening.TweenSettingsExtensions.From)).Method, (new __GEN_DELEGATE38 (DG.Tweening.TweenSettingsExtensions.SetOptions)).Method }
		},
		{
			typeof(DG.Tweening.Core.TweenerCore<UnityEngine.Vector2,UnityEngine.Vector2,DG.Tweening.Plugins.Options.VectorOptions>),
			new List <MethodInfo>(){ (new __GEN_DELEGATE33 (DG.Tweening.TweenSettingsExtensions.SetOptions)).Method, (new __GEN_DELEGATE34 (DG.Tweening.TweenSettingsExtensions.SetOptions)).Method }
		},
		{
			typeof(DG.Tweening.Core.TweenerCore<UnityEngine.Vector4,UnityEngine.Vector4,DG.Tweening.Plugins.Options.VectorOptions>),
			new List <MethodInfo>(){ (new __GEN_DELEGATE35 (DG.Tweening.TweenSettingsExtensions.SetOptions)).Method, (new __GEN_DELEGATE36 (DG.Tweening.TweenSettingsExtensions.SetOptions)).Method }
		},
		{
			typeof(DG.Tweening.Core.TweenerCore<UnityEngine.Quaternion,UnityEngine.Vector3,DG.Tweening.Plugins.Options.QuaternionOptions>),
			new List <MethodInfo>(){ (new __GEN_DELEGATE37 (DG.Tweening.TweenSettingsExtensions.SetOptions)).Method }
		},
		{
			typeof(DG.Tweening.Core.TweenerCore<UnityEngine.Rect,UnityEngine.Rect,DG.Tweening.Plugins.Options.RectOptions>),
			new List <MethodInfo>(){ (new __GEN_DELEGATE39 (DG.Tweening.TweenSettingsExtensions.SetOptions)).Method }
		},
		{
			typeof(DG.Tweening.Core.TweenerCore<System.String,System.String,DG.Tweening.Plugins.Options.StringOptions>),
			new List <MethodInfo>(){ (new __GEN_DELEGATE40 (DG.Tweening.TweenSettingsExtensions.SetOptions)).Method }
		},
		{
			typeof(DG.Tweening.Core.TweenerCore<UnityEngine.Vector3,UnityEngine.Vector3[],DG.Tweening.Plugins.Options.Vector3ArrayOptions>),
			new List <MethodInfo>(){ (new __GEN_DELEGATE41 (DG.Tweening.TweenSettingsExtensions.SetOptions)).Method, (new __GEN_DELEGATE42 (DG.Tweening.TweenSettingsExtensions.SetOptions)).Method }
		},
		{
			typeof(Spine.VertexAttachment),
			new List <MethodInfo>(){ (new __GEN_DELEGATE43 (Spine.SkeletonExtensions.IsWeighted)).Method }
		},
		{
			typeof(Spine.Attachment),
			new List <MethodInfo>(){ (new __GEN_DELEGATE44 (Spine.SkeletonExtensions.IsRenderable)).Method }
		},
		{
			typeof(Spine.TransformMode),
			new List <MethodInfo>(){ (new __GEN_DELEGATE45 (Spine.SkeletonExtensions.InheritsRotation)).Method, (new __GEN_DELEGATE46 (Spine.SkeletonExtensions.InheritsScale)).Method }
		},
		{
			typeof(Spine.Animation),
			new List <MethodInfo>(){ (new __GEN_DELEGATE47 (Spine.SkeletonExtensions.PoseSkeleton)).Method, (new __GEN_DELEGATE48 (Spine.SkeletonExtensions.SetKeyedItemsToSetupPose)).Method }
		},
		{
			typeof(Spine.TrackEntry),
			new List <MethodInfo>(){ (new __GEN_DELEGATE49 (Spine.SkeletonExtensions.AllowImmediateQueue)).Method }
		},
		{
			typeof(Spine.Skin),
			new List <MethodInfo>(){ (new __GEN_DELEGATE50 (Spine.SkeletonExtensions.FindNamesForSlot)).Method, (new __GEN_DELEGATE51 (Spine.SkeletonExtensions.FindAttachmentsForSlot)).Method }
		},
			};
			genTryArrayGetPtr = StaticLuaCallbacks.__tryArrayGet;
			genTryArraySetPtr = StaticLuaCallbacks.__tryArraySet;
		}
		
		
		private delegate Texture2D[] __GEN_DELEGATE0(List<UnityEngine.Object> list);
		private delegate Transform __GEN_DELEGATE1(String path);
		private delegate TweenerCore<Color,Color,ColorOptions> __GEN_DELEGATE10(Outline target, float endValue, float duration);
		private delegate TweenerCore<Vector2,Vector2,VectorOptions> __GEN_DELEGATE11(Outline target, Vector2 endValue, float duration);
		private delegate TweenerCore<float,float,FloatOptions> __GEN_DELEGATE12(AudioSource target, float endValue, float duration);
		private delegate TweenerCore<float,float,FloatOptions> __GEN_DELEGATE13(AudioSource target, float endValue, float duration);
		private delegate TweenerCore<float,float,FloatOptions> __GEN_DELEGATE14(UnityEngine.Audio.AudioMixer target, string floatName, float endValue, float duration);
		private delegate int __GEN_DELEGATE15(UnityEngine.Audio.AudioMixer target, bool withCallbacks);
		private delegate int __GEN_DELEGATE16(UnityEngine.Audio.AudioMixer target, bool complete);
		private delegate int __GEN_DELEGATE17(UnityEngine.Audio.AudioMixer target);
		private delegate int __GEN_DELEGATE18(UnityEngine.Audio.AudioMixer target, float to, bool andPlay);
		private delegate int __GEN_DELEGATE19(UnityEngine.Audio.AudioMixer target);
		private delegate Texture2D __GEN_DELEGATE2(Texture2D mainTexture, Rect rect, int fullWidth, int fullHeight);
		private delegate int __GEN_DELEGATE20(UnityEngine.Audio.AudioMixer target);
		private delegate int __GEN_DELEGATE21(UnityEngine.Audio.AudioMixer target);
		private delegate int __GEN_DELEGATE22(UnityEngine.Audio.AudioMixer target);
		private delegate int __GEN_DELEGATE23(UnityEngine.Audio.AudioMixer target);
		private delegate int __GEN_DELEGATE24(UnityEngine.Audio.AudioMixer target);
		private delegate int __GEN_DELEGATE25(UnityEngine.Audio.AudioMixer target);
		private delegate int __GEN_DELEGATE26(UnityEngine.Audio.AudioMixer target);
		private delegate TweenerCore<Color,Color,ColorOptions> __GEN_DELEGATE27(Light target, Color endValue, float duration);
		private delegate TweenerCore<float,float,FloatOptions> __GEN_DELEGATE28(Light target, float endValue, float duration);
		private delegate TweenerCore<float,float,FloatOptions> __GEN_DELEGATE29(Light target, float endValue, float duration);
		private delegate Rect __GEN_DELEGATE3(Texture tex, float width, float height, float scale, bool isRotate);
		private delegate Tweener __GEN_DELEGATE30(LineRenderer target, DG.Tweening.Color2 startValue, DG.Tweening.Color2 endValue, float duration);
		private delegate Tweener __GEN_DELEGATE31(Light target, Color endValue, float duration);
		private delegate TweenerCore<Color,Color,ColorOptions> __GEN_DELEGATE32(TweenerCore<Color,Color,ColorOptions> t, float fromAlphaValue, bool setImmediately, bool isRelative);
		private delegate Tweener __GEN_DELEGATE33(TweenerCore<Vector2,Vector2,VectorOptions> t, bool snapping);
		private delegate Tweener __GEN_DELEGATE34(TweenerCore<Vector2,Vector2,VectorOptions> t, AxisConstraint axisConstraint, bool snapping);
		private delegate Tweener __GEN_DELEGATE35(TweenerCore<Vector4,Vector4,VectorOptions> t, bool snapping);
		private delegate Tweener __GEN_DELEGATE36(TweenerCore<Vector4,Vector4,VectorOptions> t, AxisConstraint axisConstraint, bool snapping);
		private delegate Tweener __GEN_DELEGATE37(TweenerCore<Quaternion,Vector3,QuaternionOptions> t, bool useShortest360Route);
		private delegate Tweener __GEN_DELEGATE38(TweenerCore<Color,Color,ColorOptions> t, bool alphaOnly);
		private delegate Tweener __GEN_DELEGATE39(TweenerCore<Rect,Rect,RectOptions> t, bool snapping);
		private delegate Texture2D[] __GEN_DELEGATE4(List<UnityEngine.Object> list);
		private delegate Tweener __GEN_DELEGATE40(TweenerCore<string,string,StringOptions> t, bool richTextEnabled, ScrambleMode scrambleMode, string scrambleChars);
		private delegate Tweener __GEN_DELEGATE41(TweenerCore<Vector3,Vector3[],Vector3ArrayOptions> t, bool snapping);
		private delegate Tweener __GEN_DELEGATE42(TweenerCore<Vector3,Vector3[],Vector3ArrayOptions> t, AxisConstraint axisConstraint, bool snapping);
		private delegate bool __GEN_DELEGATE43(VertexAttachment va);
		private delegate bool __GEN_DELEGATE44(Attachment a);
		private delegate bool __GEN_DELEGATE45(TransformMode mode);
		private delegate bool __GEN_DELEGATE46(TransformMode mode);
		private delegate void __GEN_DELEGATE47(Spine.Animation animation, Skeleton skeleton, float time, bool loop);
		private delegate void __GEN_DELEGATE48(Spine.Animation animation, Skeleton skeleton);
		private delegate void __GEN_DELEGATE49(TrackEntry trackEntry);
		private delegate TweenerCore<float,float,FloatOptions> __GEN_DELEGATE5(CanvasGroup target, float endValue, float duration);
		private delegate void __GEN_DELEGATE50(Skin skin, string slotName, SkeletonData skeletonData, List<string> results);
		private delegate void __GEN_DELEGATE51(Skin skin, string slotName, SkeletonData skeletonData, List<Attachment> results);
		private delegate Texture2D[] __GEN_DELEGATE52(List<UnityEngine.Object> list);
		private delegate Texture2D __GEN_DELEGATE53(Texture2D tex);
		private delegate TweenerCore<Vector2,Vector2,VectorOptions> __GEN_DELEGATE6(LayoutElement target, Vector2 endValue, float duration, bool snapping);
		private delegate TweenerCore<Vector2,Vector2,VectorOptions> __GEN_DELEGATE7(LayoutElement target, Vector2 endValue, float duration, bool snapping);
		private delegate TweenerCore<Vector2,Vector2,VectorOptions> __GEN_DELEGATE8(LayoutElement target, Vector2 endValue, float duration, bool snapping);
		private delegate TweenerCore<Color,Color,ColorOptions> __GEN_DELEGATE9(Outline target, Color endValue, float duration);
	}
}
