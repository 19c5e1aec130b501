using UnityEngine;

/// <summary>
/// A tab button of a group: the screen that owns the group sets which one is chosen. The chosen
/// tab shows its ActiveObj (the pressed look), the others their NormalObj.
/// </summary>
public class UIRadioButton : MonoBehaviour
{
	public GameObject ActiveObj;
	public GameObject NormalObj;

	private bool _IsActive;

	public void Set(bool active)
	{
		_IsActive = active;
		ActiveObj.SetActive(active);
		NormalObj.SetActive(!active);
	}

	/// <summary>True while this tab is the chosen one.</summary>
	public bool GetIfActive()
	{
		return _IsActive;
	}
}
