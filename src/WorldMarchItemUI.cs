using net_pb;
using UnityEngine;

/// <summary>
/// The info over a march the player clicked on the world map: whose march, what it does, its
/// troops, and for the player's own march the recall button. MarchID holds the march shown (0
/// when none).
/// </summary>
public class WorldMarchItemUI : MonoBehaviour
{
	public static int MarchID;

	public UILabel NameLabel;
	public UILabel StateLabel;
	public UILabel TroopLabel;
	public GameObject TroopBtn;
	public GameObject ReturnBtn;

	private PBMarchInfo _March;

	void Awake()
	{
		UIEventListener.Get(TroopBtn).onClick = OnTroop;
		UIEventListener.Get(ReturnBtn).onClick = OnReturn;
	}

	public void Init(PBMarchInfo march)
	{
		_March = march;
		MarchID = march.marchId;
		NameLabel.text = string.IsNullOrEmpty(march.originAllianceTag) ? march.heroName : "(" + march.originAllianceTag + ")" + march.heroName;
		StateLabel.text = WorldUIMain.GetMarchTypeName(march.state);
		TroopLabel.text = GameCoinUtil.ToQianFenHaoString(WorldUIMain.GetTroopsNum(march.troop));
		TroopBtn.SetActive(true);
		ReturnBtn.SetActive(march.roleId == Game.Instance.ClientRoleInfo.role_id && march.state != 6);
	}

	/// <summary>
	/// A pirate fleet sailing at the player's city: its pirate and level.
	/// </summary>
	public void InitPVE(S2CPirate pirate)
	{
		_March = null;
		MarchID = 0;
		NameLabel.text = ExlField_PirateData.GetPirateFactionByID(pirate.num * 21 + pirate.level);
		StateLabel.text = ExlDataMgr.GetText(2147) + pirate.level;
		TroopLabel.text = string.Empty;
		TroopBtn.SetActive(false);
		ReturnBtn.SetActive(false);
	}

	private void OnTroop(GameObject go)
	{
		if (_March != null)
		{
			WorldUIMain.Instance.ViewTroopInfo(_March.troop, _March.state, _March.level, _March.heroName);
		}
	}

	/// <summary>
	/// Calls the player's march home.
	/// </summary>
	private void OnReturn(GameObject go)
	{
		if (_March != null)
		{
			GameSendMsg.C2SMarchGoHome(_March.marchId);
			gameObject.SetActive(false);
			MarchID = 0;
		}
	}
}
