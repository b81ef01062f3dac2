// Stand-in for the Unity engine's Event (the immediate-mode GUI event). No GUI runs here, so there
// is never a current event.
namespace UnityEngine
{
    public sealed class Event
    {
        public static Event current => null;
    }
}
