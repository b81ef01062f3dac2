using UnityEngine;

namespace TORVILOR.MODULE
{
    /// <summary>
    /// Puts the renderers below its object (a particle effect on a UI panel) on a sorting layer and
    /// order, so they draw over the panel's canvases on that layer.
    /// </summary>
    public class SortLayerHelperScript : MonoBehaviour
    {
        private string _layerName = "Default";
        private int _layerValue;

        public string LayerName
        {
            get { return _layerName; }
            set
            {
                _layerName = value;
                Apply();
            }
        }

        public int LayerValue
        {
            get { return _layerValue; }
            set
            {
                _layerValue = value;
                Apply();
            }
        }

        private void Apply()
        {
            foreach (var r in GetComponentsInChildren<Renderer>(true))
            {
                r.sortingLayerName = _layerName;
                r.sortingOrder = _layerValue;
            }
        }
    }
}
