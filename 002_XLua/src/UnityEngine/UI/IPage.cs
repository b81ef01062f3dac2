/*
 * A contract for UI types that show a page chosen by index.
 */
namespace UnityEngine.UI
{
    public interface IPage
    {
        void ShowPage(int index);
    }
}
