// Stand-in for the Unity engine's Canvas and CanvasGroup (the roots and groups of UI objects).
// Nothing is drawn: a canvas keeps its settings; a root canvas in screen space takes the screen's
// size divided by its scale factor (from a CanvasScaler on it, when there is one).
namespace UnityEngine
{
    public enum RenderMode { ScreenSpaceOverlay = 0, ScreenSpaceCamera = 1, WorldSpace = 2 }

    [RequireComponent(typeof(RectTransform))]
    public sealed class Canvas : Behaviour
    {
        [SerializeField] RenderMode m_RenderMode = RenderMode.ScreenSpaceOverlay;
        [SerializeField] float m_ScaleFactor = 1f;
        public RenderMode renderMode { get => m_RenderMode; set => m_RenderMode = value; }
        public string sortingLayerName = "Default";
        public int sortingOrder;
        public bool overrideSorting;
        public Camera worldCamera;
        public float referencePixelsPerUnit = 100f;

        /// <summary>True when no Canvas sits above this one.</summary>
        public bool isRootCanvas
        {
            get
            {
                for (var t = transform.parent; t != null; t = t.parent)
                    if (t.GetComponent<Canvas>() != null) return false;
                return true;
            }
        }

        public Canvas rootCanvas
        {
            get
            {
                var root = this;
                for (var t = transform.parent; t != null; t = t.parent)
                {
                    var c = t.GetComponent<Canvas>();
                    if (c != null) root = c;
                }
                return root;
            }
        }

        /// <summary>The scale the CanvasScaler on this canvas gives for the screen, else the value set.</summary>
        public float scaleFactor
        {
            get
            {
                var scaler = GetComponent<UI.CanvasScaler>();
                return scaler != null && scaler.enabled ? scaler.ScaleFor(Screen.width, Screen.height) : m_ScaleFactor;
            }
            set => m_ScaleFactor = value;
        }

        /// <summary>The order the canvas's graphics are drawn in: its own when root or overriding, else its parent canvas's.</summary>
        internal int EffectiveSortingOrder
        {
            get
            {
                if (isRootCanvas || overrideSorting) return sortingOrder;
                return transform.parent.GetComponentInParent<Canvas>().EffectiveSortingOrder;
            }
        }
    }

    public sealed class CanvasGroup : Behaviour
    {
        public float alpha = 1f;
        public bool interactable = true;
        public bool blocksRaycasts = true;
        public bool ignoreParentGroups;
    }
}
