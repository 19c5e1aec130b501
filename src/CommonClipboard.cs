using UnityEngine;

/// <summary>
/// Copies a text to the device's clipboard.
/// </summary>
public class CommonClipboard
{
	public static void CopyToClipboard(string text)
	{
		GUIUtility.systemCopyBuffer = text == null ? string.Empty : text;
	}
}
