using UnityEngine;

namespace TORVILOR
{
    /// <summary>
    /// The game's settings, an asset read through SettingReader.
    /// </summary>
    public class SettingAsset : ScriptableObject
    {
        // The game's name; downloaded bundles go to a folder of this name, lowercased.
        public string GameName = "";
        // Load resources from the downloaded bundles rather than the unpacked editor folder.
        public bool isLoadFromAssetBundle = false;
        // The launch screen shows the health (anti-addiction) notice.
        public bool showHealthNotice = false;
        // The Chinese launch screen shows the copyright text.
        public bool showTorvilorGameCode = false;
        // The copyright text of the launch screen.
        public string copyRight = "";
        // Panels ask the parental gate before leaving the game.
        public bool IsParentControlEnable = false;

        public string GetCopyRightString()
        {
            return copyRight;
        }
    }
}
