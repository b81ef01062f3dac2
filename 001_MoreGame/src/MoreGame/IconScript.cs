/*
 * Cycles a RawImage through textures supplied by a callback and cross-fades between them through
 * an instanced material. SetAction stores the callback and shows a default icon. Every few seconds
 * Update calls ChangeTexture, which asks for a new item, releases the oldest texture and sets the
 * material's current and target textures. Update then advances a progress value each frame for the
 * material.
 */
namespace MoreGame {
    using UnityEngine;
    using UnityEngine.UI;

    public class IconScript : MonoBehaviour {
        public Image newIcon;

        private RawImage _rawImage;

        private RawImage mRawImage {
            get {
                if (this._rawImage == null) {
                    this._rawImage = this.GetComponent<RawImage>();
                }
                return this._rawImage;
            }
        }

        private Texture2D _defaultIcon;

        public void SetAction(System.Func<DisplayModel> action,
            Texture2D defaultIcon) {
            this.mGetTextureAction = action;
            this.mRawImage.texture = defaultIcon;
            this._defaultIcon = defaultIcon;
        }

        private System.Func<DisplayModel> mGetTextureAction;

        public void OnClicked() {
            if (this.mGetTextureAction != null) {
                this.mGetTextureAction.Invoke();
            }
        }

        /// <summary>
        /// Items that are null, or whose icon is missing or unnamed, are ignored. The current
        /// textures stay as they are.
        /// </summary>
        private void ChangeTexture() {
            if (this.mGetTextureAction != null) {
                var item = this.mGetTextureAction.Invoke();

                if (item == null)
                    return;
                if (!item.icon || string.IsNullOrEmpty(item.icon.name))
                    return;
                // The outgoing texture is unloaded as an asset if it is the default icon and
                // destroyed otherwise.
                if (mainTex) {
                    if (_defaultIcon == mainTex) {
                        Resources.UnloadAsset(mainTex);
                    } else {
                        DestroyImmediate(mainTex);
                    }
                }
                // The old target becomes the current texture. On the first swap the RawImage's own
                // texture is used instead.
                this.progress = 0f;
                if (this.targetTex) {
                    this.mainTex = this.targetTex;
                } else {
                    this.mainTex = this.mRawImage.texture;
                }
                this.targetTex = item.icon;
                // The material is instantiated once, so changing its values does not touch the
                // shared material.
                if (this.mMat == null) {
                    this.mMat = Instantiate(this.mRawImage.material);
                    this.mRawImage.material = this.mMat; //实例化材质
                }
                this.mRawImage.texture = this.mainTex;
                this.mMat.SetTexture("_MainTex", this.mainTex);
                this.mMat.SetTexture("_ToTex", this.targetTex);
                this.newIcon.gameObject.SetActive(item.isNew);
            }
        }

        private float progress = 0f;
        private Material mMat;
        /// <summary>
        /// Starts at 11, above INTERVAL, so the first Update swaps at once. After that a swap
        /// happens once more than 3 s have passed.
        /// </summary>
        private float elapsed = 3f + 8f;
        private const int INTERVAL = 3;

        private Texture2D targetTex;
        private Texture mainTex;

        /// <summary>
        /// Progress counts seconds since the last swap, and only while a named target texture
        /// exists.
        /// </summary>
        private void Update() {
            if (this.elapsed > IconScript.INTERVAL) {
                this.elapsed = 0f;
                this.ChangeTexture();
            }
            if (this.mMat) {
                this.mMat.SetFloat("_Progress", this.progress);
            }
            if (this.targetTex && !string.IsNullOrEmpty(this.targetTex.name)) {
                this.progress += Time.deltaTime;
            }
            this.elapsed += Time.deltaTime;
        }
    }
}
