using UnityEngine;

/// <summary>
/// The close button of one of the queue column's panels: a tap hides the panel.
/// </summary>
public class QueuePanelClose : MonoBehaviour
{
	public GameObject Panel;

	void OnClick()
	{
		if (Panel != null)
		{
			Panel.SetActive(false);
		}
	}
}
