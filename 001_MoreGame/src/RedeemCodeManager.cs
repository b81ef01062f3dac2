/*
 * Keeps at most one redeem-code panel alive through a static reference. Show returns the existing
 * object when there is one; otherwise it builds the landscape or portrait prefab under the given
 * canvas, or the first one found. Close tells the panel's script to close and clears the
 * reference, so the next Show builds a new panel.
 */
using System;
using DG.Tweening;
using TORVILOR;
using MoreGame;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public class RedeemCodeManager
{
    private static GameObject s_RedeemObj = null;

    /// <summary>
    /// 进入兑换码界面
    /// </summary>
    /// <param name="onRedeemUsed">返回，兑换码是否已经使用过</param>
    public static GameObject Show(bool isLandscape, Action<int> onRedeemUsed = null, Canvas renderCanvas = null, Transform tran = null)
    {
        // Unity's bool test treats a destroyed object as false, so a panel destroyed elsewhere is
        // rebuilt.
        if (s_RedeemObj)
        {
            return s_RedeemObj;
        }

        if (renderCanvas == null)
        {
            renderCanvas = Object.FindObjectOfType<Canvas>();
        }

        var isChinese = WJChannelUtils.GetLanguageByChannel() == SystemLanguage.Chinese;
        var prefabPath = isLandscape ? "RedeemCodeL" : "RedeemCodeP";
        var prefab = Resources.Load<GameObject>(prefabPath);
        s_RedeemObj = Object.Instantiate(prefab);
        var script = s_RedeemObj.GetComponent<RedeemCodeScript>();
        script.transform.SetParent(renderCanvas.transform);
        script.transform.localScale = Vector3.one;
        script.transform.localPosition = Vector3.zero;
        script.onRedeemUsed = onRedeemUsed;
        script.Show(isChinese, tran);
        return s_RedeemObj;
    }

    public static void Close()
    {
        if (!s_RedeemObj)
        {
            return;
        }

        s_RedeemObj.GetComponent<RedeemCodeScript>().Close();
        s_RedeemObj = null;
    }
}
