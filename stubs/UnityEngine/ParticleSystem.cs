// Stand-in for the Unity engine's particle system: it keeps whether it emits; no particles.
namespace UnityEngine
{
    public sealed class ParticleSystem : Component
    {
        public bool enableEmission { get; set; } = true;
    }
}
