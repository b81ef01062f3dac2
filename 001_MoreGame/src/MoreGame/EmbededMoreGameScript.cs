/*
 * Drives a tappable "more games" icon and finds on-screen promo buttons. Start makes sure a
 * WebImage is present, fills the icon from PromoteManager, reports a show, subscribes to
 * pointer-up and drag-begin and may add an ad corner mark. A tap opens the more-games dialog,
 * going through parental control first when that setting is on. Drags and repeated taps are
 * filtered out. Update re-allows taps every 60 frames and swaps the icon every 600 frames. The
 * static helpers return the scripts and big buttons fully visible from a camera.
 */
namespace MoreGame {
    using System.Collections;
    using System.Collections.Generic;
    using ContainerCoreMain;
    using TORVILOR;
    using TORVILOR.MODULE;
    using UnityEngine;
    using UnityEngine.EventSystems;
    using UnityEngine.UI;

    public class EmbededMoreGameScript : MonoBehaviour {
        private WebImage _rawImage;
        private ImageWithRoundedCorners _roundedCorners;
        /// <summary>
        /// Set on drag start so that the pointer-up ending that drag is not treated as a tap.
        /// </summary>
        private bool isDragged;
        public bool isEmbedded;

        [Tooltip("是否显示角标")]
        public bool IsShowAdCornerMark;

        private AudioSource mAudioSource;
        private RawImage mMarker;
        public MoreGameType MoreGameType = MoreGameType.moregame_butt_game_own;

        [Tooltip("角标大小")]
        public float CornerSizeScale = 0.3f;

        /// <summary>
        /// Cleared after each accepted tap and set again by Update, which allows at most one tap
        /// per 60-frame window.
        /// </summary>
        private bool isClickable = true;
        /// <summary>
        /// Keeps the last non-empty link from SetGameIcon; an empty link leaves it unchanged.
        /// </summary>
        private string mCurrentUrl = string.Empty;

        /// <summary>
        /// Looks up and caches the WebImage, fills _roundedCorners through GetOrAddComponent and
        /// supplies PromoteManager's cache hook if none is set. Every read can do this setup, so
        /// later code such as SetGameIcon can rely on _roundedCorners.
        /// </summary>
        private WebImage mRawImage {
            get {
                if (this._rawImage == null) {
                    this._rawImage = this.GetComponent<WebImage>();
                }
                if (this._roundedCorners == null) {
                    this._roundedCorners = this.GetOrAddComponent<ImageWithRoundedCorners>();
                }
                if (this._rawImage && this._rawImage.cacheImageAction == null) {
                    this._rawImage.cacheImageAction = PromoteManager.Instance.OnTextureFetched;
                }
                return this._rawImage;
            }
        }

        private AudioSource audioSource {
            get {
                if (!this.mAudioSource) {
                    this.mAudioSource = this.GetComponent<AudioSource>();
                }
                if (!this.mAudioSource) {
                    this.mAudioSource = this.gameObject.AddComponent<AudioSource>();
                }
                return this.mAudioSource;
            }
        }

        private void PlayClickSound() {
            this.audioSource.clip = Resources.Load<AudioClip>("button");
            this.audioSource.Play();
        }

        /// <summary>
        /// Creates the marker child the first time, under the icon with its pivot at the
        /// lower-left. On every call it reloads the texture when needed and resizes and repositions
        /// the marker.
        /// </summary>
        private void SetCornerMark(string markType = "ad", float roundAngle = 15f) {
            if (!this.mMarker) {
                if (this.mRawImage != null) {
                    GameObject parent = this.mRawImage.gameObject;
                    GameObject markerObject = new GameObject { name = "AdCornerMark" };
                    this.mMarker = markerObject.AddComponent<RawImage>();
                    this.mMarker.rectTransform.pivot = new Vector2(0f, 0f);
                    this.mMarker.rectTransform.SetParent(parent.transform);
                    this.mMarker.rectTransform.localScale = Vector3.one;
                    this.mMarker.rectTransform.localRotation = Quaternion.identity;
                } else {
                    PromoteManager.LogError("No find ad conrner mark resource!", null);
                }
            }
            if (this.mMarker) {
                if (this.mMarker.texture == null || this.mMarker.texture.name != markType) {
                    // In Chinese the resource name gets "cn" appended, so "ad" loads "adcn".
                    Texture markTexture = Resources.Load<Texture>(markType + (I18N.isChinese ? "cn" : string.Empty));
                    this.mMarker.texture = markTexture;
                    this.mMarker.SetNativeSize();
                }
                Vector2 iconSize = this.mRawImage.rectTransform.rect.size;
                // Half the icon size left and down from the parent's pivot. This is the icon's
                // lower-left corner when that pivot is centred.
                this.mMarker.rectTransform.localPosition = new Vector3(-iconSize.x * 0.5f, -iconSize.y * 0.5f, 0f);
                Vector2 markSize = new Vector2(this.mMarker.texture.width, this.mMarker.texture.height);
                // The marker's width becomes the icon's width times CornerSizeScale, and its
                // aspect ratio is kept. For example, a 200-wide icon with a 64x32 texture at 0.3
                // gives 60x30.
                this.mMarker.rectTransform.sizeDelta = markSize * iconSize.x / markSize.x * this.CornerSizeScale;
                ImageWithIndependentRoundedCorners corners = this.mMarker.GetOrAddComponent<ImageWithIndependentRoundedCorners>();
                corners.r = new Vector4(0f, 0f, 0f, roundAngle);
                corners.Refresh();
            }
        }

