using UnityEngine;

/// <summary>
/// The top bar of the world map (WorldUIMain.WorldTopUI), with the pirate finder button.
/// </summary>
public class WorldTop : MonoBehaviour
{
	public FindPirateBtn FindPirateBtn;
}
