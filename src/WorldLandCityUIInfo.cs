/*
 * Fills the city window from one WorldLandData and hands its buttons to WorldUIMain. InitLocal
 * must run before any click, because the handlers read _Land.res. With no building on the tile,
 * the labels clear and all three buttons hide, so no handler can reach a null res.
 */
using net_pb;
using UnityEngine;

/// <summary>
/// The info window of a city on the world map: owner, alliance, level, position, and the buttons
/// to see the owner's profile, scout or attack it (not for the player's own city).
/// </summary>
public class WorldLandCityUIInfo : ComponentBase
{
	public UILabel NameLabel;
	public UILabel AllianceLabel;
	public UILabel LevelLabel;
	public UILabel PosLabel;
	public GameObject ProfileBtn;
	public GameObject ScoutBtn;
	public GameObject AttackBtn;

	private WorldLandData _Land;

	/// <summary>
	/// The handlers are bound once here, so a reused window keeps them and only InitLocal needs to
	/// run again.
	/// </summary>
	void Awake()
	{
		UIEventListener.Get(ProfileBtn).onClick = OnProfile;
		UIEventListener.Get(ScoutBtn).onClick = OnScout;
		UIEventListener.Get(AttackBtn).onClick = OnAttack;
	}

	public void InitLocal(WorldLandData land)
	{
		_Land = land;
		PBRss res = land.res;
		// The land point is only for display; the button calls below still pass unit indexes.
		WorldUnit point = World.TransformUnitToLand(land.xIndex, land.yIndex);
		PosLabel.text = "(" + point.x + "," + point.y + ")";
		if (res == null)
		{
			NameLabel.text = string.Empty;
			AllianceLabel.text = string.Empty;
			LevelLabel.text = string.Empty;
			ProfileBtn.SetActive(false);
			ScoutBtn.SetActive(false);
			AttackBtn.SetActive(false);
			return;
		}
		NameLabel.text = res.roleName;
		AllianceLabel.text = string.IsNullOrEmpty(res.allianceTag) ? string.Empty : "(" + res.allianceTag + ")" + res.allianceName;
		LevelLabel.text = ExlDataMgr.GetText(2147) + res.level;
		// The player's own city is found by role id and loses all three buttons.
		bool mine = res.roleId == Game.Instance.ClientRoleInfo.role_id;
		ProfileBtn.SetActive(!mine);
		ScoutBtn.SetActive(!mine);
		AttackBtn.SetActive(!mine);
	}

	private void OnProfile(GameObject go)
	{
		WorldUIMain.Instance.OnProfile(_Land.res.roleId, 0, _Land);
	}

	private void OnScout(GameObject go)
	{
		// Only scouting closes this window before acting.
		WorldUIMain.Instance.CloseUIWindow(1);
		WorldUIMain.Instance.OnWorldScout(_Land.xIndex, _Land.yIndex, false, _Land.res.level, _Land.res.roleId);
	}

	private void OnAttack(GameObject go)
	{
		WorldUIMain.Instance.OnWorldAttack(_Land.res, _Land.xIndex, _Land.yIndex);
	}

	public void Close()
	{
		WorldUIMain.Instance.CloseUIWindow();
	}
}
