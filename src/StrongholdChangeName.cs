using UnityEngine;

/// <summary>
/// The window that renames the player's city (Prefabs/Base/StrongholdChangeName), opened from the
/// role screen; the new name comes back through Game's StrongholdChangeName event.
/// </summary>
public class StrongholdChangeName : ComponentBase
{
	/// <summary>
	/// The screen that opened the window.
	/// </summary>
	[HideInInspector]
	public GameObject StrongholdUI;
}
