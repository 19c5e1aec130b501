using System.Collections.Generic;
using net_pb;
using UnityEngine;

/// <summary>
/// The wonders (miracles): the great wonder in the middle of the map (type 4, MriacleWorld) and
/// the small ones (type 101), the marches guarding and attacking the great wonder, its battle
/// videos and occupy records, and the titles its holder gives out (MiracleKingInfo holds title 1,
/// the king).
/// </summary>
public class MiracleMgr
{
	public static Color whiteColor = Color.white;
	public static Color blueColor = new Color(0.35f, 0.7f, 1f, 1f);
	public static Color qingseColor = new Color(0f, 1f, 1f, 1f);
	public static Color redColor = Color.red;
	public static Color greenColor = Color.green;
	public static Color chengseColor = new Color(1f, 0.55f, 0f, 1f);

	/// <summary>
	/// The great wonder as the server last sent it; null before any.
	/// </summary>
	public PBRss MriacleWorld;

	/// <summary>
	/// The small wonders by wonder id.
	/// </summary>
	public Dictionary<int, PBRss> MinMiracleList = new Dictionary<int, PBRss>();

	/// <summary>
	/// 0 when the title screen shows the titles, 1 when the king is giving one out.
	/// </summary>
	public int IsOtherInfo;

	/// <summary>
	/// The king's title (title 1) and its holder; null while nobody holds it.
	/// </summary>
	public MiracleNameData MiracleKingInfo;

	/// <summary>
	/// Every title and its holder (roleId 0 when free), from the last title list.
	/// </summary>
	public List<PBTitle> TitleList = new List<PBTitle>();

	/// <summary>
	/// Marches of the holding alliance guarding the wonder and of other alliances attacking it, in
	/// arrival order.
	/// </summary>
	public List<MiracleData> GuardList = new List<MiracleData>();
	public List<MiracleData> ActionList = new List<MiracleData>();

	public List<PBWonderOccupyRecord> OccupyRecords = new List<PBWonderOccupyRecord>();

	private List<PBAttackVideo> _AttackVideoList = new List<PBAttackVideo>();

	/// <summary>
	/// The battle videos of the wonder the history screen asked for; setting it tells the screen.
	/// </summary>
	public List<PBAttackVideo> AttackVideoList
	{
		get { return _AttackVideoList; }
		set
		{
			_AttackVideoList = value != null ? value : new List<PBAttackVideo>();
			LittleLoading.Close();
			Game.S2CMiracleVideoList();
		}
	}

	/// <summary>
	/// A wonder tile changed: the great wonder's state change is told to its screens.
	/// </summary>
	public void UpDateMiracle(PBRss rss)
	{
		if (rss == null)
		{
			return;
		}
		if (rss.type == 4)
		{
			bool changed = MriacleWorld == null || MriacleWorld.state != rss.state || MriacleWorld.allianceId != rss.allianceId;
			MriacleWorld = rss;
			if (changed)
			{
				GuardList.Clear();
				ActionList.Clear();
			}
			Game.S2CMiracleChangeState(rss);
		}
		else if (rss.type == 101)
		{
			MinMiracleList[rss.wonderId] = rss;
		}
	}

	/// <summary>
	/// The whole guard and attack lists of the great wonder.
	/// </summary>
	public void UpDateMiracleData(S2CWonderWarMarch data)
	{
		GuardList.Clear();
		ActionList.Clear();
		foreach (PBMarchInfo march in data.guards)
		{
			UpdataGuard(march);
		}
		foreach (PBMarchInfo march in data.actions)
		{
			UpdataAction(march);
		}
	}

	public void UpdataGuard(PBMarchInfo march)
	{
		UpdateList(GuardList, march);
	}

	public void UpdataAction(PBMarchInfo march)
	{
		UpdateList(ActionList, march);
	}

	/// <summary>
	/// A march left the wonder (went home or the wonder lost its holder).
	/// </summary>
	public void UpdataRemoveData(PBMarchInfo march)
	{
		RemoveFrom(GuardList, march.marchId);
		RemoveFrom(ActionList, march.marchId);
	}

	/// <summary>
	/// Adds or replaces a march in a list; a march that went home (state 6) leaves it. The entries
	/// are linked to their neighbours through LastId and NextId.
	/// </summary>
	private void UpdateList(List<MiracleData> list, PBMarchInfo march)
	{
		if (march.state == 6)
		{
			RemoveFrom(list, march.marchId);
			return;
		}
		for (int i = 0; i < list.Count; i++)
		{
			if (list[i].MriacleMarch.marchId == march.marchId)
			{
				list[i].MriacleMarch = march;
				list[i].AddOrDel = 0;
				return;
			}
		}
		MiracleData item = new MiracleData();
		item.MriacleMarch = march;
		item.AddOrDel = 1;
		item.Fight = march.state == 7 ? 1 : 0;
		list.Add(item);
		Relink(list);
	}

	private void RemoveFrom(List<MiracleData> list, int marchId)
	{
		for (int i = 0; i < list.Count; i++)
		{
			if (list[i].MriacleMarch.marchId == marchId)
			{
				list.RemoveAt(i);
				Relink(list);
				return;
			}
		}
	}

	private void Relink(List<MiracleData> list)
	{
		for (int i = 0; i < list.Count; i++)
		{
			list[i].Index = i;
			list[i].LastId = i > 0 ? list[i - 1].MriacleMarch.marchId : 0;
			list[i].NextId = i < list.Count - 1 ? list[i + 1].MriacleMarch.marchId : 0;
		}
	}

	/// <summary>
	/// The wonder war began or ended: the wonder's new state and holder.
	/// </summary>
	public void UpdataTitleInfo(S2CWonderWar data)
	{
		if (data.wonder != null)
		{
			UpDateMiracle(data.wonder);
		}
	}

	public void InitMinMirackList(S2CMinWonderInfos data)
	{
		MinMiracleList.Clear();
		foreach (PBRss rss in data.wonders)
		{
			MinMiracleList[rss.wonderId] = rss;
		}
	}

	/// <summary>
	/// A small wonder closed: it stays on the list in its closed state (6).
	/// </summary>
	public void MinmiracleCloseMark(int wonderId)
	{
		PBRss rss;
		if (MinMiracleList.TryGetValue(wonderId, out rss))
		{
			rss.state = 6;
		}
	}

	public void OccupyRecordList(List<PBWonderOccupyRecord> records)
	{
		OccupyRecords.Clear();
		OccupyRecords.AddRange(records);
	}

	/// <summary>
	/// The title list: who holds each title. The king (title 1) is kept in MiracleKingInfo, and
	/// the screens that show titles are told.
	/// </summary>
	public void SetNameList(S2CTitles titles)
	{
		TitleList.Clear();
		TitleList.AddRange(titles.titles);
		MiracleKingInfo = null;
		foreach (PBTitle title in titles.titles)
		{
			if (title.title == 1 && title.roleId > 0)
			{
				MiracleKingInfo = new MiracleNameData();
				MiracleKingInfo.MiracleKingInfo = title;
			}
		}
		Game.S2CGetTitleInfo(titles);
	}

	/// <summary>
	/// The holder of a title; null when it is free.
	/// </summary>
	public PBTitle GetTitleHolder(int titleId)
	{
		for (int i = 0; i < TitleList.Count; i++)
		{
			if (TitleList[i].title == titleId && TitleList[i].roleId > 0)
			{
				return TitleList[i];
			}
		}
		return null;
	}
}
