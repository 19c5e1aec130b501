using UnityEngine;

/// <summary>
/// Marks a city object (a building's label, its model) whose drawing stops while it is outside the
/// city camera's view: it registers with the city's JudgeIfInViewCtrl, which tells it when it
/// enters or leaves the view, and it turns its widgets' drawing on or off.
/// </summary>
public class JudgeJfInView : MonoBehaviour
{
	private bool _IsInView = true;
	private bool _Registered;

	void Start()
	{
		if (CityMainManager.Instance != null)
		{
			CityMainManager.Instance._JudgeIfInViewCtrl.AddJudegeIfInView(this);
			_Registered = true;
		}
	}

	void OnDestroy()
	{
		if (_Registered && CityMainManager.Instance != null)
		{
			CityMainManager.Instance._JudgeIfInViewCtrl.RemoveJudegeIfInView(this);
		}
	}

	public void SetInView(bool inView)
	{
		if (_IsInView == inView)
		{
			return;
		}
		_IsInView = inView;
		UIWidget[] widgets = GetComponentsInChildren<UIWidget>(true);
		for (int i = 0; i < widgets.Length; i++)
		{
			widgets[i].enabled = inView;
		}
	}
}
