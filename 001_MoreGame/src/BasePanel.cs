using System;
using System.Collections;
using ContainerCoreMain;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Base of the pop-up panels. Open grows the container from its origin (or in place) while the
/// mask layer blocks input, then runs DoBtnActions; Close shrinks it back, calls OnClosed and
/// destroys the panel. The close button, when there is one, pops in after the opening and closes
/// the panel.
/// </summary>
public class BasePanel : MonoBehaviour
{
    /// <summary>
    /// The panel's body, which opens and closes.
    /// </summary>
    public RectTransform container;

    /// <summary>
    /// Covers the panel to block input; its children are the loading indicator.
    /// </summary>
    public RectTransform maskLayer;

    public Image closeBtn;

    /// <summary>
    /// Called once the panel has closed, just before it is destroyed.
    /// </summary>
    public Action OnClosed;

    /// <summary>
    /// Where the panel opens from and closes to; null opens it in place.
    /// </summary>
    protected Transform mOrigin;

    private const float ANIM_TIME = 0.3f;

    private AudioSource mAudioSource;

    private bool mIsClosing;

    protected virtual IEnumerator Start()
    {
        if (closeBtn)
        {
            closeBtn.gameObject.OnUpClick((o, data) =>
            {
                if (mIsClosing) return;
                PlaySound("close");
                Close();
            }, true);
        }

        yield break;
    }

    /// <summary>
    /// Grows the container to its set scale, from tran's position when given, then runs the button
    /// actions.
    /// </summary>
    protected IEnumerator Open(Transform tran)
    {
        ChangeMask(true, false);
        if (closeBtn) closeBtn.transform.localScale = Vector3.zero;

        var scale = container.localScale;
        container.localScale = Vector3.zero;
        if (tran)
        {
            var place = container.position;
            container.position = tran.position;
            container.DOMove(place, ANIM_TIME);
        }

        yield return container.DOScale(scale, ANIM_TIME).SetEase(Ease.OutBack).WaitForCompletion();
        ChangeMask(false, false);
        yield return DoBtnActions();
    }

    /// <summary>
    /// Runs after the panel has opened: pops the close button in.
    /// </summary>
    protected virtual IEnumerator DoBtnActions()
    {
        if (closeBtn)
        {
            yield return closeBtn.transform.DOScale(1f, ANIM_TIME).SetEase(Ease.OutBack).WaitForCompletion();
        }
    }

    /// <summary>
    /// Shrinks the panel to its origin, calls OnClosed and destroys it. Later calls do nothing.
    /// </summary>
    public void Close()
    {
        if (mIsClosing) return;
        mIsClosing = true;
        StartCoroutine(DoClose());
    }

    private IEnumerator DoClose()
    {
        ChangeMask(true, false);
        container.DOKill();
        if (mOrigin) container.DOMove(mOrigin.position, ANIM_TIME);
        yield return container.DOScale(Vector3.zero, ANIM_TIME).SetEase(Ease.InBack).WaitForCompletion();
        if (OnClosed != null) OnClosed();
        Destroy(gameObject);
    }

    /// <summary>
    /// Plays the sound clip of that name from Resources, when there is one.
    /// </summary>
    protected void PlaySound(string clipName)
    {
        var clip = Resources.Load<AudioClip>(clipName);
        if (clip == null) return;
        if (mAudioSource == null) mAudioSource = this.GetOrAddComponent<AudioSource>();
        mAudioSource.PlayOneShot(clip);
    }

    /// <summary>
    /// Shows or hides the mask layer; isLoading also shows its loading indicator.
    /// </summary>
    protected void ChangeMask(bool isShow, bool isLoading)
    {
        if (!maskLayer) return;
        maskLayer.gameObject.SetActive(isShow);
        foreach (Transform child in maskLayer)
        {
            child.gameObject.SetActive(isShow && isLoading);
        }
    }
}
