/*
 * Opens the screen-photo panel. It chooses the landscape or portrait prefab by screen shape,
 * parents the instance to the given or first found canvas, resets its transform and forwards the
 * photo, gift texture and callbacks to ViewScreenPhotoScript.Show.
 */
using MoreGame;
using UnityEngine;
using DG.Tweening;
using System;
using UnityEngine.UI;

public class ViewScreenPhotoManager
{
    public static ViewScreenPhotoScript Show(
                Texture2D showingPhoto,Texture2D bubleGift,Action<Texture2D> onShowClicked,
                Action<Texture2D> onSaveClicked, Action<Texture2D> onShareClicked,
                Action onShareFinished,Canvas renderCanvas = null, Transform tran = null)
    {
        if (renderCanvas == null)
            renderCanvas = GameObject.FindObjectOfType<Canvas>();
        // Only a screen wider than tall gets "ViewScreenPhotoL". A square screen uses
        // "ViewScreenPhotoP".
        var panelFile = Screen.width > Screen.height ? "ViewScreenPhotoL" : "ViewScreenPhotoP";
        var prefab = Resources.Load<GameObject>(panelFile);
        var panel = GameObject.Instantiate(prefab).GetComponent<ViewScreenPhotoScript>();
        panel.transform.SetParent(renderCanvas.transform);
        panel.transform.localScale = Vector3.one;
        panel.transform.localPosition = Vector3.zero;
        panel.Show(showingPhoto, bubleGift,onShowClicked, onSaveClicked, onShareClicked, onShareFinished, tran); 
        return panel;
    }
}
