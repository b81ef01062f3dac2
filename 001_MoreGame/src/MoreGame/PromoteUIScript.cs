/*
 * A promotion screen that first shows a "more games" button and, on request, slides in a panel
 * with a paged banner strip above a vertical list of rows. The data comes from two delegates,
 * which default to PromoteManager. IsDataValid calls them and filters the results into _banners
 * and _tables, and CreateBanner and CreateTable lay out prefabs from those lists, so IsDataValid
 * must run before OpenP2 builds the content. Every frame, Update re-checks the safe area,
 * re-anchors Panel when it changes, and advances the banner page about every 3 seconds.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using TORVILOR;
using MoreGame.UI;
using UnityEngine;
using UnityEngine.UI;

namespace MoreGame
{
    [Obsolete("已经过时，请使用PromoteUIManager")]
    public class PromoteUIScript : MonoBehaviour
    {
        /// <summary>
        /// 模拟现实设备分辨率
        /// </summary>
        public enum SimDevice
        {
            None,
            iPhoneX,
            iPhoneXsMax
        }


        /// <summary>
        /// Static, so all instances share it, and GetSafeArea reads it only when
        /// Application.isEditor is true.
        /// </summary>
        public static SimDevice Sim = SimDevice.iPhoneX;

        // safe area rects, as a fraction of full screen extents
        Rect[] NSA_iPhoneX = new[] { new Rect(0f, 0.04187192f, 1f, 0.9039409f), new Rect(0.054187194f, 0.056f, 0.89162564f, 0.944f) };
        Rect[] NSA_iPhoneXsMax = new[] { new Rect(0f, 0.03794643f, 1f, 0.9129464f), new Rect(0.04910714f, 0.050724637f, 0.90178573f, 0.9492754f) };

        // last applied safe area
        Rect LastSafeArea = new Rect(0, 0, 0, 0);

        // whether to match the safe area
        [SerializeField] bool ConformX = true;
        /// <summary>
        /// When either flag is false, ApplySafeArea stretches Panel over the full screen on that
        /// axis.
        /// </summary>
        [SerializeField] bool ConformY = true;


        private MoreGameButtonScript mMoreGameButton;

        public MoreGameButtonScript MoreGameButton
        {
            get
            {
                // Created lazily from the prefab that Awake loads, so this must not be read before
                // Awake. It starts inactive until OpenP1 shows it.
                if (mMoreGameButton == null)
                {
                    mMoreGameButton = Instantiate(mMoreGameButtonPrefab).GetComponent<MoreGameButtonScript>();
                    mMoreGameButton.gameObject.SetActive(false);
                }
                return mMoreGameButton;
            }
        }

        public MoreGameButtonScript MoreGameButtonPrefab
        {
            get
            {
                return mMoreGameButtonPrefab;
            }
        }


        /// <summary>
        /// Mask is active for the length of every open and close tween.
        /// </summary>
        public RectTransform P2, Mask, SafeArea;

        //P2
        public RectTransform root;
        public RectTransform bannerRoot, tableRoot;
        public RectTransform bannerView;

        public RectTransform bgPanel;

        public Button close;

        public AudioClip closeSound;
        public AudioClip clickSound;

        RectTransform Panel; // safe area panel; suggested to put all game content under it

        //banner height = screenWidth / 2.7f
        private float bannerHeight;

        private PageView mPageView;
        private bool isChinese;
        private MoreGameButtonScript mMoreGameButtonPrefab;
        private Action mOnClickClose;

        /// <summary>
        /// 定时刷新
        /// </summary>
        float t = 0;

        private List<DisplayModel> _banners;

        private List<DisplayModel> _tables;


        // The promotion data unless OpenP1 is given other sources.
        private Func<List<DisplayModel>> getBanners = () => PromoteManager.Instance.GetBanners();

        private Func<List<DisplayModel>> getTables = () => PromoteManager.Instance.GetTables();

        private void Awake()
        {
            mMoreGameButtonPrefab = Resources.Load<GameObject>("MoreGameButton").GetComponent<MoreGameButtonScript>();

            // 增加宽屏适配
            var scaler = GetComponent<CanvasScaler>();
            // Landscape matches width (0) and portrait matches height (1).
            scaler.matchWidthOrHeight = Screen.width > Screen.height ? 0 : 1;
            bgPanel.gameObject.SetActive(false);
            close.onClick.RemoveAllListeners();
            close.onClick.AddListener(() =>
            {
                StartCoroutine(Close());
            });

            Mask.gameObject.SetActive(false);

            // The second child must be a RectTransform; with "as", anything else gives null, and
            // this object then destroys itself.
            Panel = transform.GetChild(1) as RectTransform;
            if (Panel == null)
            {
                Debug.LogError("Cannot apply safe area - no RectTransform found on " + name);
                Destroy(gameObject);
                return;
            }

            // Applies the safe area at once, so the first frame is already laid out.
            Refresh();
        }

        public void OnClickMoreGame(Action onClickClose)
        {
            // Fills the lists the page lays out, as the more-games button's check does.
            IsDataValid();
            StartCoroutine(OpenP2());

            // A null argument keeps whatever callback was stored before.
            if (onClickClose != null)
            {
                mOnClickClose = onClickClose;
            }
        }

        public void OpenP1(bool isChinese, Func<DisplayModel> getTexAction, Func<List<DisplayModel>> getBanners,
            Func<List<DisplayModel>> getTables)
        {
            // Repeat calls while the button is already showing change nothing, including the
            // delegates and the language flag.
            if (MoreGameButton.gameObject.activeSelf)
            {
                return;
            }


            this.isChinese = isChinese;
            // Null arguments keep the current sources, so the PromoteManager defaults stay in
            // place unless they are replaced.
            this.getBanners = getBanners ?? this.getBanners;
            this.getTables = getTables ?? this.getTables;

            // 显示更多游戏按钮
            MoreGameButton.Show(null);
            // Parented beside P2 and stretched with zero offsets, so it fills the same parent.
            MoreGameButton.transform.SetParent(P2.parent);
            MoreGameButton.transform.localScale = Vector3.one;
            var trans = MoreGameButton.transform as RectTransform;
            trans.anchorMax = Vector2.one;
            trans.anchorMin = Vector2.zero;
            trans.offsetMax = Vector2.zero;
            trans.offsetMin = Vector2.zero;
            MoreGameButton.gameObject.SetActive(true);
            // 设置更多游戏按钮回调事件
            MoreGameButton.OnClick = () =>
            {
                // The panel opens only when both lists have at least one entry with a texture;
                // otherwise the default URL is opened.
                if (IsDataValid())
                {
                    StartCoroutine(OpenP2());
                    // 隐藏更多游戏按钮
                    MoreGameButton.gameObject.SetActive(false);
                }
                else
                {
                    Application.OpenURL(MoreGameButton.DefaultURL);
                }
            };

            P2.gameObject.SetActive(false);
            bgPanel.gameObject.SetActive(false);
        }

        /// <summary>
        /// 检查下载数据是否已经准备完整
        /// </summary>
        /// <returns></returns>
        public bool IsDataValid()
        {
            // Each call fetches the data again and overwrites the lists that CreateBanner and
            // CreateTable read. It returns true only when both lists are non-null and still
            // non-empty after entries without a banner or icon are dropped.
            _banners = getBanners.Invoke();
            _tables = getTables.Invoke();
            if (_banners != null && _tables != null)
            {
                //过滤banner和table中贴图为空的项目
                _banners = _banners.Where(t => t.banner != null).ToList();
                _tables = _tables.Where(t => t.icon != null).ToList();
                if (_banners.Count > 0 && _tables.Count > 0)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Mask on, background fade-in over 0.4s, then P2 is moved 2000 units down and slid up over
        /// 0.5s. After that the Mask is turned off and the content is built, using P2's final
        /// width.
        /// </summary>
        IEnumerator OpenP2()
        {
            Mask.gameObject.SetActive(true);
            P2.gameObject.SetActive(false);

            bgPanel.gameObject.SetActive(true);
            yield return bgPanel.GetComponent<Graphic>().DOFade(1, 0.4f).WaitForCompletion();

            P2.anchoredPosition = Vector2.down * 2000;
            P2.gameObject.SetActive(true);
            yield return P2.DOAnchorPos(Vector2.zero, 0.5f).SetEase(Ease.OutCubic).WaitForCompletion();

            Mask.gameObject.SetActive(false);


            CreateBanner();
            CreateTable();
            // For example, a width of 1080 gives banners 400 high, and 5 rows of 100 make the root
            // 900 high.
            root.sizeDelta = new Vector2(root.sizeDelta.x, bannerRoot.sizeDelta.y + tableRoot.sizeDelta.y);

            yield return null;
        }

        public void OpenInterstitial()
        {
        }

        void CreateBanner()
        {
            var item = Resources.Load<GameObject>("BannerItem");

            if (getBanners != null)
            {
                var width = P2.rect.width;
                // For example, a width of 1080 gives 1080 / 2.7 = 400.
                bannerHeight = width / 2.7f;
                // All pages sit side by side, so 3 banners at a width of 1080 make the strip 3240
                // wide.
                bannerRoot.sizeDelta = new Vector2(width * _banners.Count, bannerHeight);
                bannerView.sizeDelta = new Vector2(bannerView.sizeDelta.x, bannerHeight);
                mPageView = bannerView.GetComponent<PageView>();

                // Destroy takes effect at the end of the frame, so childCount stays stable while
                // this loop runs.
                for (int i = 0; i < bannerRoot.childCount; i++)
                {
                    Destroy(bannerRoot.GetChild(i).gameObject);
                }

                for (int i = 0; i < _banners.Count; i++)
                {
                    var data = _banners[i];

                    var go = Instantiate(item);
                    go.transform.SetParent(bannerRoot);
                    go.transform.localScale = Vector3.one;

                    go.GetComponent<BannerItemScript>().Setup(data, i + 1);

                    go.GetComponent<RectTransform>().sizeDelta = new Vector2(width, bannerHeight);
                    // Page i starts at x = i * width.
                    go.GetComponent<RectTransform>().anchoredPosition = Vector2.right * i * width;
                }
            }
        }

        void Update()
        {
            Refresh();

            // 轮播条，刷新
            if (t > 3)
            {
                t = 0;
                if (mPageView)
                {
                    // For example, with totalPage 2 the pages go 0, 1, 2 and then (2+1) % 3 = 0,
                    // wrapping back to the start.
                    var page = (mPageView.currentPage + 1) % (mPageView.totalPage + 1);
                    mPageView.GotoPage(page, true);
                }
            }
            // Counted after the check, so a page change happens on the first frame where more than
            // 3 seconds have built up.
            t += Time.deltaTime;
        }

        void CreateTable()
        {
            var item = Resources.Load<GameObject>("TableItem");
            // Each row is a fixed 100 units high. Row i sits at y = -100 * i inside tableRoot,
            // which is shifted down by bannerHeight.
            var size = 100;
            if (getTables != null)
            {
                var width = P2.rect.width;
                tableRoot.sizeDelta = new Vector2(width, _tables.Count * size);
                tableRoot.anchoredPosition = new Vector2(0, -bannerHeight);

                for (int i = 0; i < tableRoot.childCount; i++)
                {
                    Destroy(tableRoot.GetChild(i).gameObject);
                }

                for (int i = 0; i < _tables.Count; i++)
                {
                    var data = _tables[i];

                    var go = Instantiate(item);
                    go.transform.SetParent(tableRoot);
                    go.transform.localScale = Vector3.one;

                    go.GetComponent<TableItemScript>().Setup(data, i + 1);

                    go.GetComponent<RectTransform>().sizeDelta = new Vector2(width, size);
                    go.GetComponent<RectTransform>().anchoredPosition = Vector2.down * i * size;
                }
            }
        }

        /// <summary>
        /// Reverses OpenP2: plays closeSound, slides P2 2000 units down over 0.5s, then fades the
        /// background out over 0.4s. Only after that does it run the stored close callback. Being a
        /// coroutine, it has to be started with StartCoroutine.
        /// </summary>
        public IEnumerator Close()
        {
            GetComponent<AudioSource>().PlayOneShot(closeSound);

            Mask.gameObject.SetActive(true);
            yield return P2.DOAnchorPos(Vector2.down * 2000, 0.5f).SetEase(Ease.InCubic).WaitForCompletion();
            P2.gameObject.SetActive(false);
            yield return bgPanel.GetComponent<Graphic>().DOFade(0, 0.4f).WaitForCompletion();
            bgPanel.gameObject.SetActive(false);

            Mask.gameObject.SetActive(false);

            if (mOnClickClose != null)
            {
                mOnClickClose();
            }

            // Runs after the callback, so unloading assets does not delay it.
            yield return Resources.UnloadUnusedAssets();
        }

        // configuration
        void Refresh()
        {
            Rect safeArea = GetSafeArea();

            // Re-anchoring happens only when the rect actually changes, even though this runs
            // every frame.
            if (safeArea != LastSafeArea)
                ApplySafeArea(safeArea);
        }

        Rect GetSafeArea()
        {
            Rect safeArea = Screen.safeArea;

            // Outside the editor, or with Sim set to None, Screen.safeArea is returned unchanged.
            if (Application.isEditor && Sim != SimDevice.None)
            {
                Rect nsa = new Rect(0, 0, Screen.width, Screen.height);
                switch (Sim)
                {
                    case SimDevice.iPhoneX:
                        if (Screen.height > Screen.width)
                            nsa = NSA_iPhoneX[0];
                        else
                            nsa = NSA_iPhoneX[1];
                        break;

                    case SimDevice.iPhoneXsMax:
                        if (Screen.height > Screen.width)
                            nsa = NSA_iPhoneXsMax[0];
                        else
                            nsa = NSA_iPhoneXsMax[1];
                        break;
                    case SimDevice.None:
                        break;
                    default:
                        break;
                }

                // Scales the fractional rect to pixels of the current screen.
                safeArea = new Rect(Screen.width * nsa.x, Screen.height * nsa.y, Screen.width * nsa.width, Screen.height * nsa.height);
            }

            return safeArea;
        }

        void ApplySafeArea(Rect r)
        {
            // The raw rect is stored before the conform overrides, so Refresh compares like with
            // like.
            LastSafeArea = r;

            // Ignore x-axis?
            if (!ConformX)
            {
                r.x = 0;
                r.width = Screen.width;
            }

            // Ignore y-axis?
            if (!ConformY)
            {
                r.y = 0;
                r.height = Screen.height;
            }

            // Convert r into start (anchorMin) and end (anchorMax) percentages (screen percentage from 0 - 1)
            Vector2 anchorMin = r.position;
            // For example, r = (0, 102, 1125, 2202) on 1125x2436 gives anchorMin (0, 0.042) and
            // anchorMax (1, 0.946).
            Vector2 anchorMax = r.position + r.size;
            anchorMin.x /= Screen.width;
            anchorMin.y /= Screen.height;
            anchorMax.x /= Screen.width;
            anchorMax.y /= Screen.height;

            // Set the anchors
            Panel.anchorMin = anchorMin;
            Panel.anchorMax = anchorMax;

            Debug.LogFormat("New safe area applied to {0}: x={1}, y={2}, w={3}, h={4} on full extents w={5}, h={6}",
                Panel.name, r.x, r.y, r.width, r.height, Screen.width, Screen.height);
        }

        // 强制退出导量界面（目前主要实在进插屏的时候调用，防止因为切换场景穿帮）
        public void CloseAll()
        {
            // Starts the close animation and also hides the more-games button, if it exists.
            StartCoroutine(Close());
            if (MoreGameButton)
                MoreGameButton.Hide();
        }
    }
}
