/// <summary>
/// Which widget a UIAnimation key drives: a sprite (the default of UIKeyStruct) or a texture.
/// </summary>
public enum EUIComponentType
{
	EUISpite = 0,
	EUITexture = 1,
}
