// Stands in for the AssetBundlePacker plug-in's game downloader. It lives here, beside the game's
// code, and not in stubs/, because the work is the game's DownloadManager's: the downloader only
// reports how the launch of a pack (AssetBundleSubGameManager.Launch) goes.
using System.Collections.Generic;
using DownloadModule;

namespace AssetBundleBrowser.AssetBundlePacker
{
    /// <summary>
    /// The state and progress of the launch of the game pack named GamePackName: first the
    /// resource config (DownloadManager.InitDownload), then the pack's download
    /// (DownloadManager.StartDownload). TotalSize is the pack's size the caller knows, in bytes.
    /// </summary>
    public class GameDownloader
    {
        /// <summary>The steps of a launch.</summary>
        public enum emState
        {
            None,
            Init,
            Download,
            Done
        }

        /// <summary>Why a launch failed.</summary>
        public enum emErrorCode
        {
            None,
            InitFailed,
            DownloadFailed
        }

        /// <summary>One launch of a pack.</summary>
        class Launch
        {
            public emState state = emState.Init;
            public emErrorCode error;
            public float progress;
        }

        // The last launch of each pack.
        static readonly Dictionary<string, Launch> s_Launches = new Dictionary<string, Launch>();

        public string GamePackName;
        public long TotalSize;

        Launch Current
        {
            get
            {
                Launch launch;
                return GamePackName != null && s_Launches.TryGetValue(GamePackName, out launch) ? launch : null;
            }
        }

        public emState CurrentState
        {
            get { return Current != null ? Current.state : emState.None; }
        }

        public emErrorCode ErrorCode
        {
            get { return Current != null ? Current.error : emErrorCode.None; }
        }

        /// <summary>The launch has ended; IsFailed tells whether it failed.</summary>
        public bool IsDone
        {
            get { return CurrentState == emState.Done; }
        }

        public bool IsFailed
        {
            get { return ErrorCode != emErrorCode.None; }
        }

        /// <summary>The launch is running (the config or the pack is being downloaded).</summary>
        public bool IsDownload
        {
            get { return CurrentState == emState.Init || CurrentState == emState.Download; }
        }

        /// <summary>How far the current step is, 0 to 1.</summary>
        public float CurrentStateProgress
        {
            get
            {
                switch (CurrentState)
                {
                    case emState.Download:
                        return Current.progress;
                    case emState.Done:
                        return 1f;
                    default:
                        return 0f;
                }
            }
        }

        /// <summary>What the current step has to do: the pack's bytes in Download, else one config.</summary>
        public float CurrentStateTotalValue
        {
            get { return CurrentState == emState.Download ? TotalSize : 1f; }
        }

        public float CurrentStateCompleteValue
        {
            get { return CurrentStateProgress * CurrentStateTotalValue; }
        }

        /// <summary>How far the whole launch is, 0 to 1: the config is the first half, the pack the second.</summary>
        public float CurrentProgress
        {
            get
            {
                switch (CurrentState)
                {
                    case emState.Download:
                        return 0.5f + Current.progress * 0.5f;
                    case emState.Done:
                        return 1f;
                    default:
                        return 0f;
                }
            }
        }

        internal static bool IsRunning(string pack)
        {
            return new GameDownloader { GamePackName = pack }.IsDownload;
        }

        /// <summary>Starts the launch of the pack (a bundle path as DownloadManager's config names it).</summary>
        internal static void Start(string pack)
        {
            Launch launch = new Launch();
            s_Launches[pack] = launch;
            DownloadManager manager = DownloadManager.Instance;
            manager.InitDownload(inited =>
            {
                if (!inited)
                {
                    launch.error = emErrorCode.InitFailed;
                    launch.state = emState.Done;
                    return;
                }
                launch.state = emState.Download;
                manager.StartDownload(new[] { pack }, progress => launch.progress = progress, downloaded =>
                {
                    if (downloaded)
                        launch.progress = 1f;
                    else
                        launch.error = emErrorCode.DownloadFailed;
                    launch.state = emState.Done;
                });
            });
        }
    }
}
