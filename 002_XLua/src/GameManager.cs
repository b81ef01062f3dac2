using MainApp;

/// <summary>
/// The app's sub-games: their state and resources from the app's summary, and the start of one.
/// </summary>
public class GameManager
{
    public delegate void OnStartGameCallback();

    /// <summary>Raised when a sub-game starts (localGameStateInfo.lastGame is then its path).</summary>
    public event OnStartGameCallback onStartGameCallback;

    /// <summary>The sub-game state of this device.</summary>
    public LocalGameStateInfo localGameStateInfo = new LocalGameStateInfo();

    /// <summary>The app's summary (null until loaded).</summary>
    public SummaryModel SummaryInfo
    {
        get { return SummaryModel.Instance; }
    }

    /// <summary>Starts the sub-game at path: it becomes the last game, and onStartGameCallback is raised.</summary>
    public void StartGame(string path)
    {
        localGameStateInfo.lastGame = path;
        if (onStartGameCallback != null)
            onStartGameCallback();
    }

    /// <summary>The summary's sub-game of that id; null when there is none.</summary>
    public GameStateInfo GetGameStateInfo(string id)
    {
        return SummaryInfo != null ? SummaryInfo.games.Find(g => g.id == id) : null;
    }

    /// <summary>The summary's resources of the app of that UUID; null when there are none.</summary>
    public AppResInfo GetAppResInfo(string UUID)
    {
        return SummaryInfo != null ? SummaryInfo.appResInfos.Find(r => r.UUID == UUID) : null;
    }

    /// <summary>
    /// Where the sub-games' asset bundles of an app version are downloaded from: the folder of the
    /// version under url, e.g. http://host/bundles/1.2.0 for "1.2.0" and "http://host/bundles/".
    /// </summary>
    public static string CalcAssetBundleDownloadURLBySubGame(string appVersion, string url)
    {
        return url.TrimEnd('/') + "/" + appVersion;
    }
}
