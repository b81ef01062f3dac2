// Stand-in for Crystal's SafeArea (the safe-area plug-in): the simulated device setting and the
// notch test, written from the generated Lua wrapper that calls them.
using UnityEngine;

namespace Crystal
{
    /// <summary>Fits a panel to the screen's safe area.</summary>
    public class SafeArea : MonoBehaviour
    {
        public enum SimDevice { None, iPhoneX, iPhoneXsMax, Pixel3XL_LSL, Pixel3XL_LSR }

        /// <summary>The device whose safe area is simulated in the editor.</summary>
        public SimDevice Sim = SimDevice.None;

        /// <summary>Whether the safe area leaves out part of the screen (a notch or rounded corners).</summary>
        public static bool IsNotchScreen()
        {
            var area = Screen.safeArea;
            return area.width < Screen.width || area.height < Screen.height;
        }
    }
}
