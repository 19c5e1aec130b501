/// <summary>
/// State shared by the tip messages (GameAssetCache.TipMessageUIPrefabPath).
/// </summary>
public class TipMessageMgr
{
    /// <summary>
    /// Whether a single value-gain tip is showing; the loading screen clears it when the scene
    /// changes, since the tip goes with the old scene.
    /// </summary>
    public static bool SingleAddValue = false;
}
