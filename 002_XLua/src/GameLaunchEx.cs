/*
 * On wake, the launch screen picks between its Chinese and non-Chinese artwork, decides by
 * distribution channel whether to show a launch tip, and starts the analytics, event and upload
 * helpers. Each child is looked up by name and skipped if missing. Start then disables multitouch
 * and resets two PlayerPrefs flags.
 */
using UnityEngine;
using TORVILOR;
using Game.ColoringDraw.Data;

public class GameLaunchEx : MonoBehaviour {

	void Awake()
	{
        GameObject Lable = WJUtils.FindGameObjectByNameInAllChildren(this.gameObject, "Lable");
        GameObject Lable_zh = WJUtils.FindGameObjectByNameInAllChildren(this.gameObject, "Lable_zh");

        GameObject logo = WJUtils.FindGameObjectByNameInAllChildren(this.gameObject, "logo");
        GameObject logo_zh = WJUtils.FindGameObjectByNameInAllChildren(this.gameObject, "logo_zh");

        GameObject bg = WJUtils.FindGameObjectByNameInAllChildren(this.gameObject, "bg");
        GameObject bg_zh = WJUtils.FindGameObjectByNameInAllChildren(this.gameObject, "bg_zh");

        GameObject launchloading = WJUtils.FindGameObjectByNameInAllChildren(this.gameObject, "launchloading");
        GameObject launchloading_zh = WJUtils.FindGameObjectByNameInAllChildren(this.gameObject, "launchloading_zh");

        GameObject torvilor = WJUtils.FindGameObjectByNameInAllChildren(this.gameObject, "Libiigame");
        GameObject torvilor_zh = WJUtils.FindGameObjectByNameInAllChildren(this.gameObject, "Libiigame_zh");

        GameObject launchwait = WJUtils.FindGameObjectByNameInAllChildren(this.gameObject, "launchwait");
        GameObject launchwait_zh = WJUtils.FindGameObjectByNameInAllChildren(this.gameObject, "launchwait_zh");

        // logo_word has no Chinese twin, so in Chinese builds it is hidden and nothing replaces
        // it.
        GameObject logo_word = WJUtils.FindGameObjectByNameInAllChildren(this.gameObject, "logo_word");

        // based_on_zh is true only when the channel's language is Chinese; each plain object gets
        // its negation and each "_zh" twin gets the value itself, so exactly one of any found pair
        // ends up active.
        bool based_on_zh = SystemLanguage.Chinese == WJChannelUtils.GetLanguageByChannel();
        if (null != Lable) 
        {
            Lable.SetActive(!based_on_zh);
                }

        if(null !=Lable_zh)
            Lable_zh.SetActive(based_on_zh);

        if (null != logo) 
        {
            logo.SetActive(!based_on_zh);
        }

        if(null != logo_zh)
        {
            logo_zh.SetActive(based_on_zh);
        }


        if (null != bg)
        {
            bg.SetActive(!based_on_zh);
        }

        if(null != bg_zh)
        {
            bg_zh.SetActive(based_on_zh);
        }

        if (null != launchloading)
        {
            launchloading.SetActive(!based_on_zh);
        }

        if(null != launchloading_zh)
        {
            launchloading_zh.SetActive(based_on_zh);
        }

        if (null != torvilor)
        {
            torvilor.SetActive(!based_on_zh);
        }

        if(null != torvilor_zh)
        {
            torvilor_zh.SetActive(based_on_zh);
        }

        if (null != launchwait)
        {
            launchwait.SetActive(!based_on_zh);
        }

        if(null != launchwait_zh)
        {
            launchwait_zh.SetActive(based_on_zh);
        }

        if (null != logo_word)
        {
            logo_word.SetActive(!based_on_zh);
        }


        GameObject launchtip = WJUtils.FindGameObjectByNameInAllChildren(this.gameObject, "launchtip");
        // The channel name is compared by exact, case-sensitive equality; APP_STORE shows the tip
        // only with Chinese, so APP_STORE with any other language hides it like an unlisted
        // channel.
        if(WJUtils.GetChannelName() == "AUDIT" || 
            WJUtils.GetChannelName() == "MEIZU" || 
            WJUtils.GetChannelName() == "HIAPP" ||
            WJUtils.GetChannelName() == "M4399" ||
            WJUtils.GetChannelName() == "XIAOMI" ||
            WJUtils.GetChannelName() == "ALI" ||
            WJUtils.GetChannelName() == "WANDOUJIA" ||
            WJUtils.GetChannelName() == "OPPO" ||
            WJUtils.GetChannelName() == "VIVO" ||
            WJUtils.GetChannelName() == "TOUTIAO" ||
            (WJUtils.GetChannelName() == "APP_STORE" && based_on_zh))
        {
            if(launchtip != null)
                launchtip.SetActive(true);
        }
        else
        {
            if(launchtip != null)
                launchtip.SetActive(false);
        }
		
		// Init runs before the start event is triggered and before the moreGames handler below can
		// ever call Track.
		MagicTavernHelper.Init("YOUR_APP_ID", "YOUR_APP_KEY");
		MagicTavernHelper.TriggerAppStartEvent();
		
		if(WJUtils.GetChannelName() != "APP_STORE")
		{
			// The handler is added with +=, so it runs alongside any handlers already subscribed;
			// APP_STORE builds never track moreGames.
			WJUtils.OnMoreGameButtonClickedCallback += delegate(){
				print("Show MoreGame: Send MT Event!");
				MagicTavernHelper.Track("moreGames", new object[0]);
			};
		}
		
		// 初始化AppsFlyer上报工具
        AppsFlyerEventHelper.Init("YOUR_APPSFLYER_APP_ID", "YOUR_BUNDLE_ID");
		UploadDataHelper.Init();
        // 华为环境下需要额外设置一个version, 这与google Play渠道区分开
        if(WJUtils.GetChannelName() != "APP_STORE") {
            // Channels other than APP_STORE pass 2; APP_STORE leaves the value untouched here.
            WJUtils.SetTorvilorNativeAndroidVersion(2);
        }
	}
	
	// Use this for initialization
	void Start () {
        Input.multiTouchEnabled = false;
        // Start runs after Awake, so on every launch the preview flag is set to 1 and the
        // doodling-scene flag back to 0.
        PlayerPrefs.SetInt("ShowPreview", 1);				//画画预览
		PlayerPrefs.SetInt("EnterDoodlingSence", 0);
    }
}
