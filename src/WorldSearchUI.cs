using System;
using UnityEngine;

/// <summary>
/// Asks for a land point (X and Y) and moves the world map there: the callback receives the
/// point's unit position.
/// </summary>
public class WorldSearchUI : ComponentBase
{
	public UILabel TitleLabel;
	public UIInput XInput;
	public UIInput YInput;

	private Action<int, int> _OnGoto;

	public void Init(Action<int, int> onGoto, string title)
	{
		_OnGoto = onGoto;
		TitleLabel.text = title;
		if (World.Instance != null)
		{
			WorldUnit point = World.TransformUnitToLand(World.Instance.GetCurrentUnitX(), World.Instance.GetCurrentUnitY());
			XInput.value = point.x.ToString();
			YInput.value = point.y.ToString();
		}
	}

	public void OnGoto()
	{
		int x;
		int y;
		if (!int.TryParse(XInput.value, out x) || !int.TryParse(YInput.value, out y))
		{
			return;
		}
		x = Mathf.Clamp(x, 0, World.MapSize - 1);
		y = Mathf.Clamp(y, 0, World.MapSize - 1);
		WorldUIMain.Instance.CloseWindowsBase(this);
		WorldUnit unit = World.TransformLandToUnit(x, y);
		if (_OnGoto != null)
		{
			_OnGoto(unit.x, unit.y);
		}
	}

	public void Close()
	{
		WorldUIMain.Instance.CloseWindowsBase(this);
	}
}
