using UnityEngine;

namespace AssetBundleBrowser
{
    /// <summary>
    /// The folders of the platform the game runs on.
    /// </summary>
    public static class Platform
    {
        // The writable folder that is kept between runs.
        public static string PERSISTENT_DATA_PATH
        {
            get { return Application.persistentDataPath; }
        }
    }
}
