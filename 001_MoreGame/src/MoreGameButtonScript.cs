/*
 * Shows a promote button as one of two images, one per language, both fed by the same
 * PromoteManager texture provider. Show wires each image and activates only the one that matches
 * isChinese. Releasing either image plays the click sound and then runs OnClick if it is set. Hide
 * deactivates the whole object.
 */
using UnityEngine.UI;
using System;
using MoreGame;
using TORVILOR.MODULE;
using UnityEngine;
using UnityEngine.EventSystems;

public class MoreGameButtonScript : MonoBehaviour {

    public RawImage zh;
    public RawImage en;
    public Action OnClick;
    
    public Texture2D DefaultIcon;
    public string DefaultURL;

    public AudioClip clickSound;
    public AudioClip popupSound;

    /// <summary>
    /// Looked up on every access; a click needs an AudioSource on this object.
    /// </summary>
    private AudioSource mAudioSource { get { return GetComponent<AudioSource>(); } }
    
    bool isChinese { get { return PromoteManager.Instance.isChinese; } }

    /// <summary>
    /// The image cross-fades the promoted icons (through its IconScript, when it has one), and a
    /// tap on it plays the click sound and runs OnClick.
    /// </summary>
    private void SetupUI(RawImage image, Func<DisplayModel> getTexAction, Action onClickClose = null)
    {
        IconScript icon = image.GetComponent<IconScript>();
        if (icon != null)
        {
            icon.SetAction(getTexAction, DefaultIcon);
        }

        EventTriggerListener listener = EventTriggerListener.Get(image.gameObject);
        // Removing before adding keeps repeated Show calls from stacking the handler, so one
        // release runs OnClick once.
        listener.OnUp -= OnImageUp;
        listener.OnUp += OnImageUp;
    }

    private void OnImageUp(GameObject go, PointerEventData eventData)
    {
        mAudioSource.PlayOneShot(clickSound);
        if (OnClick != null)
        {
            OnClick();
        }
    }

    public MoreGameButtonScript Show(Action onClickClose = null)
    {
        Func<DisplayModel> getTexAction = PromoteManager.Instance.GetTexAction;
        
        SetupUI(zh, getTexAction, onClickClose);
        SetupUI(en, getTexAction, onClickClose);
        zh.gameObject.SetActive(isChinese);
        en.gameObject.SetActive(!isChinese);
        return this;
    }


    public MoreGameButtonScript Hide()
    {
        gameObject.SetActive(false);
        return this;
    }
}
