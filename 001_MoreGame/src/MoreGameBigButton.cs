/*
 * Raises the more-games event with true on Awake and false on OnDestroy. Shows only the zh or en
 * image, based on PromoteManager's language flag.
 */
using DG.Tweening;
using MoreGame;
using UnityEngine;
using UnityEngine.UI;

public class MoreGameBigButton : MonoBehaviour
{
    bool isChinese => PromoteManager.Instance.isChinese;

    public RawImage zh, en;

    void Awake()
    {
        WJUtils.InvokeMoreGameEvent(true);
    }

    private void OnDestroy()
    {
        WJUtils.InvokeMoreGameEvent(false);
    }

    void Start()
    {
        zh.gameObject.SetActive(isChinese);
        en.gameObject.SetActive(!isChinese);
    }
}
