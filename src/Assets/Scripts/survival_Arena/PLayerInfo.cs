/// <summary>
/// MODE is a static int and starts at 0, which counts as classic.
/// </summary>
public class PLayerInfo
{
    // The game mode: 1 is arcade, anything else classic.
    public static int MODE;
}
