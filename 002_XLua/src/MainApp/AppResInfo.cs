using System;

namespace MainApp
{
    /// <summary>
    /// The resources of an app as the app's summary lists them, by the app's UUID.
    /// </summary>
    [Serializable]
    public class AppResInfo
    {
        public string UUID;
    }
}
