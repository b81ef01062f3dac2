/*
 * Finds the folder that downloaded asset bundles live in and loads single assets from bundle files
 * there. A settings flag picks the root: a persistent-data folder named after the game when
 * loading from bundles, otherwise a folder under the project's Assets path. Each load opens the
 * bundle, takes one asset and unloads the bundle at once while keeping loaded objects. Any failure
 * is logged and returns null.
 */
using AssetBundleBrowser;
using TORVILOR;
using System;
using UnityEngine;

namespace DownloadModule
{
    public static class DownLoadResources
    {
        public const string DownloadRootName = "DownloadAsset";

        public static readonly string ResourceRootPathOfEditor = Application.dataPath + "/" + "[UnpackedResources]" + "/" + DownloadRootName;

        /// <summary>
        /// The game name is lowercased, so "MyGame" ends in "/AssetBundle/mygame".
        /// </summary>
        public static readonly string ResourceRootPathOfRunTime = Platform.PERSISTENT_DATA_PATH + "/" + "AssetBundle" + "/" + SettingReader.ScriptableObject.GameName.ToLower();

        public static string GetResourceRootPath()
        {
            return SettingReader.ScriptableObject.isLoadFromAssetBundle ? ResourceRootPathOfRunTime : ResourceRootPathOfEditor;
        }

        public static UnityEngine.Object LoadAsset(Type type, string bundle, string asset)
        {
            try
            {
                // Bundle names are lowercased before the path is built, so "UI/Main" opens root +
                // "/ui/main".
                bundle = bundle.ToLower();
                AssetBundle assetBundle = AssetBundle.LoadFromFile(GetResourceRootPath() + "/" + bundle);
                UnityEngine.Object result = assetBundle.LoadAsset(asset, type);
                assetBundle.Unload(false);
                return result;
            }
            catch (Exception e)
            {
                Debug.LogError("DownLoadResources.LoadAsset is fail!" + "\n" + asset + "\n" + e.Message + "\n" + e.StackTrace);
                return null;
            }
        }

        public static T LoadAsset<T>(string bundle, string asset) where T : UnityEngine.Object
        {
            try
            {
                bundle = bundle.ToLower();
                AssetBundle assetBundle = AssetBundle.LoadFromFile(GetResourceRootPath() + "/" + bundle);
                UnityEngine.Object result = assetBundle.LoadAsset<T>(asset);
                assetBundle.Unload(false);
                // The 'as' cast gives null instead of throwing when the loaded object is not a T.
                return result as T;
            }
            catch (Exception e)
            {
                Debug.LogError("DownLoadResources.LoadAsset is fail!" + "\n" + asset + "\n" + e.Message + "\n" + e.StackTrace);
                return null;
            }
        }
    }
}
