using System;

namespace MainApp
{
    /// <summary>
    /// A sub-game as the app's summary lists it: its id, its name and the path it starts from.
    /// </summary>
    [Serializable]
    public class GameStateInfo
    {
        public string id;
        public string name;
        public string path;
    }
}
