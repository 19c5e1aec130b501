using UnityEngine;

/// <summary>
/// The soft guide hint put on a button for a step of the recommended quest (a WeakGuide row), with
/// an extra effect for the quests that want more attention.
/// </summary>
public class WeakGuide : MonoBehaviour
{
	public GameObject Effect;

	/// <summary>
	/// The WeakGuide row the hint shows.
	/// </summary>
	public ExlRow Line;

	public void InitWeakGuide(ExlRow line)
	{
		Line = line;
		gameObject.SetActive(true);
	}

	public void SetWeakGuideEffect(bool show)
	{
		Effect.SetActive(show);
	}
}
