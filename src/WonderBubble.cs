using UnityEngine;

/// <summary>
/// The bubble over a small wonder telling its state and countdown.
/// </summary>
public class WonderBubble : MonoBehaviour
{
	public UILabel Content;

	public void InitWonderBubble(string content)
	{
		Content.text = content;
	}
}
