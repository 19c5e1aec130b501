/// <summary>
/// Render layer a ResourceSortLayer puts its resource on; set in the inspector or by the code.
/// ScreenEffect is the "ScreenEffect" tag layer of the screen effects (GameAssetCache's
/// ScreenEffectTagLayerName).
/// </summary>
public enum LayerTarget
{
	ScreenEffect = 1,
}
