/*
 * Opens a notification panel. It picks the landscape or portrait prefab from screen shape,
 * instantiates it under the given canvas or the first canvas found, resets its scale and position,
 * and hands the three textures and the go callback to ShowNotifyScript.Show.
 */
using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class ShowNotifyManager
{
    public static ShowNotifyScript Show(Texture2D mainTex,Texture2D title,Texture2D info,Action onClickGo,Canvas renderCanvas = null, Transform tran = null)
    {
        if (renderCanvas == null)
            renderCanvas = GameObject.FindObjectOfType<Canvas>();
        // Wider than tall loads "ShowNotifyL". A square or taller screen loads "ShowNotifyP".
        var panelFile = Screen.width > Screen.height ? "ShowNotifyL" : "ShowNotifyP";
        var prefab = Resources.Load<GameObject>(panelFile);
        var panel = GameObject.Instantiate(prefab).GetComponent<ShowNotifyScript>();
        panel.transform.SetParent(renderCanvas.transform);
        panel.transform.localScale = Vector3.one;
        panel.transform.localPosition = Vector3.zero;
        panel.Show(mainTex, title, info, onClickGo, tran);
        return panel;
    }
}
