using System;

namespace MainApp
{
    /// <summary>
    /// The sub-game state of this device: the path of the game started last (null before any).
    /// </summary>
    [Serializable]
    public class LocalGameStateInfo
    {
        public string lastGame;
    }
}
