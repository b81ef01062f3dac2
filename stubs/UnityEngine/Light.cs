// Stand-in for the Unity engine's Light and LineRenderer, plain: they keep what is set on them.
namespace UnityEngine
{
    public enum LightType { Spot = 0, Directional = 1, Point = 2, Area = 3 }

    public sealed class Light : Behaviour
    {
        public LightType type = LightType.Point;
        public Color color = Color.white;
        public float intensity = 1f;
        public float shadowStrength = 1f;
        public float range = 10f;
    }

    public sealed class LineRenderer : Component
    {
        public bool enabled = true;
        public Color startColor = Color.white;
        public Color endColor = Color.white;
        public float startWidth = 1f;
        public float endWidth = 1f;
        public int positionCount;
        public void SetColors(Color start, Color end) { startColor = start; endColor = end; }
    }
}
