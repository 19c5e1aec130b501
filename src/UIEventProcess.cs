using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A click handler list on a city object that has no button of its own; CityMainTouchProcesser
/// passes it the taps its ray hits.
/// </summary>
public class UIEventProcess : MonoBehaviour
{
	public List<EventDelegate> onClick = new List<EventDelegate>();

	public void OnClick()
	{
		EventDelegate.Execute(onClick);
	}
}
