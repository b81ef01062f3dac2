using System;
using TORVILOR.MODULE.DailyBonus;
using UnityEngine;

public class DailyBonusManager{

    /// <summary>
    /// Returns null and creates nothing when today's bonus was already claimed, or when day index 4
    /// is claimed and no coins are given for the gift box.
    /// </summary>
    public static DailyBonusMainScript Show(Texture2D[] itemIcons, Texture2D[] boxGiftIcons,int[] coins,
        string layerName,Action<RectTransform> charCallback,
        Action<int,int> onSaveGiftClaimed,bool isLandscape = true, Action onDailyPanelClose = null,
        Camera panelCamera = null)
    {
        if (!C.IsShouldClaimed(coins))
        {
            Debug.Log("daily gift NOT ready for claim !");
            return null;
        }
        
        // Falls back to the main camera when none is given.
        if (panelCamera == null) panelCamera = Camera.main;
        
        var prefabName = isLandscape ? "DailyBonusPanel" : "DailyBonusPanel_Portrait";
        var prefab = Resources.Load<GameObject>(prefabName);
        var panel = GameObject.Instantiate(prefab).GetComponent<DailyBonusMainScript>();
        panel.isLandscape = isLandscape;
        panel.SetCamera(panelCamera);
        panel.itemIcons = itemIcons;
        panel.boxGiftIcons = boxGiftIcons;
        panel.OnDailyPanelClose = onDailyPanelClose;
        panel.OnSaveGiftClaimed = onSaveGiftClaimed;
        panel.LayerName = layerName;
        panel.coinNums = coins;
        // The caller gets the character root right after setup, before the panel's Start runs.
        charCallback?.Invoke(panel.charRoot);
        return panel;
    }
}
