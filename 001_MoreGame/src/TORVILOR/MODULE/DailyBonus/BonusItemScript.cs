using System;
using System.Collections;
using ContainerCoreMain;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace TORVILOR.MODULE.DailyBonus
{
    /// <summary>
    /// One day of the daily bonus: a block with the day's name and the gift in its holder. Show lays
    /// it out and pops it in; a tap on the claimable day's gift claims it, flies the gift to the gift
    /// stand and then runs the moved callback. A tap on a day not yet claimable runs the third one.
    /// </summary>
    public class BonusItemScript : MonoBehaviour
    {
        public Image block;
        public Text dayName;
        public Image itemBg;
        public RawImage item;
        public GameObject gotMark;

        private string _layerName;
        private RectTransform _giftRoot;

        public ItemState State { get; private set; }

        public IEnumerator Show(string layerName, Font font, string nameOfDay, Color nameColor, Texture2D icon,
            ItemState state, Sprite blockBg, Sprite itemBgSprite, RectTransform giftRoot,
            Action onClaim, Func<IEnumerator> onMoved, Action onNotYetClick)
        {
            _layerName = layerName;
            _giftRoot = giftRoot;
            block.sprite = blockBg;
            itemBg.sprite = itemBgSprite;
            dayName.text = nameOfDay;
            dayName.font = font;
            dayName.color = nameColor;
            item.texture = icon;
            if (icon != null)
            {
                var bound = itemBg.rectTransform.rect.size;
                item.rectTransform.sizeDelta = icon.BestFit(bound.x, bound.y).size;
            }
            SetState(state);

            transform.localScale = Vector3.zero;
            yield return transform.DOScale(1f, 0.3f).SetEase(Ease.OutBack).WaitForCompletion();

            var listener = EventTriggerListener.Get(item.gameObject);
            listener.OnUnityClick.RemoveAllListeners();
            listener.OnUnityClick.AddListener(() =>
            {
                if (State == ItemState.PreGot)
                {
                    listener.OnUnityClick.RemoveAllListeners();
                    StartCoroutine(DoClaim(onClaim, onMoved));
                }
                else if (State == ItemState.Normal && onNotYetClick != null)
                {
                    onNotYetClick();
                }
            });
        }

        private IEnumerator DoClaim(Action onClaim, Func<IEnumerator> onMoved)
        {
            if (onClaim != null) onClaim();
            yield return DoGotEffect();
            if (onMoved != null) yield return onMoved();
        }

        public void SetState(ItemState state)
        {
            State = state;
            gotMark.SetActive(state == ItemState.Got);
        }

        /// <summary>
        /// Flies the gift from its holder to the gift stand, drawn over the panel on the layer given
        /// to Show.
        /// </summary>
        public IEnumerator DoGotEffect()
        {
            var canvas = item.GetComponent<Canvas>();
            if (canvas)
            {
                canvas.overrideSorting = true;
                canvas.sortingLayerName = _layerName;
            }
            item.transform.SetParent(_giftRoot, true);
            yield return item.transform.DOLocalMove(Vector3.zero, 0.5f).SetEase(Ease.OutQuad).WaitForCompletion();
        }
    }
}
