using DG.Tweening;
using UnityEngine;

namespace MoreGame.UI
{
    /// <summary>
    /// A horizontal pager: its content holds pages as wide as the view side by side, and GotoPage
    /// slides the content to a page. totalPage is the index of the last page.
    /// </summary>
    public class PageView : MonoBehaviour
    {
        public RectTransform content;

        public float duration = 0.3f;

        public int currentPage { get; private set; }

        private float PageWidth
        {
            get { return ((RectTransform)transform).rect.width; }
        }

        public int totalPage
        {
            get
            {
                if (content == null || PageWidth <= 0f)
                {
                    return 0;
                }

                return Mathf.Max(0, Mathf.RoundToInt(content.rect.width / PageWidth) - 1);
            }
        }

        public void GotoPage(int page, bool isAnimated)
        {
            currentPage = Mathf.Clamp(page, 0, totalPage);
            Vector2 target = new Vector2(-currentPage * PageWidth, content.anchoredPosition.y);
            content.DOKill();
            if (isAnimated)
            {
                content.DOAnchorPos(target, duration).SetEase(Ease.OutCubic);
            }
            else
            {
                content.anchoredPosition = target;
            }
        }
    }
}
