/*
 * Builds a settings panel's resource name from which optional buttons are present and from screen
 * orientation. It then instantiates that prefab under a canvas and passes every URL and callback
 * on to the panel's own `Show`.
 */
using System;
using UnityEngine;

public class GameSettingManager
{
    private const string PREFAB_FORMAT = "settingpanel_home{0}_store{1}_show{2}_rate{3}_follow{4}_{5}";
    
    public static GameSettingPanelScript Show(bool isStore,string privacyUrl,string userTermsUrl,string forparentsUrl,
        Action  onClickStore, Action onClickHome, Action<int> onRedeemUsed,
        bool isPurchased,
        Canvas renderCanvas = null,
        string appId = null,string rateUrl = null,string followUrl = null,string contactUrl = null)
    {
        // With no canvas given, the first Canvas object found is used.
        if (renderCanvas == null) renderCanvas = GameObject.FindObjectOfType<Canvas>();

        var showHome = onClickHome != null;
        var showStore = onClickStore != null;
        var showShare = !string.IsNullOrEmpty(appId);
        var showRate = !string.IsNullOrEmpty(rateUrl);
        var showFollow = !string.IsNullOrEmpty(followUrl);

        // For example, home and store callbacks with no appId, a rateUrl, no followUrl and a
        // 1920x1080 screen give "settingpanel_home1_store1_show0_rate1_follow0_l". A square screen
        // counts as "p".
        var prefabName = string.Format(PREFAB_FORMAT,
            showHome? 1 : 0,
            showStore? 1 : 0,
            showShare ? 1 : 0,
            showRate? 1 : 0,
            showFollow? 1 : 0,
            Screen.width > Screen.height? "l" : "p"
            );

        var prefab = Resources.Load<GameObject>(prefabName);
        var panel = GameObject.Instantiate(prefab).GetComponent<GameSettingPanelScript>();
        panel.transform.SetParent(renderCanvas.transform);
        // Scale and position are reset after parenting so the panel sits at the canvas centre at
        // unit scale.
        panel.transform.localScale = Vector3.one;
        panel.transform.localPosition = Vector3.zero;
        panel.Show(isStore,renderCanvas,appId,followUrl,contactUrl,rateUrl,forparentsUrl,userTermsUrl,privacyUrl,
            onClickStore,onClickHome,onRedeemUsed,isPurchased);
        return panel;
    }

}
