/// <summary>
/// How fast a WorldLightEffect pulses and how long it lasts (see WorldLightEffect.InitTx).
/// </summary>
public enum WorldLightEffectSpeed
{
	FAST,
	MIDDLE,
	SLOW,
	VERY_SLOW,
	BLINK,
}
