using UnityEngine;

/// <summary>
/// The city screen's entry buttons to the wonders: the great wonder's and the small wonders'.
/// WorldUIMain hides them on the world map.
/// </summary>
public class MinMiracleEnterUI : MonoBehaviour
{
	public static MinMiracleEnterUI Instance;

	public GameObject MiracleBtn;
	public GameObject MinMiracleBtn;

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

	public void SetMiracleBtnActive(bool show)
	{
		MiracleBtn.SetActive(show);
	}

	public void SetMinmiracleBtnActive(bool show)
	{
		MinMiracleBtn.SetActive(show && Game.MiracleMgr.MinMiracleList.Count > 0);
	}

	/// <summary>
	/// The great wonder's button: the world map goes to the wonder.
	/// </summary>
	public void OnClickMiracle()
	{
		if (!WorldUIMain.Instance.isInWorld)
		{
			WorldUIMain.Instance.OnSceneChange();
		}
		World.Instance.OnGotoQiji();
	}
}
