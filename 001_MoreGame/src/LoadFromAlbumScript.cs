/*
 * Shows a two-button panel for loading from the album or taking a photo. Show stores the callbacks
 * and starts the base Open coroutine. Start localizes the labels, wires both buttons and then runs
 * the base Start.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections;
using ContainerCoreMain;

public class LoadFromAlbumScript : BasePanel
{
    public Text loadText;
    public Text takeText;
    public Image loadBtn;
    public Image takeBtn;

    private Action mOnClickLoad;
    private Action mOnClickTake;
    private Func<Texture2D> mOnFinished;

    public void Show(
        Action onClickLoad,
        Action onClickTake,
        Func<Texture2D> onFinished,
        Transform tran = null
    )
    {
        mOrigin = tran;
        mOnClickLoad = onClickLoad;
        mOnClickTake = onClickTake;
        mOnFinished = onFinished;
        StartCoroutine(Open(tran));
    }

    /// <summary>
    /// Chinese labels are centred at size 36 and shifted 60 units right; other languages keep their
    /// size and align left.
    /// </summary>
    private void SetBtnText()
    {
        loadText.text = I18N.Get("LOAD_FROM_ALBUM");
        loadText.font = I18N.Font(true);
        loadText.alignment = I18N.isChinese ? TextAnchor.MiddleCenter : TextAnchor.MiddleLeft;
        takeText.text = I18N.Get("TAKE_PHOTO");
        takeText.font = I18N.Font(true);
        takeText.alignment = I18N.isChinese ? TextAnchor.MiddleCenter : TextAnchor.MiddleLeft;
        if (I18N.isChinese)
        {
            loadText.fontSize = 36;
            loadText.rectTransform.anchoredPosition = new Vector2(60,0);
            takeText.fontSize = 36;
            takeText.rectTransform.anchoredPosition = new Vector2(60, 0);
        }
    }

    protected override IEnumerator Start()
    {
        SetBtnText();
        // The handlers read the fields at click time, so callbacks stored by Show after Start
        // still take effect. A null callback makes the click do nothing.
        loadBtn.gameObject.OnUpClick((a, b) =>
        {
            if (mOnClickLoad != null) mOnClickLoad();
        });

        takeBtn.gameObject.OnUpClick((a, b) =>
        {
            if (mOnClickTake != null) mOnClickTake();
        });
        yield return base.Start();
    }
}
