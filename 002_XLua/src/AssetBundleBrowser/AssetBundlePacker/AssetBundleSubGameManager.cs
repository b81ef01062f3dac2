// Stands in for the AssetBundlePacker plug-in's sub-game manager; it hands the work on to the
// game's DownloadManager (see GameDownloader).

namespace AssetBundleBrowser.AssetBundlePacker
{
    /// <summary>
    /// Launches the game packs of sub-games: each pack is downloaded when the resource config
    /// says it changed. A GameDownloader named after the pack reports how it goes.
    /// </summary>
    public class AssetBundleSubGameManager
    {
        /// <summary>Launches the pack at filePath (a bundle path as DownloadManager's config names it).</summary>
        public void Launch(string filePath)
        {
            GameDownloader.Start(filePath);
        }

        /// <summary>Launches the pack again (after a failed launch, say); false while its launch still runs.</summary>
        public bool Relaunch(string filePath)
        {
            if (GameDownloader.IsRunning(filePath))
                return false;
            Launch(filePath);
            return true;
        }
    }
}
