using UnityEngine;

/// <summary>
/// The arm tower button of the main screen. ShowBtn tells whether it is showing; the wonder
/// buttons are placed under it when it is.
/// </summary>
public class ArmTowerBtn : MonoBehaviour
{
	public static ArmTowerBtn Instance;
	public static bool ShowBtn;

	public GameObject Btn;
	public Vector3 WorldPosition = new Vector3(-330f, 530f, 0f);
	public Vector3 CityPosition = new Vector3(-330f, 430f, 0f);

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

	/// <summary>
	/// The button shows while the player has arm tower (PVE) rallies under way; the wonder buttons
	/// move with it.
	/// </summary>
	public void JudgeIfShowArmTower()
	{
		Btn.SetActive(Game.ArmTowerMgr.PveRallyList.Count > 0);
		ShowBtn = Btn.activeSelf;
		if (WorldUIMain.Instance != null)
		{
			WorldUIMain.Instance.SetMiracleBtnPosition();
		}
	}

	/// <summary>
	/// Places the button for the view the main screen shows (world map or city).
	/// </summary>
	public void SetPosition()
	{
		bool inWorld = WorldUIMain.Instance != null && WorldUIMain.Instance.isInWorld;
		Btn.transform.localPosition = inWorld ? WorldPosition : CityPosition;
		ShowBtn = Btn.activeSelf;
	}
}
