using System;
using UnityEngine;

/// <summary>
/// Asks for a land point (X and Y), starting from the point the world map shows.
/// </summary>
public class WorldSearchUI : ComponentBase
{
	public UILabel TitleLabel;
	public UIInput XInput;
	public UIInput YInput;

	public void Init(Action<int, int> onGoto, string title)
	{
		TitleLabel.text = title;
		if (World.Instance != null)
		{
			WorldUnit point = World.TransformUnitToLand(World.Instance.GetCurrentUnitX(), World.Instance.GetCurrentUnitY());
			XInput.value = point.x.ToString();
			YInput.value = point.y.ToString();
		}
	}
}
