/*
 * Fills the inherited extension-method map when the class is first used, linking three Unity types
 * to one static method each, and sets the inherited array get and set callbacks.
 */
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
			// Each MethodInfo comes from wrapping a static method in a private delegate and
			// reading its Method.
			extensionMethodMap = new Dictionary<Type, IEnumerable<MethodInfo>>
			{
		{
			typeof(UnityEngine.Texture2D),
			new List <MethodInfo>(){ (new __GEN_DELEGATE53 (global::Texture2DIO.FixTransparency)).Method }
		},
		{
			typeof(UnityEngine.Texture),
			new List <MethodInfo>(){ (new __GEN_DELEGATE3 (ContainerCoreMain.Extensions.BestFit)).Method }
		},
		{
			typeof(UnityEngine.CanvasGroup),
			new List <MethodInfo>(){ (new __GEN_DELEGATE5 (DG.Tweening.DOTweenModuleUI.DOFade)).Method }
		},
			};
			// Array element reads and writes use these StaticLuaCallbacks handlers.
			genTryArrayGetPtr = StaticLuaCallbacks.__tryArrayGet;
			genTryArraySetPtr = StaticLuaCallbacks.__tryArraySet;
		}
		
		
		/// <summary>
		/// These signatures must match their target methods, or the delegate creation above fails
		/// to compile.
		/// </summary>
		private delegate Rect __GEN_DELEGATE3(Texture tex, float width, float height, float scale, bool isRotate);
		private delegate TweenerCore<float,float,FloatOptions> __GEN_DELEGATE5(CanvasGroup target, float endValue, float duration);
		private delegate Texture2D __GEN_DELEGATE53(Texture2D tex);
	}
}
