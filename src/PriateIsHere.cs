using UnityEngine;

/// <summary>
/// The "pirate is here" marker a guide puts on a pirate tile. It stays under the tile object, so
/// a tile that is reused for another place drops it (JudgeSetFalse).
/// </summary>
public class PriateIsHere : MonoBehaviour
{
	/// <summary>
	/// Hides the marker under a tile object, if it carries one.
	/// </summary>
	public static void JudgeSetFalse(GameObject tile)
	{
		if (tile == null)
		{
			return;
		}
		PriateIsHere[] marks = tile.GetComponentsInChildren<PriateIsHere>(true);
		for (int i = 0; i < marks.Length; i++)
		{
			marks[i].gameObject.SetActive(false);
		}
	}

}
