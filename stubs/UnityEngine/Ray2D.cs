// Stand-in for UnityEngine.Ray2D: a ray in 2D space (the Lua glue's array fast path names the type only).
namespace UnityEngine
{
    public struct Ray2D
    {
    }
}
