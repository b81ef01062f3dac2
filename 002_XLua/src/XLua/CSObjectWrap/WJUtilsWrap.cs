using System;
using UnityEngine;
using XLua;
using RealStatePtr = System.IntPtr;

namespace XLua.CSObjectWrap
{
    public partial class WJUtilsWrap
    {
        /// <summary>
        /// Registers WJUtils with a Lua state. Everything it exposes is static, so all of it goes
        /// on the class table, and Lua never gets an instance-level member. Functions, events and
        /// constants share one name space in that table, so two entries with the same name would
        /// clash.
        /// </summary>
        public static void __Register(RealStatePtr L)
        {
			// Looks up the translator tied to this Lua state. Objects passed in or out below must
			// use this one, not a translator from another state.
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			System.Type type = typeof(global::WJUtils);
			// The zero counts and the -1 give this type an empty instance metatable. A WJUtils
			// object that reaches Lua can be passed around, but Lua cannot call members on it.
			Utils.BeginObjectRegister(type, L, translator, 0, 0, 0, 0, -1);
			// The object part must still be closed with null handlers, even though it is empty,
			// before the class part is opened.
			Utils.EndObjectRegister(type, L, translator, null, null,
			    null, null, null);

			// The three numbers are table size hints. The first covers class-table entries, and
			// the next two cover the getters and setters registered further down. They are 14 and
			// 13 because SharedInstance has a getter but no setter. Adding or removing a field
			// means changing these to keep them matched.
			Utils.BeginClassRegister(type, L, __CreateInstance, 306, 14, 13);
			// Each name below is the key Lua uses, for example WJUtils.Start(). Renaming a string
			// breaks every Lua script that calls it, even if the C# wrapper keeps its name.
			Utils.RegisterFunc(L, Utils.CLS_IDX, "Start", _m_Start_xlua_st_);
			    
			Utils.RegisterFunc(L, Utils.CLS_IDX, "SetTorvilorNativeAndroidVersion", _m_SetTorvilorNativeAndroidVersion_xlua_st_);
			    
			Utils.RegisterFunc(L, Utils.CLS_IDX, "IsUseNewAndroidAdRule", _m_IsUseNewAndroidAdRule_xlua_st_);
			    
			Utils.RegisterFunc(L, Utils.CLS_IDX, "CheckIapPurchaseFinish", _m_CheckIapPurchaseFinish_xlua_st_);
			    
			Utils.RegisterFunc(L, Utils.CLS_IDX, "IsFirstRunAfterInstall", _m_IsFirstRunAfterInstall_xlua_st_);
			    
			Utils.RegisterFunc(L, Utils.CLS_IDX, "GetSystemYMDHMS", _m_GetSystemYMDHMS_xlua_st_);
			    
			Utils.RegisterFunc(L, Utils.CLS_IDX, "GetSystemYMD", _m_GetSystemYMD_xlua_st_);
			    
			Utils.RegisterFunc(L, Utils.CLS_IDX, "RandomInt", _m_RandomInt_xlua_st_);
			    
			Utils.RegisterFunc(L, Utils.CLS_IDX, "CanClick", _m_CanClick_xlua_st_);
			    
			Utils.RegisterFunc(L, Utils.CLS_IDX, "OpenURL", _m_OpenURL_xlua_st_);
			    
			Utils.RegisterFunc(L, Utils.CLS_IDX, "SendEMail", _m_SendEMail_xlua_st_);
			    
			Utils.RegisterFunc(L, Utils.CLS_IDX, "FacebookUploadPhoto", _m_FacebookUploadPhoto_xlua_st_);
			    
			Utils.RegisterFunc(L, Utils.CLS_IDX, "SharePhoto", _m_SharePhoto_xlua_st_);
			    
			Utils.RegisterFunc(L, Utils.CLS_IDX, "RichSharePhoto", _m_RichSharePhoto_xlua_st_);
			    
			Utils.RegisterFunc(L, Utils.CLS_IDX, "ParsePositionString", _m_ParsePositionString_xlua_st_);
			    
			Utils.RegisterFunc(L, Utils.CLS_IDX, "ParseVector3String", _m_ParseVector3String_xlua_st_);
			    
			Utils.RegisterFunc(L, Utils.CLS_IDX, "ParseVector2String", _m_ParseVector2String_xlua_st_);
			    
			Utils.RegisterFunc(L, Utils.CLS_IDX, "GetThisAppVerName", _m_GetThisAppVerName_xlua_st_);
			    
			Utils.RegisterFunc(L, Utils.CLS_IDX, "Dp2Pixel", _m_Dp2Pixel_xlua_st_);
			    
			Utils.RegisterFunc(L, Utils.CLS_IDX, "Pixel2Dp", _m_Pixel2Dp_xlua_st_);
			    
			Utils.RegisterFunc(L, Utils.CLS_IDX, "QueryPositionInScreen", _m_QueryPositionInScreen_xlua_st_);
			    
			Utils.RegisterFunc(L, Utils.CLS_IDX, "QueryDistanceInScreen", _m_QueryDistanceInScreen_xlua_st_);
			    
			Utils.RegisterFunc(L, Utils.CLS_IDX, "ScreenPointRaycastClosestPoint", _m_ScreenPointRaycastClosestPoint_xlua_st_);
			    
			Utils.RegisterFunc(L, Utils.CLS_IDX, "IsScreenPointHitGameObject", _m_IsScreenPointHitGameObject_xlua_st_);
			    
			Utils.RegisterFunc(L, Utils.CLS_IDX, "IsWorldPointHitGameObject", _m_IsWorldPointHitGameObject_xlua_st_);
			    
			Utils.RegisterFunc(L, Utils.CLS_IDX, "FindGameObjectByName", _m_FindGameObjectByName_xlua_st_);
			    
			Utils.RegisterFunc(L, Utils.CLS_IDX, "FindGameObjectByNameInAllChildren", _m_FindGameObjectByNameInAllChildren_xlua_st_);
			    
			Utils.RegisterFunc(L, Utils.CLS_IDX, "InstantiatePrefab", _m_InstantiatePrefab_xlua_st_);
			    
			Utils.RegisterFunc(L, Utils.CLS_IDX, "AddChild", _m_AddChild_xlua_st_);
			    
			Utils.RegisterFunc(L, Utils.CLS_IDX, "CreateAnsi", _m_CreateAnsi_xlua_st_);
			    
			Utils.RegisterFunc(L, Utils.CLS_IDX, "ReleaseAnsi", _m_ReleaseAnsi_xlua_st_);
			    
			Utils.RegisterFunc(L, Utils.CLS_IDX, "AnsiToStr", _m_AnsiToStr_xlua_st_);
			    
			Utils.RegisterFunc(L, Utils.CLS_IDX, "CallAction_Void", _m_CallAction_Void_xlua_st_);
			    
			Utils.RegisterFunc(L, Utils.CLS_IDX, "CallAction_Void_Callback", _m_CallAction_Void_Callback_xlua_st_);
			    
			Utils.RegisterFunc(L, Utils.CLS_IDX, "CallAction_Retstr", _m_CallAction_Retstr_xlua_st_);
			    
			Utils.RegisterFunc(L, Utils.CLS_IDX, "InvokeMoreGameEvent", _m_InvokeMoreGameEvent_xlua_st_);
			    
			Utils.RegisterFunc(L, Utils.CLS_IDX, "Native_Callback", _m_Native_Callback_xlua_st_);
			    
			Utils.RegisterFunc(L, Utils.CLS_IDX, "Broadcast", _m_Broadcast_xlua_st_);
			    
			Utils.RegisterFunc(L, Utils.CLS_IDX, "CheckSubscriptionActive", _m_CheckSubscriptionActive_xlua_st_);
			    
			Utils.RegisterFunc(L, Utils.CLS_IDX, "InAppPurchase", _m_InAppPurchase_xlua_st_);
			    
			Utils.RegisterFunc(L, Utils.CLS_IDX, "InAppRestore", _m_InAppRestore_xlua_st_);
			    
			Utils.RegisterFunc(L, Utils.CLS_IDX, "SetInAppPurchased", _m_SetInAppPurchased_xlua_st_);
			    
			Utils.RegisterFunc(L, Utils.CLS_IDX, "IsInAppPurchased", _m_IsInAppPurchased_xlua_st_);
			    
			Utils.RegisterFunc(L, Utils.CLS_IDX, "SetIapDisabled", _m_SetIapDisabled_xlua_st_);
			    
			Utils.RegisterFunc(L, Utils.CLS_IDX, "IsIapDisabled", _m_IsIapDisabled_xlua_st_);
			    
			Utils.RegisterFunc(L, Utils.CLS_IDX, "GetProductPriceByIapId", _m_GetProductPriceByIapId_xlua_st_);
			    
			Utils.RegisterFunc(L, Utils.CLS_IDX, "GetProductInfoList", _m_GetProductInfoList_xlua_st_);
			    
			Utils.RegisterFunc(L, Utils.CLS_IDX, "ShowMessageBox", _m_ShowMessageBox_xlua_st_);
			    
			Utils.RegisterFunc(L, Utils.CLS_IDX, "ShowMessageBoxYesNo", _m_ShowMessageBoxYesNo_xlua_st_);
			    
			Utils.RegisterFunc(L, Utils.CLS_IDX, "CreateFileList", _m_CreateFileList_xlua_st_);
			    
			Utils.RegisterFunc(L, Utils.CLS_IDX, "CreateFileName", _m_CreateFileName_xlua_st_);
			    
			Utils.RegisterFunc(L, Utils.CLS_IDX, "GetWritableFolderPath", _m_GetWritableFolderPath_xlua_st_);
			    
			Utils.RegisterFunc(L, Utils.CLS_IDX, "GetTemporaryFolderPath", _m_GetTemporaryFolderPath_xlua_st_);
			    
			Utils.RegisterFunc(L, Utils.CLS_IDX, "GetCachesFolderPath", _m_GetCachesFolderPath_xlua_st_);
			    
			Utils.RegisterFunc(L, Utils.CLS_IDX, "ReadFileAllText", _m_ReadFileAllText_xlua_st_);
			    
			Utils.RegisterFunc(L, Utils.CLS_IDX, "ReadStreamingAssetsFileAllText", _m_ReadStreamingAssetsFileAllText_xlua_st_);
			    
			Utils.RegisterFunc(L, Utils.CLS_IDX, "ReadStreamingAssetsPlist", _m_ReadStreamingAssetsPlist_xlua_st_);
			    
			Utils.RegisterFunc(L, Utils.CLS_IDX, "ReadStreamingAssetsPlistArray", _m_ReadStreamingAssetsPlistArray_xlua_st_);
			    
			Utils.RegisterFunc(L, Utils.CLS_IDX, "AppendWatermarkTemplate", _m_AppendWatermarkTemplate_xlua_st_);
			    
			Utils.RegisterFunc(L, Utils.CLS_IDX, "CaptureScreen", _m_CaptureScreen_xlua_st_);
			    
			Utils.RegisterFunc(L, Utils.CLS_IDX, "CaptureScreenFromFile", _m_CaptureScreenFromFile_xlua_st_);
			    
			Utils.RegisterFunc(L, Utils.CLS_IDX, "ClipCaptureScreenTexture", _m_ClipCaptureScreenTexture_xlua_st_);
			    
			Utils.RegisterFunc(L, Utils.CLS_IDX, "GetLastScreenshotTexture2D", _m_GetLastScreenshotTexture2D_xlua_st_);
			    
			Utils.RegisterFunc(L, Utils.CLS_IDX, "SaveLastScreenshot", _m_SaveLastScreenshot_xlua_st_);
			    
			Utils.RegisterFunc(L, Utils.CLS_IDX, "SaveTextureToTemporaryFolderPath", _m_SaveTextureToTemporaryFolderPath_xlua_st_);
			    
			Utils.RegisterFunc(L, Utils.CLS_IDX, "SaveGifToTemporaryFolderPath", _m_SaveGifToTemporaryFolderPath_xlua_st_);
			    
			Utils.RegisterFunc(L, Utils.CLS_IDX, "SaveTextureToDisk", _m_SaveTextureToDisk_xlua_st_);
			    
			Utils.RegisterFunc(L, Utils.CLS_IDX, "SaveGifToDisk", _m_SaveGifToDisk_xlua_st_);
			    
			Utils.RegisterFunc(L, Utils.CLS_IDX, "SaveTextureToSystemAlbum", _m_SaveTextureToSystemAlbum_xlua_st_);
			    
			Utils.RegisterFunc(L, Utils.CLS_IDX, "SaveGifToSystemAlbum", _m_SaveGifToSystemAlbum_xlua_st_);
			    
			Utils.RegisterFunc(L, Utils.CLS_IDX, "SaveLastScreenshotToSystemAlbum", _m_SaveLastScreenshotToSystemAlbum_xlua_st_);
			    
			Utils.RegisterFunc(L, Utils.CLS_IDX, "ReleaseLastScreenshot", _m_ReleaseLastScreenshot_xlua_st_);
			    
			Utils.RegisterFunc(L, Utils.CLS_IDX, "ShowAds", _m_ShowAds_xlua_st_);
			    
			Utils.RegisterFunc(L, Utils.CLS_IDX, "HideAds", _m_HideAds_xlua_st_);
			    
			Utils.RegisterFunc(L, Utils.CLS_IDX, "RemoveAds", _m_RemoveAds_xlua_st_);
			    
			Utils.RegisterFunc(L, Utils.CLS_IDX, "IsAdsVisible", _m_IsAdsVisible_xlua_st_);
			    
			Utils.RegisterFunc(L, Utils.CLS_IDX, "IsAdsReallyVisible", _m_IsAdsReallyVisible_xlua_st_);
			    
			Utils.RegisterFunc(L, Utils.CLS_IDX, "IsAdsRemoved", _m_IsAdsRemoved_xlua_st_);
			    
			Utils.RegisterFunc(L, Utils.CLS_IDX, "SetAdsRemoved", _m_SetAdsRemoved_xlua_st_);
			    
			Utils.RegisterFunc(L, Utils.CLS_IDX, "GetAdsRealSize", _m_GetAdsRealSize_xlua_st_);
			    
			Utils.RegisterFunc(L, Utils.CLS_IDX, "PrepareAdsFullScreen", _m_PrepareAdsFullScreen_xlua_st_);
			    
			Utils.RegisterFunc(L, Utils.CLS_IDX, "ShowAdsFullScreen", _m_ShowAdsFullScreen_xlua_st_);
			    
			Utils.RegisterFunc(L, Utils.CLS_IDX, "IsInterstitialReady", _m_IsInterstitialReady_xlua_st_);
			    
			Utils.RegisterFunc(L, Utils.CLS_IDX, "ShowChartboost", _m_ShowChartboost_xlua_st_);
			    
			Utils.RegisterFunc(L, Utils.CLS_IDX, "ShowChartboostOnPlayButton", _m_ShowChartboostOnPlayButton_xlua_st_);
			    
			Utils.RegisterFunc(L, Utils.CLS_IDX, "ChartboostParentControlPass", _m_ChartboostParentControlPass_xlua_st_);
			    
			Utils.RegisterFunc(L, Utils.CLS_IDX, "ShowFeedList", _m_ShowFeedList_xlua_st_);
			    
			Utils.RegisterFunc(L, Utils.CLS_IDX, "HideFeedList", _m_HideFeedList_xlua_st_);
			    
			Utils.RegisterFunc(L, Utils.CLS_IDX, "ShowMoreGame", _m_ShowMoreGame_xlua_st_);
			    
			Utils.RegisterFunc(L, Utils.CLS_IDX, "HideMoreGame", _m_HideMoreGame_xlua_st_);
			    
			Utils.RegisterFunc(L, Utils.CLS_IDX, "InitPromote", _m_InitPromote_xlua_st_);
			    
			Utils.RegisterFunc(L, Utils.CLS_IDX, "ShowPromoteInter", _m_ShowPromoteInter_xlua_st_);
			    
			Utils.RegisterFunc(L, Utils.CLS_IDX, "ShowMoreGameButton", _m_ShowMoreGameButton_xlua_st_);
			    
			Utils.RegisterFunc(L, Utils.CLS_IDX, "HideMoreGameButton", _m_HideMoreGameButton_xlua_st_);
			    
			Utils.RegisterFunc(L, Utils.CLS_IDX, "UpdateMoreGameData", _m_UpdateMoreGameData_xlua_st_);
			    
			Utils.RegisterFunc(L, Utils.CLS_IDX, "ShowMoreGameDialog", _m_ShowMoreGameDialog_xlua_st_);
			    
			Utils.RegisterFunc(L, Utils.CLS_IDX, "IsMoreGameEnabled", _m_IsMoreGameEnabled_xlua_st_);
			    
			Utils.RegisterFunc(L, Utils.CLS_IDX, "RequestMoreGameData", _m_RequestMoreGameData_xlua_st_);
			    
			Utils.RegisterFunc(L, Utils.CLS_IDX, "SetMoreGameDialogClickCallbackEnabled", _m_SetMoreGameDialogClickCallbackEnabled_xlua_st_);
			    
			Utils.RegisterFunc(L, Utils.CLS_IDX, "MoreGameDialogClickContinue", _m_MoreGameDialogClickContinue_xlua_st_);
			    
			Utils.RegisterFunc(L, Utils.CLS_IDX, "ReportMoreGameShow", _m_ReportMoreGameShow_xlua_st_);
			    
			Utils.RegisterFunc(L, Utils.CLS_IDX, "ReportMoreGameClick", _m_ReportMoreGameClick_xlua_st_);
			    
			Utils.RegisterFunc(L, Utils.CLS_IDX, "CheckRatingOnStartup", _m_CheckRatingOnStartup_xlua_st_);
			    
			Utils.RegisterFunc(L, Utils.CLS_IDX, "PromptForRating", _m_PromptForRating_xlua_st_);
			    
			Utils.RegisterFunc(L, Utils.CLS_IDX, "FirstTimeRating", _m_FirstTimeRating_xlua_st_);
			    
			Utils.RegisterFunc(L, Utils.CLS_IDX, "SetRateClickCallbackEnabled", _m_SetRateClickCallbackEnabled_xlua_st_);
			    
			Utils.RegisterFunc(L, Utils.CLS_IDX, "RateDoRating", _m_RateDoRating_xlua_st_);
			    
			Utils.RegisterFunc(L, Utils.CLS_IDX, "ShowARCamera", _m_ShowARCamera_xlua_st_);
			    
			Utils.RegisterFunc(L, Utils.CLS_IDX, "GetDeviceType", _m_GetDeviceType_xlua_st_);
			    
			Utils.RegisterFunc(L, Utils.CLS_IDX, "IsIPhone", _m_IsIPhone_xlua_st_);
			    
			Utils.RegisterFunc(L, Utils.CLS_IDX, "IsIPad", _m_IsIPad_xlua_st_);
			    
			Utils.RegisterFunc(L, Utils.CLS_IDX, "IsIPhone5", _m_IsIPhone5_xlua_st_);
			    
			Utils.RegisterFunc(L, Utils.CLS_IDX, "IsIosLowPerformanceDevice", _m_IsIosLowPerformanceDevice_xlua_st_);
			    
			Utils.RegisterFunc(L, Utils.CLS_IDX, "IsIosLowPerformanceDeviceIPad2", _m_IsIosLowPerformanceDeviceIPad2_xlua_st_);
			    
			Utils.RegisterFunc(L, Utils.CLS_IDX, "IsIosLowPerformanceDeviceIPad2Mini1", _m_IsIosLowPerformanceDeviceIPad2Mini1_xlua_st_);
			    
			// This one key starts with a lowercase letter, and Lua keys are case-sensitive, so
			// scripts must call getIOSDisplayScaleTimes exactly as written here.
			Utils.RegisterFunc(L, Utils.CLS_IDX, "getIOSDisplayScaleTimes", _m_getIOSDisplayScaleTimes_xlua_st_);
			    
			Utils.RegisterFunc(L, Utils.CLS_IDX, "IsIosRetina", _m_IsIosRetina_xlua_st_);
			    
			Utils.RegisterFunc(L, Utils.CLS_IDX, "GetDeviceOSVersion", _m_GetDeviceOSVersion_xlua_st_);
			    
			Utils.RegisterFunc(L, Utils.CLS_IDX, "GetPlatformStoreName", _m_GetPlatformStoreName_xlua_st_);
			    
			Utils.RegisterFunc(L, Utils.CLS_IDX, "GetChannelName", _m_GetChannelName_xlua_st_);
			    
			Utils.RegisterFunc(L, Utils.CLS_IDX, "GetCompassBIStyleDeviceType", _m_GetCompassBIStyleDeviceType_xlua_st_);
			    
			Utils.RegisterFunc(L, Utils.CLS_IDX, "GetDeviceOSFullname", _m_GetDeviceOSFullname_xlua_st_);
			    
			Utils.RegisterFunc(L, Utils.CLS_IDX, "GetDeviceUID", _m_GetDeviceUID_xlua_st_);
			    
			Utils.RegisterFunc(L, Utils.CLS_IDX, "HasIDFA", _m_HasIDFA_xlua_st_);
			    
			Utils.RegisterFunc(L, Utils.CLS_IDX, "RegisterNotification", _m_RegisterNotification_xlua_st_);
			    
			Utils.RegisterFunc(L, Utils.CLS_IDX, "ClearAllLocalNotifications", _m_ClearAllLocalNotifications_xlua_st_);
			    
			Utils.RegisterFunc(L, Utils.CLS_IDX, "AddCommonLocalNotifications", _m_AddCommonLocalNotifications_xlua_st_);
			    
			Utils.RegisterFunc(L, Utils.CLS_IDX, "AddLocalNotification", _m_AddLocalNotification_xlua_st_);
			    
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
			    
			Utils.RegisterFunc(L, Utils.CLS_IDX, "Sqrt", _m_Sqrt_xlua_st_);
			    
			Utils.RegisterFunc(L, Utils.CLS_IDX, "Hue2RGB", _m_Hue2RGB_xlua_st_);
			    
			Utils.RegisterFunc(L, Utils.CLS_IDX, "RGB2Hue", _m_RGB2Hue_xlua_st_);
			    
			Utils.RegisterFunc(L, Utils.CLS_IDX, "CalcLayer", _m_CalcLayer_xlua_st_);
			    
			Utils.RegisterFunc(L, Utils.CLS_IDX, "SetAllRenderersLayer", _m_SetAllRenderersLayer_xlua_st_);
			    
			Utils.RegisterFunc(L, Utils.CLS_IDX, "SetShader", _m_SetShader_xlua_st_);
			    
			Utils.RegisterFunc(L, Utils.CLS_IDX, "CombineMeshCollidersToTarget", _m_CombineMeshCollidersToTarget_xlua_st_);
			    
			Utils.RegisterFunc(L, Utils.CLS_IDX, "ShowAwardDialog", _m_ShowAwardDialog_xlua_st_);
			    
			Utils.RegisterFunc(L, Utils.CLS_IDX, "ShowForParentDialog", _m_ShowForParentDialog_xlua_st_);
			    
			Utils.RegisterFunc(L, Utils.CLS_IDX, "IsNetworkAvailable", _m_IsNetworkAvailable_xlua_st_);
			    
			Utils.RegisterFunc(L, Utils.CLS_IDX, "IsWifiNetworkAvailable", _m_IsWifiNetworkAvailable_xlua_st_);
			    
			Utils.RegisterFunc(L, Utils.CLS_IDX, "UmengEvent", _m_UmengEvent_xlua_st_);
			    
			Utils.RegisterFunc(L, Utils.CLS_IDX, "LateUpdate", _m_LateUpdate_xlua_st_);
			    
			Utils.RegisterFunc(L, Utils.CLS_IDX, "Md5", _m_Md5_xlua_st_);
			    
			Utils.RegisterFunc(L, Utils.CLS_IDX, "OpenHuaWeiGiftCode", _m_OpenHuaWeiGiftCode_xlua_st_);
			    
			Utils.RegisterFunc(L, Utils.CLS_IDX, "ShowHuaweiSignInButton", _m_ShowHuaweiSignInButton_xlua_st_);
			    
			Utils.RegisterFunc(L, Utils.CLS_IDX, "HideHuaweiSignInButton", _m_HideHuaweiSignInButton_xlua_st_);
			    
			Utils.RegisterFunc(L, Utils.CLS_IDX, "GetOnOfferwallCallbackInvokeListCount", _m_GetOnOfferwallCallbackInvokeListCount_xlua_st_);
			    
			Utils.RegisterFunc(L, Utils.CLS_IDX, "IsOfferwallReady", _m_IsOfferwallReady_xlua_st_);
			    
			Utils.RegisterFunc(L, Utils.CLS_IDX, "ShowOfferwall", _m_ShowOfferwall_xlua_st_);
			    
			Utils.RegisterFunc(L, Utils.CLS_IDX, "CheckOfferwallRewardOnStartup", _m_CheckOfferwallRewardOnStartup_xlua_st_);
			    
			// The lowercase first letter is part of the key. Scripts must call setGDPRAdsConsent,
			// while the matching getter is GetGDPRAdsConsent.
			Utils.RegisterFunc(L, Utils.CLS_IDX, "setGDPRAdsConsent", _m_setGDPRAdsConsent_xlua_st_);
			    
			Utils.RegisterFunc(L, Utils.CLS_IDX, "GetGDPRAdsConsent", _m_GetGDPRAdsConsent_xlua_st_);
			    
			Utils.RegisterFunc(L, Utils.CLS_IDX, "PlayUIImpactFeedback", _m_PlayUIImpactFeedback_xlua_st_);
			    
			Utils.RegisterFunc(L, Utils.CLS_IDX, "CheckPermission", _m_CheckPermission_xlua_st_);
			    
			Utils.RegisterFunc(L, Utils.CLS_IDX, "RequestCameraPermission", _m_RequestCameraPermission_xlua_st_);
			    
			Utils.RegisterFunc(L, Utils.CLS_IDX, "GetLocaleCountryCode", _m_GetLocaleCountryCode_xlua_st_);
			    
			Utils.RegisterFunc(L, Utils.CLS_IDX, "setMaxUserID", _m_setMaxUserID_xlua_st_);
			    
			Utils.RegisterFunc(L, Utils.CLS_IDX, "GetAppBundleID", _m_GetAppBundleID_xlua_st_);
			    
			Utils.RegisterFunc(L, Utils.CLS_IDX, "IsAuditPackage", _m_IsAuditPackage_xlua_st_);
			    
			Utils.RegisterFunc(L, Utils.CLS_IDX, "IsInReviewStatus", _m_IsInReviewStatus_xlua_st_);
			    
            
			// Events are registered as plain functions on the class table. Under the xLua
			// convention, Lua subscribes with WJUtils.OnX("+", handler) and unsubscribes with "-".
			// A handler that is never removed stays subscribed for as long as the static event
			// lives.
			Utils.RegisterFunc(L, Utils.CLS_IDX, "OnInAppPurchaseRetrySuccess", _e_OnInAppPurchaseRetrySuccess);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "OnChartboostParentControlCallback", _e_OnChartboostParentControlCallback);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "OnInterstitialStart", _e_OnInterstitialStart);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "OnInterstitialStop", _e_OnInterstitialStop);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "OnInterstitialFail", _e_OnInterstitialFail);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "OnAdsClick", _e_OnAdsClick);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "OnFeedListShow", _e_OnFeedListShow);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "OnFeedListHide", _e_OnFeedListHide);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "OnBannerShow", _e_OnBannerShow);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "OnBannerHide", _e_OnBannerHide);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "OnMoreGameShow", _e_OnMoreGameShow);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "OnMoreGameHide", _e_OnMoreGameHide);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "OnMoreGameButtonClickedCallback", _e_OnMoreGameButtonClickedCallback);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "OnMoreGameDialogClickedCallback", _e_OnMoreGameDialogClickedCallback);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "OnRateClickedCallback", _e_OnRateClickedCallback);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "OnGetFreeRewardVideoCallback", _e_OnGetFreeRewardVideoCallback);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "OnGetFreeRewardVideoClose", _e_OnGetFreeRewardVideoClose);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "OnGetFreeRewardVideoStart", _e_OnGetFreeRewardVideoStart);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "OnOfferwallCallback", _e_OnOfferwallCallback);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "OnShowGDPRDialog", _e_OnShowGDPRDialog);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "OnShareResultCallback", _e_OnShareResultCallback);
            // Adding an event here also needs a matching _e_ wrapper, and the size hint must grow
            // with it.
            Utils.RegisterFunc(L, Utils.CLS_IDX, "OnRequestCameraPermissionCallback", _e_OnRequestCameraPermissionCallback);
            
			
			// These constants are written into the table once, at registration. Lua reads copies
			// of them, so changing the C# constants later has no effect until this code is
			// regenerated. They are action codes, and Lua passes them to CallAction_Void,
			// CallAction_Void_Callback or CallAction_Retstr.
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
			// A leading underscore is part of the key. Lua must spell the name with it, for
			// example WJUtils._ACTION_VOID_CALLBACK_INAPP_PURCHASE.
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "_ACTION_VOID_CALLBACK_INAPP_PURCHASE", 11);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "ACTION_VOID_GAME_INIT_COMPLETE", 14);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "ACTION_VOID_CONFIRM_QUIT", 16);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "ACTION_VOID_RESCAN_MEDIA_FILE", 17);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "ACTION_RETSTR_GET_THISAPP_VERSION_NAME", 18);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "_ACTION_VOID_MOREGAME_SHOW_BUTTON", 19);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "_ACTION_VOID_MOREGAME_HIDE_BUTTON", 20);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "ACTION_RETSTR_GET_DEVICE_MODEL", 26);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "ACTION_VOID_CALLBACK_DIALOG_3BUTTONS", 27);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "ACTION_VOID_AWARD_SHOW_DIALOG", 29);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "ACTION_VOID_CHARTBOOST", 31);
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
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "_ACTION_VOID_CALLBACK_INTERSTITIAL_START", 119);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "_ACTION_VOID_CALLBACK_INTERSTITIAL_STOP", 120);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "_ACTION_VOID_CALLBACK_INTERSTITIAL_FAIL", 121);
			// Codes here are not in numeric order; 138 is registered before 133. Lookup is by
			// name, so order has no effect, but any new code must not reuse a number that is
			// already taken.
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "_ACTION_VOID_CALLBACK_SHOW_GDPR_DIALOG", 131);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "_ACTION_VOID_GDPR_AD_STATUS", 132);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "_ACTION_RETSTR_GDPR_CONSENT", 138);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "_ACTION_VOID_UI_IMPACT_FEEDBACK", 133);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "_ACTION_RETSTR_LOCALE_COUNTRY_CODE", 134);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "_ACTION_VOID_TORVILOR_CROSS_INTERSTITIAL", 135);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "_ACTION_RETSTR_TORVILOR_ANDROID_NATIVE_VERSION", 136);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "_ACTION_VOID_CHECK_IAP_PURCHASE_FINISH", 137);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "_ACTION_VOID_SHOW_FEEDLIST", 139);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "_ACTION_VOID_HIDE_FEEDLIST", 140);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "_ACTION_VOID_CALLBACK_FEEDLIST_SHOW", 141);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "_ACTION_VOID_CALLBACK_FEEDLIST_HIDE", 142);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "_ACTION_VOID_CALLBACK_MOREGAME_DATA_READY", 144);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "_ACTION_VOID_MOREGAME_BUTTON_SHOW", 145);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "_ACTION_VOID_MOREGAME_BUTTON_CLICK", 146);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "_ACTION_RETSTR_GET_ALL_PREFS_KEY", 147);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "_ACTION_GET_PRAISE_REWARD_PARAMS", 148);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "_ACTION_RETSTR_GP_OWNED_ENTITLEMENT", 149);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "_ACTION_VOID_COPY_TXT", 150);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "_ACTION_RETSTR_REVIEW_STATUS", 151);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "_ACTION_VOID_CALLBACK_BANNER_START", 153);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "_ACTION_VOID_CALLBACK_BANNER_STOP", 154);
			// 999 stands apart from the small consecutive codes. Scripts should compare against
			// this constant rather than the literal number.
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "ACTION_VOID_CALLBACK_SHARE_RESULT", 999);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "_ACTION_VOID_START_BANNER", 7010);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "_ACTION_VOID_SHOW_FLOATER_ADS", 7021);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "_ACTION_VOID_HIDE_FLOATER_ADS", 7022);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "_ACTION_VOID_SET_MAX_USERID", 7031);
			// The result codes are one-letter strings, not numbers. Lua must compare a callback
			// result with these string values, because comparing with a number will never match.
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "ACTION_RESULT_YES", "Y");
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "ACTION_RESULT_NO", "N");
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "ACTION_RESULT_OK", "O");
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "ACTION_RESULT_IAP_RESTORE_SUCCESS", "R");
			// The permission codes sit in their own range, 6000 to 6002, and the banner and
			// floater codes use the 7000s. A new code should stay in the range of its group.
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "_ACTION_RETSTR_HAS_PERMISSION", 6000);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "_ACTION_VOID_REQUEST_PERMISSION", 6001);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "_ACTION_VOID_CALLBACK_REQUEST_PERMISSION", 6002);
			// The ad sizes are C# chars, not strings. What Lua sees is whatever xLua produces when
			// it pushes a char. Scripts should pass these constants back unchanged rather than
			// build their own values.
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "ADSIZE_BANNER", '1');
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "ADSIZE_IAB_MRECT", '2');
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "ADSIZE_IAB_BANNER", '3');
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "ADSIZE_IAB_LEADERBOARD", '4');
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "ADSIZE_BANNER_AUTO", '5');
			// The X and Y position values reuse the same numbers, -1 and -2. They only make sense
			// when given as the matching x or y argument, so mixing up the axes cannot be
			// detected.
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "ADPOS_X_LEFT", -1);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "ADPOS_X_CENTER", -2);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "ADPOS_Y_TOP", -1);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "ADPOS_Y_BOTTOM", -2);
			// 0 means automatic size and -1 means full screen. A real width or height must
			// therefore be positive, so that it cannot be mistaken for one of these markers.
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "ADWH_AUTO", 0);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "ADWH_FULLSCREEN", -1);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "MOREGAME_BUTTON_POS_X_RIGHT", -1);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "MOREGAME_BUTTON_POS_Y_BOTTOM", -1);
			// Like ADSIZE, these are chars. '0' hides the text and is not a color.
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "MOREGAME_TEXT_HIDE", '0');
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "MOREGAME_TEXT_COLOR_WHITE", '1');
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "MOREGAME_TEXT_COLOR_BLACK", '2');
			// Orientation values are digit strings. A value returned by the
			// ACTION_RETSTR_GET_DEVICE_ORIENTATION action can be compared with these directly,
			// without converting it to a number.
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "DEVICE_ORIENTATION_UNKNOWN", "0");
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "DEVICE_ORIENTATION_FACEUP", "1");
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "DEVICE_ORIENTATION_FACEDOWN", "2");
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "DEVICE_ORIENTATION_LandscapeLeft", "3");
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "DEVICE_ORIENTATION_LandscapeRight", "4");
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "DEVICE_ORIENTATION_Portrait", "5");
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "DEVICE_ORIENTATION_PortraitUpsideDown", "6");
			
			
			// SharedInstance is read-only from Lua because no setter is registered for it.
			Utils.RegisterFunc(L, Utils.CLS_GETTER_IDX, "SharedInstance", _g_get_SharedInstance);
            
			
			
			
			
			// Each of these fields has both a getter and a setter with the same key. Lua reads or
			// writes the live static value through them, not a copy taken at registration.
			Utils.RegisterFunc(L, Utils.CLS_GETTER_IDX, "s_started", _g_get_s_started);
            Utils.RegisterFunc(L, Utils.CLS_GETTER_IDX, "s_removeAdsByPurchaseAnything", _g_get_s_removeAdsByPurchaseAnything);
            Utils.RegisterFunc(L, Utils.CLS_GETTER_IDX, "adClickSource", _g_get_adClickSource);
            Utils.RegisterFunc(L, Utils.CLS_GETTER_IDX, "interstitialSource", _g_get_interstitialSource);
            Utils.RegisterFunc(L, Utils.CLS_GETTER_IDX, "rewardedVideoSource", _g_get_rewardedVideoSource);
            // OnSubscription, OnIapFail and OnHuaWeiGiftCodeSuccessed are fields, not events.
            // Assigning to one from Lua replaces the whole value, unlike the "+"/"-" subscription
            // used by the entries above.
            Utils.RegisterFunc(L, Utils.CLS_GETTER_IDX, "OnSubscription", _g_get_OnSubscription);
            Utils.RegisterFunc(L, Utils.CLS_GETTER_IDX, "OnIapFail", _g_get_OnIapFail);
            Utils.RegisterFunc(L, Utils.CLS_GETTER_IDX, "sProductInfoListCache", _g_get_sProductInfoListCache);
            // These static fields hold the last captured screenshot. Writing them from Lua changes
            // what the screenshot helpers see next.
            Utils.RegisterFunc(L, Utils.CLS_GETTER_IDX, "s_lastCSRender", _g_get_s_lastCSRender);
            Utils.RegisterFunc(L, Utils.CLS_GETTER_IDX, "s_lastCSTexture", _g_get_s_lastCSTexture);
            Utils.RegisterFunc(L, Utils.CLS_GETTER_IDX, "s_lastCSFromFileName", _g_get_s_lastCSFromFileName);
            Utils.RegisterFunc(L, Utils.CLS_GETTER_IDX, "s_watermarkInfo", _g_get_s_watermarkInfo);
            Utils.RegisterFunc(L, Utils.CLS_GETTER_IDX, "OnHuaWeiGiftCodeSuccessed", _g_get_OnHuaWeiGiftCodeSuccessed);
            
			// The setter list must mirror the getter list, except for SharedInstance. A name
			// missing here turns that field read-only in Lua.
			Utils.RegisterFunc(L, Utils.CLS_SETTER_IDX, "s_started", _s_set_s_started);
            Utils.RegisterFunc(L, Utils.CLS_SETTER_IDX, "s_removeAdsByPurchaseAnything", _s_set_s_removeAdsByPurchaseAnything);
            Utils.RegisterFunc(L, Utils.CLS_SETTER_IDX, "adClickSource", _s_set_adClickSource);
            Utils.RegisterFunc(L, Utils.CLS_SETTER_IDX, "interstitialSource", _s_set_interstitialSource);
            Utils.RegisterFunc(L, Utils.CLS_SETTER_IDX, "rewardedVideoSource", _s_set_rewardedVideoSource);
            Utils.RegisterFunc(L, Utils.CLS_SETTER_IDX, "OnSubscription", _s_set_OnSubscription);
            Utils.RegisterFunc(L, Utils.CLS_SETTER_IDX, "OnIapFail", _s_set_OnIapFail);
            Utils.RegisterFunc(L, Utils.CLS_SETTER_IDX, "sProductInfoListCache", _s_set_sProductInfoListCache);
            Utils.RegisterFunc(L, Utils.CLS_SETTER_IDX, "s_lastCSRender", _s_set_s_lastCSRender);
            Utils.RegisterFunc(L, Utils.CLS_SETTER_IDX, "s_lastCSTexture", _s_set_s_lastCSTexture);
            Utils.RegisterFunc(L, Utils.CLS_SETTER_IDX, "s_lastCSFromFileName", _s_set_s_lastCSFromFileName);
            Utils.RegisterFunc(L, Utils.CLS_SETTER_IDX, "s_watermarkInfo", _s_set_s_watermarkInfo);
            Utils.RegisterFunc(L, Utils.CLS_SETTER_IDX, "OnHuaWeiGiftCodeSuccessed", _s_set_OnHuaWeiGiftCodeSuccessed);
            
			// Closes the class table. Lua can only see the entries registered before this call.
			Utils.EndClassRegister(type, L, translator);
        }
    }
}
