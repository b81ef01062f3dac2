namespace Commons.Utils
{
    /// <summary>
    /// The kind of screen the game lays itself out for: a tablet, a plain phone, or a phone with a
    /// notch.
    /// </summary>
    public enum ScreenType
    {
        Pad,
        NormalPhone,
        NotchPhone,
    }
}
