/*
 * Fills the tile action panel from a tile and the PBRss standing on it, then passes each button
 * press to WorldUIMain. Init sorts the tile by roleId into the player's own, another player's or
 * nobody's, and picks buttons by type. Every handler hides the panel first and then passes on the
 * stored tile and res. The guide's enable flag is kept across Init calls.
 */
using net_pb;
using UnityEngine;

/// <summary>
/// The action buttons over the selected world tile (prefab Prefabs/World/WorldResInfo). Which
/// buttons show depends on what stands on the tile: the player's own city (info), another city
/// (info, attack, scout, profile), a pirate camp (attack), a resource or building (info, occupy or
/// attack, scout), open sea (occupy). Bookmark shows on every tile. The great wonder opens its own
/// panel (WorldMiralceUI) instead.
/// </summary>
public class WorldRseInfoObj : MonoBehaviour
{
	public UILabel NameLabel;
	public UILabel PosLabel;
	public GameObject InfoBtn;
	public GameObject AttackBtn;
	public GameObject ScoutBtn;
	public GameObject OccupyBtn;
	public GameObject ProfileBtn;
	public GameObject CollectBtn;

	private WorldLandData _Land;
	private PBRss _Res;
	private bool _BtnEnable = true;
	/// <summary>
	/// Shared by every instance and created on first use; later wonder clicks re-show and re-fill
	/// the same panel.
	/// </summary>
	private static WorldMiralceUI _MiracleUI;

	void Awake()
	{
		UIEventListener.Get(InfoBtn).onClick = OnInfo;
		UIEventListener.Get(AttackBtn).onClick = OnAttack;
		UIEventListener.Get(ScoutBtn).onClick = OnScout;
		UIEventListener.Get(OccupyBtn).onClick = OnOccupy;
		UIEventListener.Get(ProfileBtn).onClick = OnProfile;
		UIEventListener.Get(CollectBtn).onClick = OnCollect;
	}

	public void Init(WorldLandData land, PBRss res, S2CWonderInfo wonder = null)
	{
		_Land = land;
		_Res = res;
		WorldUnit point = World.TransformUnitToLand(land.xIndex, land.yIndex);
		PosLabel.text = "(" + point.x + "," + point.y + ")";
		NameLabel.text = GetLandName();

		// A roleId of 0 or less counts as unowned, so mine and other are both false for a null res
		// and for an unowned tile.
		bool mine = res != null && res.roleId > 0 && res.roleId == Game.Instance.ClientRoleInfo.role_id;
		bool other = res != null && res.roleId > 0 && !mine;
		// -1 matches no type tested below, so a tile without res shows only occupy and bookmark.
		int type = res != null ? res.type : -1;

		if (type == 4)
		{
			ShowMiracle(res);
			gameObject.SetActive(false);
			return;
		}

		// Example: another player's type 5 city shows info, attack, scout and profile; the
		// player's own city shows only info and bookmark, since occupy is hidden for type 5.
		InfoBtn.SetActive(res != null && type != 11);
		AttackBtn.SetActive(type == 11 || (other && type != 102));
		ScoutBtn.SetActive(other);
		OccupyBtn.SetActive(!other && !mine && type != 11 && type != 102 && type != 5);
		ProfileBtn.SetActive(other && type == 5);
		CollectBtn.SetActive(true);
		SetBtnEnable(_BtnEnable);
	}

	private string GetLandName()
	{
		if (_Res == null)
		{
			return ExlDataMgr.GetText(1064);
		}
		if (_Res.type == 5)
		{
			return string.IsNullOrEmpty(_Res.allianceTag) ? _Res.roleName : "(" + _Res.allianceTag + ")" + _Res.roleName;
		}
		if (_Res.type == 11)
		{
			return ExlField_PirateData.GetPirateFactionByID(_Res.wonderId) + " " + ExlDataMgr.GetText(2147) + _Res.level;
		}
		return ExlField_WorldBuilding.GetBuildingNameByType(_Res.type) + " " + ExlDataMgr.GetText(2147) + _Res.level;
	}

	private static void ShowMiracle(PBRss res)
	{
		if (_MiracleUI == null)
		{
			GameObject prefab = GameAssetCache.LoadPrefab(GameAssetCache.WorldMiralceui, false, true, true) as GameObject;
			GameObject parent = WorldUIMain.Instance != null ? WorldUIMain.Instance.CenterCityUI : null;
			_MiracleUI = NGUITools.AddChild(parent, prefab).GetComponent<WorldMiralceUI>();
		}
		_MiracleUI.gameObject.SetActive(true);
		_MiracleUI.InitMiracle(res);
	}

	/// <summary>
	/// A guide lets the buttons be pressed only when it allows it.
	/// </summary>
	public void SetBtnEnable(bool enable)
	{
		_BtnEnable = enable;
		GameObject[] buttons = new GameObject[] { InfoBtn, AttackBtn, ScoutBtn, OccupyBtn, ProfileBtn, CollectBtn };
		for (int i = 0; i < buttons.Length; i++)
		{
			// Only the collider is toggled, so a disabled button stays visible but takes no
			// clicks.
			BoxCollider box = buttons[i].GetComponent<BoxCollider>();
			if (box != null)
			{
				box.enabled = enable;
			}
		}
	}

	private void Close()
	{
		gameObject.SetActive(false);
	}

	private void OnInfo(GameObject go)
	{
		if (_Res == null)
		{
			return;
		}
		// Each handler hides the panel before calling WorldUIMain, so the window the call opens
		// comes up with this panel gone.
		Close();
		if (_Res.type == 5)
		{
			WorldUIMain.Instance.WorldCityInfoLocal(_Land);
		}
		else
		{
			WorldUIMain.Instance.WorldResInfoLocal(_Land);
		}
	}

	private void OnAttack(GameObject go)
	{
		Close();
		// _Res is set here: AttackBtn only shows for type 11 or another player's tile, and both
		// need a res.
		WorldUIMain.Instance.OnWorldAttack(_Res, _Land.xIndex, _Land.yIndex);
	}

	private void OnScout(GameObject go)
	{
		Close();
		// A level of -1 makes WorldScoutUI leave its level text empty.
		WorldUIMain.Instance.OnWorldScout(_Land.xIndex, _Land.yIndex, false, _Res != null ? _Res.level : -1, _Res != null ? _Res.roleId : 0);
	}

	private void OnOccupy(GameObject go)
	{
		Close();
		WorldUIMain.Instance.OnOccupy(_Land);
	}

	private void OnProfile(GameObject go)
	{
		Close();
		// ProfileBtn only shows for another player's type 5 tile, so _Res is set here.
		WorldUIMain.Instance.OnProfile(_Res.roleId, 0, _Land);
	}

	private void OnCollect(GameObject go)
	{
		Close();
		// The bookmark takes land coordinates, where attack and scout take unit indices.
		WorldUnit point = World.TransformUnitToLand(_Land.xIndex, _Land.yIndex);
		WorldUIMain.Instance.OnCollect(point.x, point.y, GetLandName());
	}
}
