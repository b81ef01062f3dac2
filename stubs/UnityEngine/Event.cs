// Stand-in for the Unity engine's Event (the immediate-mode GUI event). No GUI runs here; the
// scripts only name the type.
namespace UnityEngine
{
    public sealed class Event
    {
    }
}
