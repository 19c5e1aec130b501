/// <summary>
/// Which screen effect a ScreenEffectCtl plays. The value is compared with the Function column of
/// the ResourcesData rows; the control's inspector sets it, and None loads nothing.
/// </summary>
public enum ScreenEffectType
{
	None = 0,
}
