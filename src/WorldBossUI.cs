using System.Collections.Generic;
using net_pb;
using UnityEngine;

/// <summary>
/// The world boss window: the boss (its WorldBoss row and the server's event), whether it is up
/// and the time to its end (or to its next appearance), the player's attack cooldown, the damage
/// ranking and the history of past bosses; the attack button sends a march at it.
/// </summary>
public class WorldBossUI : ComponentBase
{
	public UILabel NameLabel;
	public UILabel StateLabel;
	public UILabel TimeLabel;
	public UILabel CDLabel;
	public UILabel KillerLabel;
	public GameObject AttackBtn;
	public UITable RankTable;
	public UITable HistoryTable;

	private ExlRow _Line;
	private BossState _State;
	private PBWorldBoss _Boss;
	private PBPoint _Point;
	private float _EndTime;
	private List<WorldBossHistroyItem> _RankRows = new List<WorldBossHistroyItem>();
	private List<WorldBossHistroyItem> _HistoryRows = new List<WorldBossHistroyItem>();

	void OnEnable()
	{
		Game.Instance.S2CWorldBossRankingEve += OnRanking;
		Game.Instance.S2CWorldBossHistroyEve += OnHistory;
		Game.Instance.S2CUpdateWorldBossActivityEve += OnBossUpdate;
		Game.Instance.S2CUpdateWorldBossCDEve += OnCD;
	}

	void OnDisable()
	{
		Game.Instance.S2CWorldBossRankingEve -= OnRanking;
		Game.Instance.S2CWorldBossHistroyEve -= OnHistory;
		Game.Instance.S2CUpdateWorldBossActivityEve -= OnBossUpdate;
		Game.Instance.S2CUpdateWorldBossCDEve -= OnCD;
	}

	/// <summary>
	/// time is the seconds to the end of the boss (open) or to its next appearance.
	/// </summary>
	public void InitWorldBossUI(ExlRow line, BossState state, PBWorldBoss boss, float time, PBPoint point)
	{
		_Line = line;
		_State = state;
		_Boss = boss;
		_Point = point;
		_EndTime = Time.realtimeSinceStartup + time;
		NameLabel.text = ExlDataMgr.GetTranslation(line.GetRowField(ExlField_WorldBoss.BossName).ToString());
		ShowState();
		ShowCD();
		GameSendMsg.C2SWorldBossRanking(boss.worldBossId);
		GameSendMsg.C2SWorldBossRecords();
	}

	private void ShowState()
	{
		bool open = _State == BossState.BossState_open;
		StateLabel.text = open ? ExlDataMgr.GetText(2000185) : ExlDataMgr.GetText(2000183);
		KillerLabel.text = _Boss != null && !string.IsNullOrEmpty(_Boss.killerName) ? _Boss.killerName : string.Empty;
		AttackBtn.SetActive(open && _Point != null);
	}

	/// <summary>
	/// The longest cooldown among the carriers of the player's fleets; empty when none cools down.
	/// </summary>
	private void ShowCD()
	{
		int cd = 0;
		if (_Boss != null)
		{
			foreach (S2CWarShipFormation formation in Game.DockMgr.WarShipFormation)
			{
				int left = Game.WorldBossMgr.GetWorldBossCDTime(formation.airCraft, _Boss.worldBossId);
				if (left > cd)
				{
					cd = left;
				}
			}
		}
		CDLabel.text = cd > 0 ? cd.ToDayHourMinuteSecondString() : string.Empty;
	}

	void Update()
	{
		int left = (int)(_EndTime - Time.realtimeSinceStartup);
		TimeLabel.text = left > 0 ? left.ToDayHourMinuteSecondString() : string.Empty;
	}

	private void OnBossUpdate(PBWorldBoss boss)
	{
		if (_Boss != null && boss.worldBossId == _Boss.worldBossId)
		{
			_Boss = boss;
			_State = (BossState)boss.state;
			ShowState();
		}
	}

	private void OnCD(PBWorldBossCD cd)
	{
		ShowCD();
	}

	private void OnRanking(S2CCommonRanking ranking)
	{
		for (int i = 0; i < ranking.ranking.Count; i++)
		{
			PBRanker ranker = ranking.ranking[i];
			string who = string.IsNullOrEmpty(ranker.aliance_tag) ? ranker.role_name : "(" + ranker.aliance_tag + ")" + ranker.role_name;
			WorldBossHistroyItem row = GetRow(RankTable, _RankRows, i);
			row.InitCrossWorldHistroyItem((i + 1).ToString(), who, ranker.value.ToString(), i, ranker.role_id == Game.Instance.ClientRoleInfo.role_id, false);
			row.SetRankSpr(i + 1);
		}
		HideRows(_RankRows, ranking.ranking.Count);
		RankTable.Reposition();
	}

	private void OnHistory(PBAllWorldBoss history)
	{
		for (int i = 0; i < history.worldBosses.Count; i++)
		{
			PBWorldBoss boss = history.worldBosses[i];
			string name = ExlField_WorldBoss.GetWorldBossName(boss.gdId);
			string time = Game.FormatTime((long)boss.endTime * 1000, "yyyy-MM-dd HH:mm");
			GetRow(HistoryTable, _HistoryRows, i).InitWorldBossHistroyItem(name, boss.killerName, time, i);
		}
		HideRows(_HistoryRows, history.worldBosses.Count);
		HistoryTable.Reposition();
	}

	private static WorldBossHistroyItem GetRow(UITable table, List<WorldBossHistroyItem> rows, int index)
	{
		if (index < rows.Count)
		{
			rows[index].gameObject.SetActive(true);
			return rows[index];
		}
		GameObject prefab = GameAssetCache.LoadPrefab(GameAssetCache.WorldBossHistroyItemPath, false, true, true) as GameObject;
		WorldBossHistroyItem row = NGUITools.AddChild(table.gameObject, prefab).GetComponent<WorldBossHistroyItem>();
		rows.Add(row);
		return row;
	}

	private static void HideRows(List<WorldBossHistroyItem> rows, int shown)
	{
		for (int i = shown; i < rows.Count; i++)
		{
			rows[i].gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Sends a march at the boss (the boss tile's rss, type 102).
	/// </summary>
	public void OnAttack()
	{
		if (_Point == null || _Boss == null)
		{
			return;
		}
		PBRss rss = new PBRss();
		rss.type = 102;
		rss.wonderId = _Boss.worldBossId;
		rss.point = _Point;
		WorldUnit unit = World.TransformLandToUnit(_Point.x, _Point.y);
		WorldUIMain.Instance.CloseWindowsBase(this);
		WorldUIMain.Instance.OnWorldAttack(rss, unit.x, unit.y);
	}

	public void Close()
	{
		WorldUIMain.Instance.CloseWindowsBase(this);
	}
}
