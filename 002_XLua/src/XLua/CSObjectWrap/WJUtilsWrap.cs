/*
 * Exposes the static side of WJUtils to Lua under xLua. __Register takes one Lua state, finds its
 * object translator and registers an empty instance side. It then fills the class table with
 * static function wrappers, one event accessor and a block of constants. Every call shares the
 * same state L and translator. The class entries must sit between BeginClassRegister and
 * EndClassRegister, and Lua finds each entry by its string key.
 */
using System;
using UnityEngine;
using XLua;
using RealStatePtr = System.IntPtr;

namespace XLua.CSObjectWrap
{
    public partial class WJUtilsWrap
    {
        /// <summary>
        /// Does the whole registration in one pass and returns nothing. Its only result is the
        /// tables it builds inside the given state, so it has to run on a state before Lua code
        /// there can reach any WJUtils entry.
        /// </summary>
        public static void __Register(RealStatePtr L)
        {
			// The translator is looked up by the state itself, so every value pushed below goes
			// through the translator tied to this L.
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			// global:: makes the name bind to WJUtils in the global namespace rather than to
			// anything under XLua.CSObjectWrap, where this wrapper class lives.
			System.Type type = typeof(global::WJUtils);
			// The zero counts give the instance side no metamethods, methods, getters or setters,
			// so no member of a WJUtils object is reachable from Lua; only the class-table entries
			// below are.
			Utils.BeginObjectRegister(type, L, translator, 0, 0, 0, 0, -1);
			// All nulls here pass no extra handlers or base type, so nothing is added to the empty
			// instance side opened on the line above.
			Utils.EndObjectRegister(type, L, translator, null, null,
			    null, null, null);

			// The three numbers are table size hints. The first covers class-table entries (the
			// functions and constants below), and the next two cover getters and
			// setters, of which there are none. Adding or removing an entry means changing these
			// to keep them matched. No creator is given: Lua makes no WJUtils.
			Utils.BeginClassRegister(type, L, null, 131, 0, 0);
			// Each name below is the key Lua uses, for example WJUtils.Sqrt(). Renaming a string
			// breaks every Lua script that calls it, even if the C# wrapper keeps its name.
			Utils.RegisterFunc(L, Utils.CLS_IDX, "HasIDFA", _m_HasIDFA_xlua_st_);
			    
			// Lookup in the class table is by key, so the order of these calls has no effect; a
			// new entry can go anywhere between the Begin and End calls.
			Utils.RegisterFunc(L, Utils.CLS_IDX, "RegisterNotification", _m_RegisterNotification_xlua_st_);
			    
			Utils.RegisterFunc(L, Utils.CLS_IDX, "ClearAllLocalNotifications", _m_ClearAllLocalNotifications_xlua_st_);
			    
			Utils.RegisterFunc(L, Utils.CLS_IDX, "AddCommonLocalNotifications", _m_AddCommonLocalNotifications_xlua_st_);
			    
			Utils.RegisterFunc(L, Utils.CLS_IDX, "AddLocalNotification", _m_AddLocalNotification_xlua_st_);
			    
			// Each typed reader is its own key bound to its own wrapper, so Lua picks one by name
			// and no overload resolution takes place between them.
			Utils.RegisterFunc(L, Utils.CLS_IDX, "ReadDictObjectByKeys", _m_ReadDictObjectByKeys_xlua_st_);
			    
			Utils.RegisterFunc(L, Utils.CLS_IDX, "ReadDictStringByKeys", _m_ReadDictStringByKeys_xlua_st_);
			    
			Utils.RegisterFunc(L, Utils.CLS_IDX, "ReadDictFloatByKeys", _m_ReadDictFloatByKeys_xlua_st_);
			    
			Utils.RegisterFunc(L, Utils.CLS_IDX, "ReadDictIntByKeys", _m_ReadDictIntByKeys_xlua_st_);
			    
			Utils.RegisterFunc(L, Utils.CLS_IDX, "GameCenterLogin", _m_GameCenterLogin_xlua_st_);
			    
			Utils.RegisterFunc(L, Utils.CLS_IDX, "GameCenterShowLeaderBoard", _m_GameCenterShowLeaderBoard_xlua_st_);
			    
			Utils.RegisterFunc(L, Utils.CLS_IDX, "GameCenterShowAchievement", _m_GameCenterShowAchievement_xlua_st_);
			    
			Utils.RegisterFunc(L, Utils.CLS_IDX, "GameCenterSubmitScore", _m_GameCenterSubmitScore_xlua_st_);
			    
			Utils.RegisterFunc(L, Utils.CLS_IDX, "GameCenterSubmitAchievement", _m_GameCenterSubmitAchievement_xlua_st_);
			    
			Utils.RegisterFunc(L, Utils.CLS_IDX, "IsGetFreeUnlocked", _m_IsGetFreeUnlocked_xlua_st_);
			    
			Utils.RegisterFunc(L, Utils.CLS_IDX, "SetGetFreeUnlocked", _m_SetGetFreeUnlocked_xlua_st_);
			    
			Utils.RegisterFunc(L, Utils.CLS_IDX, "ClearGetFreeUnlocked", _m_ClearGetFreeUnlocked_xlua_st_);
			    
			Utils.RegisterFunc(L, Utils.CLS_IDX, "IsGetFreeRewardVideoReady", _m_IsGetFreeRewardVideoReady_xlua_st_);
			    
			Utils.RegisterFunc(L, Utils.CLS_IDX, "PlayGetFreeRewardVideo", _m_PlayGetFreeRewardVideo_xlua_st_);
			    
			Utils.RegisterFunc(L, Utils.CLS_IDX, "GetLastRewardVideoLockKey", _m_GetLastRewardVideoLockKey_xlua_st_);
			    
			Utils.RegisterFunc(L, Utils.CLS_IDX, "SetUseReplacementInterstitial", _m_SetUseReplacementInterstitial_xlua_st_);
			    
			Utils.RegisterFunc(L, Utils.CLS_IDX, "QueryAllFilePaths", _m_QueryAllFilePaths_xlua_st_);
			    
			Utils.RegisterFunc(L, Utils.CLS_IDX, "CheckAvailableSpace", _m_CheckAvailableSpace_xlua_st_);
			    
			// A second call with the same key string would replace the earlier entry in the table.
			// Keys must stay unique across functions, the event and constants alike.
			Utils.RegisterFunc(L, Utils.CLS_IDX, "ClosestPointOnLine", _m_ClosestPointOnLine_xlua_st_);
			    
			Utils.RegisterFunc(L, Utils.CLS_IDX, "IsPointInPoly", _m_IsPointInPoly_xlua_st_);
			    
			Utils.RegisterFunc(L, Utils.CLS_IDX, "IsPointOnLine", _m_IsPointOnLine_xlua_st_);
			    
			Utils.RegisterFunc(L, Utils.CLS_IDX, "CalcLineIntersection", _m_CalcLineIntersection_xlua_st_);
			    
			Utils.RegisterFunc(L, Utils.CLS_IDX, "OptimizePolygon", _m_OptimizePolygon_xlua_st_);
			    
			Utils.RegisterFunc(L, Utils.CLS_IDX, "CalcIncludedAngle", _m_CalcIncludedAngle_xlua_st_);
			    
			Utils.RegisterFunc(L, Utils.CLS_IDX, "CalcGamaObjectBoundsInWorld", _m_CalcGamaObjectBoundsInWorld_xlua_st_);
			    
			Utils.RegisterFunc(L, Utils.CLS_IDX, "Clamp", _m_Clamp_xlua_st_);
			    
			Utils.RegisterFunc(L, Utils.CLS_IDX, "HighPerformanceSin", _m_HighPerformanceSin_xlua_st_);
			    
			Utils.RegisterFunc(L, Utils.CLS_IDX, "HighPerformanceCos", _m_HighPerformanceCos_xlua_st_);
			    
			// Sqrt brings the function count to 34. Adding the one event below and the 96
			// constants gives 131, the first size hint passed to BeginClassRegister.
			Utils.RegisterFunc(L, Utils.CLS_IDX, "Sqrt", _m_Sqrt_xlua_st_);
			    
            
			// Events are registered as plain functions on the class table. Under the xLua
			// convention, Lua subscribes with WJUtils.OnX("+", handler) and unsubscribes with "-".
			// A handler that is never removed stays subscribed for as long as the static event
			// lives.
            // Adding an event here also needs a matching _e_ wrapper, and the size hint must grow
            // with it.
            Utils.RegisterFunc(L, Utils.CLS_IDX, "OnRequestCameraPermissionCallback", _e_OnRequestCameraPermissionCallback);
            
			
			// Each RegisterObject pushes its value through the translator once, at this point, and
			// stores it under the key. Lua reads the value copied here, not a live link to a C#
			// member.
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "ACTION_VOID_OPENURL", 1);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "ACTION_VOID_SENDMAIL", 2);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "ACTION_VOID_CALLBACK_DIALOG_YESNO", 3);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "ACTION_VOID_SHOWINFO", 4);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "ACTION_RETSTR_GET_ALBUM_PATH", 5);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "ACTION_VOID_RESCAN_ALBUM", 6);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "ACTION_VOID_CALLBACK_DIALOG_OK", 7);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "ACTION_VOID_UPLOAD_PHOTO_FACEBOOK", 8);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "ACTION_VOID_DIALOG_SHOW_WAITING", 9);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "ACTION_VOID_DIALOG_HIDE_WAITING", 10);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "_ACTION_VOID_CALLBACK_INAPP_PURCHASE", 11);
			// Values need not be contiguous: 14 follows 11 here, and 12 and 13 are not used by any
			// key in this list.
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "ACTION_VOID_GAME_INIT_COMPLETE", 14);
			// Entries written as global::WJUtils.X take their value from WJUtils when this code is
			// compiled and run. Literal entries like the ones around it keep the number written
			// here even if WJUtils changes.
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "ACTION_VOID_CONFIRM_QUIT", global::WJUtils.ACTION_VOID_CONFIRM_QUIT);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "ACTION_VOID_RESCAN_MEDIA_FILE", 17);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "ACTION_RETSTR_GET_THISAPP_VERSION_NAME", 18);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "_ACTION_VOID_MOREGAME_SHOW_BUTTON", 19);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "_ACTION_VOID_MOREGAME_HIDE_BUTTON", 20);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "ACTION_RETSTR_GET_DEVICE_MODEL", 26);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "ACTION_VOID_CALLBACK_DIALOG_3BUTTONS", 27);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "ACTION_VOID_AWARD_SHOW_DIALOG", 29);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "ACTION_VOID_CHARTBOOST", global::WJUtils.ACTION_VOID_CHARTBOOST);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "ACTION_RETSTR_GET_DEVICE_TYPE", 33);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "ACTION_IOS_SAVEPHOTO_TO_ALBUM", 34);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "ACTION_RETSTR_GET_DEVICE_ORIENTATION", 38);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "ACTION_RETSTR_TEMPORARY_PATH", 40);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "ACTION_VOID_UMENG", 43);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "ACTION_RETSTR_IOS_CACHE_PATH", 44);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "ACTION_VOID_CALLBACK_TALKING_START_RECORD", 45);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "ACTION_VOID_TALKING_STOP_RECORD", 46);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "ACTION_VOID_CALLBACK_TALKING_START_PLAY", 47);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "ACTION_VOID_TALKING_STOP_PLAYING", 48);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "ACTION_VOID_ADCOLONY_PLAY_VIDEO", 51);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "ACTION_RETSTR_ADCOLONY_IS_READY", 52);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "ACTION_RETSTR_GET_IDFA_ORIGINAL", 105);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "ACTION_RETSTR_GET_IDFV_ORIGINAL", 112);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "ACTION_RETSTR_INTERSTITIAL_READY", 118);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "_ACTION_VOID_CALLBACK_INTERSTITIAL_START", global::WJUtils._ACTION_VOID_CALLBACK_INTERSTITIAL_START);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "_ACTION_VOID_CALLBACK_INTERSTITIAL_STOP", global::WJUtils._ACTION_VOID_CALLBACK_INTERSTITIAL_STOP);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "_ACTION_VOID_CALLBACK_INTERSTITIAL_FAIL", global::WJUtils._ACTION_VOID_CALLBACK_INTERSTITIAL_FAIL);
			// Keys are not ordered by value, and 138 sits between 132 and 133 in this list. Only
			// each key-to-value pair matters to Lua.
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "_ACTION_VOID_CALLBACK_SHOW_GDPR_DIALOG", 131);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "_ACTION_VOID_GDPR_AD_STATUS", 132);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "_ACTION_RETSTR_GDPR_CONSENT", 138);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "_ACTION_VOID_UI_IMPACT_FEEDBACK", 133);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "_ACTION_RETSTR_LOCALE_COUNTRY_CODE", 134);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "_ACTION_VOID_TORVILOR_CROSS_INTERSTITIAL", 135);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "_ACTION_RETSTR_TORVILOR_ANDROID_NATIVE_VERSION", global::WJUtils._ACTION_RETSTR_TORVILOR_ANDROID_NATIVE_VERSION);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "_ACTION_VOID_CHECK_IAP_PURCHASE_FINISH", 137);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "_ACTION_VOID_SHOW_FEEDLIST", 139);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "_ACTION_VOID_HIDE_FEEDLIST", 140);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "_ACTION_VOID_CALLBACK_FEEDLIST_SHOW", 141);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "_ACTION_VOID_CALLBACK_FEEDLIST_HIDE", 142);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "_ACTION_VOID_CALLBACK_MOREGAME_DATA_READY", 144);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "_ACTION_VOID_MOREGAME_BUTTON_SHOW", 145);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "_ACTION_VOID_MOREGAME_BUTTON_CLICK", global::WJUtils._ACTION_VOID_MOREGAME_BUTTON_CLICK);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "_ACTION_RETSTR_GET_ALL_PREFS_KEY", 147);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "_ACTION_GET_PRAISE_REWARD_PARAMS", 148);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "_ACTION_RETSTR_GP_OWNED_ENTITLEMENT", 149);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "_ACTION_VOID_COPY_TXT", 150);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "_ACTION_RETSTR_REVIEW_STATUS", 151);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "_ACTION_VOID_CALLBACK_BANNER_START", global::WJUtils._ACTION_VOID_CALLBACK_BANNER_START);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "_ACTION_VOID_CALLBACK_BANNER_STOP", global::WJUtils._ACTION_VOID_CALLBACK_BANNER_STOP);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "ACTION_VOID_CALLBACK_SHARE_RESULT", 999);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "_ACTION_VOID_START_BANNER", 7010);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "_ACTION_VOID_SHOW_FLOATER_ADS", 7021);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "_ACTION_VOID_HIDE_FLOATER_ADS", 7022);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "_ACTION_VOID_SET_MAX_USERID", 7031);
			// The ACTION_RESULT_ entries are strings, not numbers, so Lua code must compare
			// results with these keys. Under Lua's == a number never equals a string, so for
			// example 0 == "O" is false.
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "ACTION_RESULT_YES", global::WJUtils.ACTION_RESULT_YES);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "ACTION_RESULT_NO", "N");
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "ACTION_RESULT_OK", "O");
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "ACTION_RESULT_IAP_RESTORE_SUCCESS", "R");
			// These two permission actions use 6000 and 6001, apart from the other ranges above.
			// The matching callback value is read from WJUtils and not written here.
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "_ACTION_RETSTR_HAS_PERMISSION", 6000);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "_ACTION_VOID_REQUEST_PERMISSION", 6001);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "_ACTION_VOID_CALLBACK_REQUEST_PERMISSION", global::WJUtils._ACTION_VOID_CALLBACK_REQUEST_PERMISSION);
			// The ADSIZE_ values are C# char literals, and how they appear in Lua depends on how
			// the translator pushes a char. Lua code should compare against these keys rather than
			// retype the value.
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "ADSIZE_BANNER", '1');
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "ADSIZE_IAB_MRECT", '2');
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "ADSIZE_IAB_BANNER", '3');
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "ADSIZE_IAB_LEADERBOARD", '4');
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "ADSIZE_BANNER_AUTO", '5');
			// The X and Y position entries share the values -1 and -2, so the axis is known only
			// from the key. From the value alone, -1 could mean LEFT or TOP.
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "ADPOS_X_LEFT", -1);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "ADPOS_X_CENTER", -2);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "ADPOS_Y_TOP", -1);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "ADPOS_Y_BOTTOM", -2);
			// In Lua, 0 counts as true in a condition, so a test such as if w then does not single
			// out ADWH_AUTO. A comparison with == is needed.
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "ADWH_AUTO", 0);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "ADWH_FULLSCREEN", -1);
			// These two also use -1, the same value as ADPOS_X_LEFT and ADPOS_Y_TOP. Only the key
			// separates their meaning.
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "MOREGAME_BUTTON_POS_X_RIGHT", -1);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "MOREGAME_BUTTON_POS_Y_BOTTOM", -1);
			// Like the ADSIZE_ entries, the MOREGAME_TEXT_ values are char literals, from '0' to
			// '2'. The same advice applies: compare against the keys.
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "MOREGAME_TEXT_HIDE", '0');
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "MOREGAME_TEXT_COLOR_WHITE", '1');
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "MOREGAME_TEXT_COLOR_BLACK", '2');
			// The orientation entries are the strings "0" to "6", so in Lua
			// DEVICE_ORIENTATION_UNKNOWN == 0 is false. A numeric orientation has to go through
			// tostring before it can match one of these.
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "DEVICE_ORIENTATION_UNKNOWN", "0");
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "DEVICE_ORIENTATION_FACEUP", "1");
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "DEVICE_ORIENTATION_FACEDOWN", "2");
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "DEVICE_ORIENTATION_LandscapeLeft", "3");
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "DEVICE_ORIENTATION_LandscapeRight", "4");
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "DEVICE_ORIENTATION_Portrait", "5");
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "DEVICE_ORIENTATION_PortraitUpsideDown", "6");
			
			
			
			
			
			
			// Closes the class table opened by BeginClassRegister. Every function, event and
			// constant has to be registered before this call, since the table is finished here.
			Utils.EndClassRegister(type, L, translator);
        }
    }
}
