using System;

namespace MainApp
{
    /// <summary>
    /// A sub-game as the app's summary lists it, by its id.
    /// </summary>
    [Serializable]
    public class GameStateInfo
    {
        public string id;
    }
}
