/// <summary>
/// Switch of the game's 2D sound effects; the settings panel keeps it in step with the music
/// switch (muted while the listener volume is 0).
/// </summary>
public class WJSound2D
{
    public static bool Mute { get; set; }
}
