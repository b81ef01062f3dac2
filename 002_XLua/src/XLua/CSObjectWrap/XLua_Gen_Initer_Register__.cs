/*
 * Sets up the Lua-side wrappers for a fixed list of C# types. The static constructor hands Init to
 * LuaEnv.AddIniter, and Init runs the wrapInit groups in turn. Each group uses DelayWrapLoader to
 * pair a C# type with the __Register method of its wrapper class. Init then adds a bridge creator
 * for IEnumerator. The translator passed in must be an ObjectTranslatorExtensions, since every
 * step works through that cast.
 */
using System;
using System.Collections.Generic;


namespace XLua.CSObjectWrap
{
    public class XLua_Gen_Initer_Register__
	{
		
        /// <summary>
        /// A static constructor runs once, before the class is first used, so Init is added to the
        /// initer list a single time. Nothing in this class calls Init directly.
        /// </summary>
        static XLua_Gen_Initer_Register__()
        {
            LuaEnv.AddIniter(Init);
        }
		
		
		
		static void wrapInit0(LuaEnv luaenv, ObjectTranslator translator)
		{
			// The as cast gives null for any other translator type, and the first DelayWrapLoader
			// call would then throw a NullReferenceException.
			var translatorEx = translator as ObjectTranslatorExtensions;
			translatorEx.DelayWrapLoader(typeof(GameManager), GameManagerWrap.__Register);
			translatorEx.DelayWrapLoader(typeof(MoreGame.PromoteManager), MoreGamePromoteManagerWrap.__Register);
			translatorEx.DelayWrapLoader(typeof(DailyBonusManager), DailyBonusManagerWrap.__Register);
			translatorEx.DelayWrapLoader(typeof(FiveStarRateScript), FiveStarRateScriptWrap.__Register);
		}
		
		static void wrapInit1(LuaEnv luaenv, ObjectTranslator translator)
		{
		}
		
		/// <summary>
		/// This is the third part of the list. It holds the DOTween, asset-bundle and WJUtils
		/// entries.
		/// </summary>
		static void wrapInit2(LuaEnv luaenv, ObjectTranslator translator)
		{
			var translatorEx = translator as ObjectTranslatorExtensions;
			// The DOTween extension class carries the tweening shortcuts. Scripts that tween
			// transforms depend on this entry, not only on the Tween and Tweener wrappers.
			translatorEx.DelayWrapLoader(typeof(DG.Tweening.ShortcutExtensions), DGTweeningShortcutExtensionsWrap.__Register);
			translatorEx.DelayWrapLoader(typeof(AssetBundleBrowser.AssetBundlePacker.GameDownloader), AssetBundleBrowserAssetBundlePackerGameDownloaderWrap.__Register);
			translatorEx.DelayWrapLoader(typeof(AssetBundleBrowser.AssetBundlePacker.AssetBundleManager), AssetBundleBrowserAssetBundlePackerAssetBundleManagerWrap.__Register);
			translatorEx.DelayWrapLoader(typeof(AssetBundleBrowser.AssetBundlePacker.AssetBundleSubGameManager), AssetBundleBrowserAssetBundlePackerAssetBundleSubGameManagerWrap.__Register);
			translatorEx.DelayWrapLoader(typeof(WJUtils), WJUtilsWrap.__Register);
		}
		
		static void wrapInit3(LuaEnv luaenv, ObjectTranslator translator)
		{
			var translatorEx = translator as ObjectTranslatorExtensions;
			translatorEx.DelayWrapLoader(typeof(Crystal.SafeArea), CrystalSafeAreaWrap.__Register);
			translatorEx.DelayWrapLoader(typeof(Texture2DIO), Texture2DIOWrap.__Register);
			translatorEx.DelayWrapLoader(typeof(SkeletonPainter.TexturePainter.IgnoreReferenceColorType), SkeletonPainterTexturePainterIgnoreReferenceColorTypeWrap.__Register);
			translatorEx.DelayWrapLoader(typeof(Game.ColoringDraw.Data.UploadDataHelper), GameColoringDrawDataUploadDataHelperWrap.__Register);
			translatorEx.DelayWrapLoader(typeof(UnityEngine.EventSystems.EventTrigger), UnityEngineEventSystemsEventTriggerWrap.__Register);
			translatorEx.DelayWrapLoader(typeof(UIExtFun), UIExtFunWrap.__Register);
			translatorEx.DelayWrapLoader(typeof(Commons.Utils.ScreenType), CommonsUtilsScreenTypeWrap.__Register);
			// The wrapper class here is GameSettingManagerOwnWrap, whose name is not built from
			// the type name like the others, so both names must be checked when either changes.
			translatorEx.DelayWrapLoader(typeof(GameSettingManager), GameSettingManagerOwnWrap.__Register);
		}
		
		
		
		
		static void Init(LuaEnv luaenv, ObjectTranslator translator)
		{
		    
			var translatorEx = translator as ObjectTranslatorExtensions;
		    
			wrapInit0(luaenv, translator);
			wrapInit1(luaenv, translator);
			wrapInit2(luaenv, translator);
			wrapInit3(luaenv, translator);
			
			// Registers a creator for IEnumerator bridges, letting a Lua value stand in where C#
			// expects an IEnumerator. This is the only use of translatorEx inside Init itself.
			translatorEx.AddInterfaceBridgeCreator(typeof(System.Collections.IEnumerator), SystemCollectionsIEnumeratorBridge.__Create);
			
        }
		
		
    }
}
