using UnityEngine;

/// <summary>
/// Colours the two quality-coloured parts of a carrier card background: the stripe (Pin) and the
/// base (Di). Either may be left unset.
/// </summary>
public class CVSortSpColor : MonoBehaviour
{
	public UISprite PinSprite;
	public UISprite DiSprite;

	public void SetPinColor(Color color)
	{
		if (PinSprite != null)
		{
			PinSprite.color = color;
		}
	}

	public void SetDiColor(Color color)
	{
		if (DiSprite != null)
		{
			DiSprite.color = color;
		}
	}
}
