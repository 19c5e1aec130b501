using UnityEngine;

/// <summary>
/// The name of a bookmark of a land point (x, y), shown for editing.
/// </summary>
public class WorldCollectEditUI : ComponentBase
{
	public UIInput NameInput;
	public UILabel PosLabel;

	public void Init(int x, int y, string name, int id)
	{
		NameInput.value = name;
		PosLabel.text = "(" + x + "," + y + ")";
	}
}