        /// <summary>
        /// A coroutine, so it can pause a frame between removing a RawImage and adding the
        /// WebImage.
        /// </summary>
        private IEnumerator Start() {
            if (this.mRawImage == null) {
                RawImage rawImage = this.GetComponent<RawImage>();
                if (rawImage) {
                    Destroy(rawImage);
                }
                // Destroy takes effect at the end of the frame. Waiting one frame lets the removal
                // complete before AddComponent runs.
                yield return null;
                this._rawImage = this.gameObject.AddComponent<WebImage>();
            }
            if (!this.mRawImage) {
                yield return null;
            }
            this.SetGameIcon();
            WJUtils.ReportMoreGameShow(this.MoreGameType.ToString());
            EventTriggerListener listener = EventTriggerListener.Get(this.gameObject);
            // Removing before adding keeps each handler registered once on the shared listener.
            listener.OnUp -= this.OnPointerUp;
            listener.OnUp += this.OnPointerUp;
            listener.OnBeginDragging -= this.OnBeginDrag;
            listener.OnBeginDragging += this.OnBeginDrag;
            if (this.IsShowAdCornerMark) {
                this.SetCornerMark("ad", 15f);
            }
        }

        private void OnBeginDrag(GameObject go, PointerEventData eventData) {
            this.isDragged = true;
        }

        /// <summary>
        /// The first pointer-up after a drag only clears the flag. Otherwise, if a tap is allowed,
        /// a sound plays and the dialog opens, either directly or after parental control passes.
        /// </summary>
        private void OnPointerUp(GameObject go, PointerEventData eventData) {
            if (this.isDragged) {
                this.isDragged = false;
                return;
            }
            if (this.isClickable) {
                this.PlayClickSound();
                if (SettingReader.ScriptableObject.IsParentControlEnable) {
                    Canvas canvas = this.transform.root.GetComponent<Canvas>();
                    if (!canvas) {
                        canvas = this.GetComponentInParent<Canvas>();
                    }
                    // The first argument is true in landscape. The canvas comes from the root if
                    // it has one, otherwise from the nearest parent.
                    ParentControlManager.Show(Screen.width > Screen.height, passed => {
                        if (passed) {
                            this.OnMoreGameClicked();
                        }
                    }, canvas, null);
                } else {
                    this.OnMoreGameClicked();
                }
                // Taps are blocked even while the parental check is still open. Update re-allows
                // them within 60 frames.
                this.isClickable = false;
            }
        }

        /// <summary>
        /// At 60 fps a tap is re-allowed about every second and the icon changes about every 10 s.
        /// </summary>
        private void Update() {
            if (Time.frameCount % 60 == 0) {
                this.isClickable = true;
            }
            if (Time.frameCount % 600 == 0 && this.mRawImage && PromoteManager.Instance) {
                this.SetGameIcon();
            }
        }

        private void OnMoreGameClicked() {
            WJUtils.ShowMoreGameDialog(string.Empty, string.Empty);
            if (PromoteManager.Instance.IsEntryDataReady) {
                WJUtils.ReportMoreGameClick(this.MoreGameType.ToString());
            }
        }

        /// <summary>
        /// Uses the model's loaded texture if there is one, otherwise hands the URL to the
        /// WebImage. It then applies the mark, the corner radius and the link.
        /// </summary>
        private void SetGameIcon() {
            DisplayModel model = PromoteManager.Instance.GetRandomIcon(true);
            if (this.mRawImage) {
                if (model.icon) {
                    this.mRawImage.texture = model.icon;
                } else {
                    this.mRawImage.url = model.iconUrl;
                }
            }
            if (this.IsShowAdCornerMark && model.markType == "ad") {
                this.SetCornerMark("ad", 15f);
            }
            this._roundedCorners.SetRadius(model.roundAngle);
            if (!string.IsNullOrEmpty(model.link)) {
                PromoteManager.Log("MoreGame Internal open: " + model.link, null);
                this.mCurrentUrl = model.link;
            } else {
                PromoteManager.Log("MoreGame Internal open default: " + this.mCurrentUrl, null);
            }
        }

        /// <summary>
        /// Camera defaults to Camera.main. Embedded scripts are skipped, and only those whose
        /// RectTransform is fully visible are returned.
        /// </summary>
        public static EmbededMoreGameScript[] GetAllVisibleScripts(Camera camera = null) {
            if (camera == null) {
                camera = Camera.main;
            }
            List<EmbededMoreGameScript> visible = new List<EmbededMoreGameScript>();
            EmbededMoreGameScript[] scripts = FindObjectsOfType<EmbededMoreGameScript>();
            foreach (EmbededMoreGameScript script in scripts) {
                if (!script.isEmbedded) {
                    RectTransform rectTransform = script.transform as RectTransform;
                    if (rectTransform && rectTransform.IsFullyVisibleFrom(camera)) {
                        visible.Add(script);
                    }
                }
            }
            return visible.ToArray();
        }

        /// <summary>
        /// Same visibility filter for big buttons, with no embedded check.
        /// </summary>
        public static MoreGameBigButton[] GetAllVisibleBigMoreGame(Camera camera = null) {
            if (camera == null) {
                camera = Camera.main;
            }
            List<MoreGameBigButton> visible = new List<MoreGameBigButton>();
            MoreGameBigButton[] buttons = FindObjectsOfType<MoreGameBigButton>();
            foreach (MoreGameBigButton button in buttons) {
                RectTransform rectTransform = button.transform as RectTransform;
                if (rectTransform && rectTransform.IsFullyVisibleFrom(camera)) {
                    visible.Add(button);
                }
            }
            return visible.ToArray();
        }
    }
}
