using UnityEngine;

/// <summary>
/// The placement of the player's city on the world map while a teleport is chosen; while it is
/// up, the map buttons only take it down. Instance is the one up, null when none.
/// </summary>
public class Worldteleport : MonoBehaviour
{
	public static Worldteleport Instance;

	void Awake()
	{
		Instance = this;
	}

	void OnDestroy()
	{
		if (Instance == this)
		{
			Instance = null;
		}
	}
}
