using UnityEngine;

/// <summary>
/// The small speaker of the weak guide (Prefabs/FreshmanGuide/WeakGuideFreshman): it says what to
/// do next and goes away when clicked.
/// </summary>
public class WeakGuideFreshman : MonoBehaviour
{
	public UILabel DesLabel;

	public void InitWeakGuideFreshman(string des)
	{
		if (DesLabel != null)
		{
			DesLabel.text = des;
		}
	}

	void OnClick()
	{
		Destroy(gameObject);
	}
}
