using UnityEngine;

/// <summary>
/// A message box of the UI (the box MessageCase shows): the guide closes any box under its screen
/// before a step, without the box's cancel action.
/// </summary>
public class MessageBoxMgr : MonoBehaviour
{
	public void OnClickCancel2()
	{
		Destroy(gameObject);
	}
}
