/*
 * A notification panel showing a main image, a title and an info image, with a go button. Show
 * assigns the textures, collapses the button to zero scale and opens the panel. DoBtnActions then
 * pops the button in and pulses it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using ContainerCoreMain;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class ShowNotifyScript : BasePanel
{
    public RawImage title;
    public RawImage info;
    public Text btnText;
    public RawImage mainImage;
    Transform btnTran;

    protected override IEnumerator Start()
    {
        btnText.text = I18N.Get("GO_NOW");
        btnText.font = I18N.Font(true);
        return base.Start();
    }

    /// <summary>
    /// Relies on btnTran, which is assigned only in Show.
    /// </summary>
    protected override IEnumerator DoBtnActions()
    {
        yield return btnTran.DOScale(1f, 0.3f).SetEase(Ease.OutBack).WaitForCompletion();
        // Loops forever, swinging between scale 1 and 1.1 once per second.
        btnTran.DOScale(1.1f, 1).SetEase(Ease.InOutSine).SetLoops(-1, LoopType.Yoyo);
    }

    public void Show(Texture2D mainTex,Texture2D titleTex, Texture2D infoTex,Action onClickGo, Transform tran = null)
    {
        mainImage.texture = mainTex;
        title.texture = titleTex;
        info.texture = infoTex;
        btnTran = btnText.transform.parent;
        btnTran.localScale = Vector3.zero;
        // With a null callback the button gets no click handler.
        if(onClickGo!=null)
        btnTran.gameObject.OnUpClick((a,b)=>
        {
            onClickGo();
        }, true);
        mOrigin = tran;
        StartCoroutine(Open(tran));
    }
}
