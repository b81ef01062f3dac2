// Stands in for the AssetBundlePacker plug-in's asset bundle manager; it hands the work on to the
// game's DownloadManager.
using DownloadModule;

namespace AssetBundleBrowser.AssetBundlePacker
{
    /// <summary>
    /// The game's asset bundles: Relaunch has DownloadManager load the latest resource config
    /// (once per run) and remove the bundles it no longer lists.
    /// </summary>
    public class AssetBundleManager
    {
        /// <summary>Starts the relaunch; false while a download runs, as the bundles cannot change then.</summary>
        public bool Relaunch()
        {
            DownloadManager manager = DownloadManager.Instance;
            if (manager.IsLoading)
                return false;
            manager.InitDownload(null);
            return true;
        }
    }
}
