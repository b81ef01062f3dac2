/*
 * Creates the load-from-album panel from a Resources prefab and parents it to the given canvas, or
 * to the first Canvas found when none is given. It then resets the panel's scale, places it 20
 * units above centre and calls Show on it.
 */
using UnityEngine;
using System;


public class LoadFromAlbumManager {

    public static LoadFromAlbumScript Show(Action onClickLoad, Action onClickTake,Func<Texture2D> onFinish, Canvas renderCanvas = null, Transform tran = null)
    {
        if (renderCanvas == null) renderCanvas = GameObject.FindObjectOfType<Canvas>();
        var prefabName = Screen.width > Screen.height ? "LoadFromAlbumP" : "LoadFromAlbumP";
        var prefab = Resources.Load<GameObject>(prefabName);
        var panel = GameObject.Instantiate(prefab).GetComponent<LoadFromAlbumScript>();

        panel.transform.SetParent(renderCanvas.transform);
        panel.transform.localScale = Vector3.one;
        panel.transform.localPosition = Vector3.zero + Vector3.up*20;
        panel.Show(onClickLoad, onClickTake, onFinish, tran);
        return panel;
    }   
}
