namespace TORVILOR
{
    /// <summary>
    /// Reader of the game's settings: SettingReader.ScriptableObject is the SettingAsset.
    /// </summary>
    public class SettingReader : IScriptableObjectReader<SettingReader, SettingAsset>
    {
    }
}
