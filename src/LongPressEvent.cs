using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Runs onPress when its object is pressed and onRelease when the press ends (NGUI's OnPress).
/// </summary>
public class LongPressEvent : MonoBehaviour
{
	public List<EventDelegate> onPress = new List<EventDelegate>();
	public List<EventDelegate> onRelease = new List<EventDelegate>();

	void OnPress(bool pressed)
	{
		EventDelegate.Execute(pressed ? onPress : onRelease);
	}
}
