using UnityEngine;

/// <summary>
/// The name of the ship or plane shown in a slot of a troop row: pressing the slot shows it in the
/// description tip, releasing it hides the tip.
/// </summary>
public class ShiporAirDes : MonoBehaviour
{
	[HideInInspector]
	public string des = string.Empty;

	void OnPress(bool isPressed)
	{
		if (isPressed && !string.IsNullOrEmpty(des))
		{
			DesTipMgr.OnenTip(string.Empty, des, gameObject, new Vector3(10, -30, 0), false);
		}
		else
		{
			DesTipMgr.CloseTip();
		}
	}
}
