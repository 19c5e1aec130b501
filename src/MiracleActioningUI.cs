/*
 * Shows the great wonder's holder, the number of guarding and attacking marches, and one row per
 * march. The rows come from MiracleMgr's GuardList and ActionList. The panel refreshes on each
 * march change or wonder state change it hears while enabled. It stays empty until InitMiracleRss
 * or a state event gives it a tile.
 */
using System.Collections.Generic;
using net_pb;
using UnityEngine;

/// <summary>
/// The wonder while it is being fought for (state 3): its holder, the marches guarding it and the
/// ones attacking it (MiracleMgr's lists), and the way to its battle history.
/// </summary>
public class MiracleActioningUI : ComponentBase
{
	public UILabel HolderLabel;
	public UILabel GuardCountLabel;
	public UILabel ActionCountLabel;
	public UIGrid GuardGrid;
	public UIGrid ActionGrid;

	private PBRss _Rss;
	private List<GameObject> _GuardRows = new List<GameObject>();
	private List<GameObject> _ActionRows = new List<GameObject>();

	void OnEnable()
	{
		// These handlers are added only while the panel is enabled, and OnDisable removes the same
		// pair, so a hidden panel does not rebuild its rows.
		Game.Instance.S2CPlayerMarchChangeEvt += OnMarchChange;
		Game.Instance.OnS2CMiracleChangeStateEvt += OnChangeState;
	}

	void OnDisable()
	{
		Game.Instance.S2CPlayerMarchChangeEvt -= OnMarchChange;
		Game.Instance.OnS2CMiracleChangeStateEvt -= OnChangeState;
	}

	public void InitMiracleRss(PBRss rss)
	{
		_Rss = rss;
		Refresh();
	}

	private void OnMarchChange(PBMarchInfo march)
	{
		Refresh();
	}

	private void OnChangeState(PBRss rss)
	{
		_Rss = rss;
		Refresh();
	}

	private void Refresh()
	{
		// A march event that arrives before any tile is known is ignored.
		if (_Rss == null)
		{
			return;
		}
		// An allianceId of 0 means nobody holds the wonder, so the label is blank; tag X and name
		// Y give "(X)Y".
		HolderLabel.text = _Rss.allianceId == 0 ? string.Empty : "(" + _Rss.allianceTag + ")" + _Rss.allianceName;
		GuardCountLabel.text = Game.MiracleMgr.GuardList.Count.ToString();
		ActionCountLabel.text = Game.MiracleMgr.ActionList.Count.ToString();
		FillRows(GuardGrid, _GuardRows, Game.MiracleMgr.GuardList);
		FillRows(ActionGrid, _ActionRows, Game.MiracleMgr.ActionList);
	}

	private static void FillRows(UIGrid grid, List<GameObject> rows, List<MiracleData> list)
	{
		// Rows are reused rather than destroyed: with 5 rows and 3 marches, rows 3 and 4 stay
		// hidden; with 3 rows and 5 marches, two are added.
		for (int i = 0; i < rows.Count; i++)
		{
			rows[i].SetActive(false);
		}
		GameObject prefab = GameAssetCache.LoadPrefab(GameAssetCache.MiracleActionTitleInfoPre, false, true, true) as GameObject;
		for (int i = 0; i < list.Count; i++)
		{
			GameObject row;
			if (i < rows.Count)
			{
				row = rows[i];
				row.SetActive(true);
			}
			else
			{
				row = NGUITools.AddChild(grid.gameObject, prefab);
				rows.Add(row);
			}
			// This takes the first label under the row, counting inactive ones; if the prefab has
			// none, a label is added to the row itself.
			UILabel label = row.GetComponentInChildren<UILabel>(true);
			if (label == null)
			{
				label = row.AddComponent<UILabel>();
			}
			PBMarchInfo march = list[i].MriacleMarch;
			string owner = string.IsNullOrEmpty(march.originAllianceTag) ? march.heroName : "(" + march.originAllianceTag + ")" + march.heroName;
			label.text = owner + " " + GameCoinUtil.ToQianFenHaoString(WorldUIMain.GetTroopsNum(march.troop));
		}
		grid.Reposition();
	}

	/// <summary>
	/// The battle history of the wonder, over this panel.
	/// </summary>
	public void OnHistory()
	{
		ComponentBase comp = WorldUIMain.Instance.OpenWindowsBase(GameAssetCache.MiracleHistoryUIPre, false);
		MiracleHistoryUI history = comp as MiracleHistoryUI;
		if (history != null)
		{
			history.InitVideoRss(_Rss, this);
		}
	}

	public void Close()
	{
		WorldUIMain.Instance.CloseLastUIPanel();
	}
}
