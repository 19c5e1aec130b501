using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The city's list of JudgeJfInView objects; Check tells each whether it is inside the city
/// camera's view (with a margin, so objects at the edge are still drawn).
/// </summary>
public class JudgeIfInViewCtrl
{
	private const float Margin = 0.2f;
	private List<JudgeJfInView> _List = new List<JudgeJfInView>();

	public void AddJudegeIfInView(JudgeJfInView judge)
	{
		if (judge != null && !_List.Contains(judge))
		{
			_List.Add(judge);
		}
	}

	public void RemoveJudegeIfInView(JudgeJfInView judge)
	{
		_List.Remove(judge);
	}

	public void Check(Camera camera)
	{
		if (camera == null)
		{
			return;
		}
		for (int i = _List.Count - 1; i >= 0; i--)
		{
			JudgeJfInView judge = _List[i];
			if (judge == null)
			{
				_List.RemoveAt(i);
				continue;
			}
			Vector3 p = camera.WorldToViewportPoint(judge.transform.position);
			judge.SetInView(p.x >= -Margin && p.x <= 1f + Margin && p.y >= -Margin && p.y <= 1f + Margin);
		}
	}
}
