using System;

namespace MainApp
{
    /// <summary>
    /// The resources of an app as the app's summary lists them: the app's UUID, the app version
    /// they are for and the URL they are downloaded from.
    /// </summary>
    [Serializable]
    public class AppResInfo
    {
        public string UUID;
        public string version;
        public string url;
    }
}
