using UnityEngine;

/// <summary>
/// The battle scene's controller: the speed the battle replay plays at (1 normal, 2 double), which
/// the battle's timed effects divide their durations by.
/// </summary>
public class BattleSceneCtl : MonoBehaviour
{
	public static BattleSceneCtl Instance;

	public float PlaySpeed = 1f;

	void Awake()
	{
		Instance = this;
	}

	void OnDestroy()
	{
		if (Instance == this)
		{
			Instance = null;
		}
	}
}
