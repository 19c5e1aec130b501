using System.Collections.Generic;
using net_pb;
using UnityEngine;

/// <summary>
/// The pirates of the world map. The server tells where the pirate camps are (GetPirates) and
/// which camps are cooling down after a fight; the client picks the pirate of each camp (level and
/// variant, one pick a day for the stronghold level, kept in PlayerPrefs under "Pirate"+x+y), finds
/// the camps of the wanted pirates for the pirate finder, and keeps the pirate fleets attacking the
/// player's city.
/// </summary>
public class PirateMgr
{
	/// <summary>
	/// The stronghold level the pirate levels are drawn for, and the level range of its PirateRnd row.
	/// </summary>
	public int StrongHoldLevelForPirate;
	public int Min;
	public int Max;

	/// <summary>
	/// The targets the pirate finder found, one per wanted slot.
	/// </summary>
	public List<FindPirateInfo> info = new List<FindPirateInfo>();

	/// <summary>
	/// How far (in tiles) the finder searched; 0 searches the whole list of camps.
	/// </summary>
	public int FindPirateDis;

	/// <summary>
	/// The wanted pirates by slot key (1 for the first slot): their pirate ids.
	/// </summary>
	public Dictionary<int, int> WantedPirate = new Dictionary<int, int>();

	/// <summary>
	/// Pirate attacks on the player's city that have not landed yet.
	/// </summary>
	public List<PirateAnimationData> PirateAttackList = new List<PirateAnimationData>();

	/// <summary>
	/// Challenges left against pirates, and their cap.
	/// </summary>
	public int AttackEnergy;
	public int AttackEnergyMax;

	/// <summary>
	/// The camps the server told about (units), nearest to the player's city first after Sort.
	/// </summary>
	private List<WorldUnit> _Camps = new List<WorldUnit>();
	private Dictionary<long, bool> _CampKeys = new Dictionary<long, bool>();

	private Dictionary<string, PirateSaveInfo> _Saved = new Dictionary<string, PirateSaveInfo>();
	private Dictionary<long, int> _CDEnd = new Dictionary<long, int>();
	private Dictionary<long, bool> _CDAsked = new Dictionary<long, bool>();
	private WorldUnit _Target;

	private static long Key(int x, int y)
	{
		return ((long)x << 32) | (uint)y;
	}

	private static int Now()
	{
		return (int)(Game.GetServerTimeSeconds() / 1000);
	}

	/// <summary>
	/// Number of pirate variants: the PirateData rows of level 1.
	/// </summary>
	public int PirateKinds
	{
		get
		{
			int count = 0;
			for (int i = 0; i < ExlDataMgr.PirateData.GetRowCount(); i++)
			{
				ExlRow row = ExlDataMgr.PirateData.GetRowByIndex(i);
				if (row != null && (int)row.GetRowField(ExlField_PirateData.Pirate_LV) == 1)
				{
					count++;
				}
			}
			return count;
		}
	}

	/// <summary>
	/// Days since 1970 in server time: the pick of a camp changes with it.
	/// </summary>
	public int GetDay()
	{
		return (int)(Game.GetServerTimeSeconds() / 1000 / 86400);
	}

	/// <summary>
	/// After entering the game: the stronghold level is the highest level of the pirate levels list
	/// (GameConfig tower_opne_pirate_level_Num) the player's base has reached.
	/// </summary>
	public void InitStrongHoldLevel()
	{
		int level = Game.CityMgr.BuildLevel(BuildingType.CVBase);
		string levelIds = ExlField_GameConfig.GetArg1((int)GameConfigEnum.tower_opne_pirate_level_Num);
		int best = 0;
		if (!string.IsNullOrEmpty(levelIds))
		{
			string[] levels = levelIds.Split('|');
			for (int i = 0; i < levels.Length; i++)
			{
				int lv;
				if (int.TryParse(levels[i], out lv) && lv <= level && lv > best)
				{
					best = lv;
				}
			}
		}
		StrongHoldLevelForPirate = best;
		Min = ExlField_PirateRnd.GetMinLevel();
		Max = ExlField_PirateRnd.GetMaxLevel();
	}

	#region Camps

	/// <summary>
	/// Asks the server for the pirate camps around the player's city.
	/// </summary>
	public void SendToGetPirates()
	{
		PBPoint home = Game.Instance.ClientRoleInfo.point;
		if (home == null)
		{
			return;
		}
		GameSendMsg.C2SGetRangePirates(home.x, home.y);
	}

	/// <summary>
	/// The pirate camps around the player's city: they become pirate tiles (land type 11) of the map.
	/// </summary>
	public void GetPirates(S2CRangePirate list)
	{
		_Camps.Clear();
		_CampKeys.Clear();
		foreach (PBPoint point in list.points)
		{
			WorldUnit unit = World.TransformLandToUnit(point.x, point.y);
			_Camps.Add(unit);
			_CampKeys[Key(unit.x, unit.y)] = true;
		}
		Sort(false);
		if (World.Instance != null)
		{
			World.Instance.RefreshTerrain();
		}
	}

	public bool IsPirateCamp(int x, int y)
	{
		return _CampKeys.ContainsKey(Key(x, y));
	}

	/// <summary>
	/// Orders the camps by distance to the player's city, nearest first (farthest first when
	/// descending).
	/// </summary>
	public void Sort(bool descending)
	{
		PBPoint home = Game.Instance.ClientRoleInfo.point;
		if (home == null)
		{
			return;
		}
		WorldUnit homeUnit = World.TransformLandToUnit(home.x, home.y);
		_Camps.Sort(delegate (WorldUnit a, WorldUnit b)
		{
			int da = World.GetDistance(a.x, a.y, homeUnit.x, homeUnit.y);
			int db = World.GetDistance(b.x, b.y, homeUnit.x, homeUnit.y);
			return descending ? db.CompareTo(da) : da.CompareTo(db);
		});
	}

	/// <summary>
	/// The player's city moved: the targets found from the old place are searched again.
	/// </summary>
	public void TelePort()
	{
		for (int i = 0; i < info.Count; i++)
		{
			info[i].Geted = false;
		}
	}

	/// <summary>
	/// A pirate rss for the camp on a tile, so the tile can be selected and attacked like a
	/// building (type 11, the camp's pirate level).
	/// </summary>
	public PBRss GetPirateRss(WorldLandData land)
	{
		PirateSaveInfo pirate = GetPirateOnTile(land.xIndex, land.yIndex);
		PBRss rss = new PBRss();
		rss.type = 11;
		rss.level = pirate.Level;
		rss.wonderId = pirate.num * 21 + pirate.Level;
		WorldUnit point = World.TransformUnitToLand(land.xIndex, land.yIndex);
		rss.point = new PBPoint();
		rss.point.x = point.x;
		rss.point.y = point.y;
		return rss;
	}

	#endregion

	#region Picks

	public PirateSaveInfo GetADictionary(string key)
	{
		PirateSaveInfo saved;
		_Saved.TryGetValue(key, out saved);
		return saved;
	}

	/// <summary>
	/// Keeps the pick of a camp for today and this stronghold level, in memory and in PlayerPrefs.
	/// </summary>
	public void SavePirateInfo(int x, int y, int level, int num)
	{
		string key = "Pirate" + x + y;
		PirateSaveInfo saved = new PirateSaveInfo();
		saved.Level = level;
		saved.num = num;
		saved.StrongholdLevel = StrongHoldLevelForPirate;
		saved.DayTime = GetDay();
		_Saved[key] = saved;
		PlayerPrefs.SetString(key, "{\"level\":" + level + ",\"num\":" + num + ",\"StrongholdLevel\":" + saved.StrongholdLevel + ",\"DayTime\":" + saved.DayTime + "}");
	}

	/// <summary>
	/// Today's pirate of a camp: the kept pick, or a new one drawn the way the tile draws it.
	/// </summary>
	public PirateSaveInfo GetPirateOnTile(int x, int y)
	{
		PirateSaveInfo saved = GetADictionary("Pirate" + x + y);
		if (saved != null && saved.StrongholdLevel == StrongHoldLevelForPirate && saved.DayTime == GetDay() && saved.Level > 0)
		{
			return saved;
		}
		int level = WorldLandObj.GetPirateLevel(Min, Max);
		if (level == 0)
		{
			level = 5;
		}
		int num = WorldLandObj.GetPirateNum(level);
		if (num >= PirateKinds)
		{
			num = 0;
		}
		SavePirateInfo(x, y, level, num);
		return GetADictionary("Pirate" + x + y);
	}

	/// <summary>
	/// The nearest camp (not cooling down) of a pirate. force gives the nearest free camp that
	/// pirate when none has it, so a guide always has a target; without force null is returned.
	/// </summary>
	public WorldUnit GetPirateUnit(int level, int num, bool force)
	{
		for (int i = 0; i < _Camps.Count; i++)
		{
			WorldUnit unit = _Camps[i];
			if (GetCountDown(unit.x, unit.y) > 0)
			{
				continue;
			}
			PirateSaveInfo pirate = GetPirateOnTile(unit.x, unit.y);
			if (pirate.Level == level && pirate.num == num)
			{
				return unit;
			}
		}
		if (!force)
		{
			return null;
		}
		for (int i = 0; i < _Camps.Count; i++)
		{
			WorldUnit unit = _Camps[i];
			if (GetCountDown(unit.x, unit.y) <= 0)
			{
				SavePirateInfo(unit.x, unit.y, level, num);
				return unit;
			}
		}
		return null;
	}

	/// <summary>
	/// A camp near the map cell x, y when no camp has the pirate asked for: one of the three free
	/// ones nearest to it.
	/// </summary>
	public WorldUnit GetRandomPriate(int x, int y)
	{
		List<WorldUnit> free = new List<WorldUnit>();
		for (int i = 0; i < _Camps.Count; i++)
		{
			if (GetCountDown(_Camps[i].x, _Camps[i].y) <= 0)
			{
				free.Add(_Camps[i]);
			}
		}
		if (free.Count == 0)
		{
			return null;
		}
		free.Sort(delegate (WorldUnit a, WorldUnit b)
		{
			return World.GetDistance(a.x, a.y, x, y).CompareTo(World.GetDistance(b.x, b.y, x, y));
		});
		return free[Random.Range(0, Mathf.Min(3, free.Count))];
	}

	/// <summary>
	/// Moves the map onto a pirate camp, which blinks when the move ends; while the map is hidden
	/// (the tap came from the city), once it is shown.
	/// </summary>
	public void SetTargetPirate(WorldUnit unit)
	{
		_Target = unit;
		ShowTargetPirate();
	}

	/// <summary>
	/// The move to the camp SetTargetPirate chose, when the map is shown; World.DisplayWorld calls it.
	/// </summary>
	public void ShowTargetPirate()
	{
		if (_Target == null || World.Instance == null || !World.Instance.gameObject.activeInHierarchy)
		{
			return;
		}
		WorldUnit unit = _Target;
		_Target = null;
		World.Instance.ShowEffectWhenMoveEnd(unit);
		World.Instance.GotoPositionByUnit(unit.x, unit.y, true, false, 0.5f);
	}

	#endregion

	#region Pirate finder

	/// <summary>
	/// The finder's slots for this search; the ones not reusing a point (Geted false) get one in
	/// FindPirateTarget.
	/// </summary>
	public void StartFindPirate(List<FindPirateInfo> findinfo)
	{
		info = findinfo;
	}

	/// <summary>
	/// Gives each slot the nearest camp holding its pirate (level and variant), skipping camps on
	/// cooldown and camps already given to another slot, so two slots wanting the same pirate get
	/// two camps.
	/// </summary>
	public void FindPirateTarget()
	{
		Dictionary<long, bool> used = new Dictionary<long, bool>();
		for (int i = 0; i < info.Count; i++)
		{
			if (info[i].Geted && info[i].unit != null)
			{
				used[Key(info[i].unit.x, info[i].unit.y)] = true;
			}
		}
		PBPoint home = Game.Instance.ClientRoleInfo.point;
		WorldUnit homeUnit = home != null ? World.TransformLandToUnit(home.x, home.y) : null;
		for (int i = 0; i < info.Count; i++)
		{
			FindPirateInfo slot = info[i];
			if (slot.Geted)
			{
				continue;
			}
			for (int j = 0; j < _Camps.Count; j++)
			{
				WorldUnit unit = _Camps[j];
				if (used.ContainsKey(Key(unit.x, unit.y)) || GetCountDown(unit.x, unit.y) > 0)
				{
					continue;
				}
				if (FindPirateDis > 0 && homeUnit != null && World.GetDistance(unit.x, unit.y, homeUnit.x, homeUnit.y) > FindPirateDis)
				{
					continue;
				}
				PirateSaveInfo pirate = GetPirateOnTile(unit.x, unit.y);
				if (pirate.Level != slot.FindPirateLevel || pirate.num != slot.num)
				{
					continue;
				}
				slot.unit = new WorldUnit(unit.x, unit.y);
				slot.Geted = true;
				used[Key(unit.x, unit.y)] = true;
				break;
			}
		}
	}

	public void InitWantedPirateAll(PBIntMap wanted)
	{
		WantedPirate.Clear();
		if (wanted != null)
		{
			foreach (PBIntKeyValue one in wanted.entry)
			{
				WantedPirate[one.key] = one.value;
			}
		}
		Game.S2CWantedPirateUpdate();
	}

	public void InitWantedPirate(PBIntKeyValue one)
	{
		WantedPirate[one.key] = one.value;
		Game.S2CWantedPirateUpdate();
	}

	/// <summary>
	/// The pirate id wanted in a slot (key 1 for the first); 0 when none.
	/// </summary>
	public int GetPirateIdByKey(int key)
	{
		int id;
		WantedPirate.TryGetValue(key, out id);
		return id;
	}

	#endregion

	#region Cooldowns

	/// <summary>
	/// Seconds until a camp can be attacked again; 0 when it is free.
	/// </summary>
	public int GetCountDown(int x, int y)
	{
		int end;
		if (!_CDEnd.TryGetValue(Key(x, y), out end))
		{
			return 0;
		}
		int left = end - Now();
		return left > 0 ? left : 0;
	}

	/// <summary>
	/// Asks the server once for the cooldown of a camp the map shows.
	/// </summary>
	public void ContainPirateCDAndSendMessage(int x, int y)
	{
		long key = Key(x, y);
		if (_CDAsked.ContainsKey(key) || _CDEnd.ContainsKey(key))
		{
			return;
		}
		_CDAsked[key] = true;
		WorldUnit land = World.TransformUnitToLand(x, y);
		PBPoint point = new PBPoint();
		point.x = land.x;
		point.y = land.y;
		List<PBPoint> points = new List<PBPoint>();
		points.Add(point);
		GameSendMsg.C2SPirateStateCDs(points);
	}

	public void AllPirateCD(S2CPirateCDs all)
	{
		_CDEnd.Clear();
		foreach (S2CPirateCD one in all.cds)
		{
			SetCD(one);
		}
	}

	public void OnePirateCD(S2CPirateCD one)
	{
		SetCD(one);
	}

	public void OnePirateCDEnd(PBPoint point)
	{
		WorldUnit unit = World.TransformLandToUnit(point.x, point.y);
		_CDEnd.Remove(Key(unit.x, unit.y));
		RedrawTile(unit);
	}

	private void SetCD(S2CPirateCD one)
	{
		if (one.point == null)
		{
			return;
		}
		WorldUnit unit = World.TransformLandToUnit(one.point.x, one.point.y);
		_CDEnd[Key(unit.x, unit.y)] = one.endTime;
		RedrawTile(unit);
	}

	private void RedrawTile(WorldUnit unit)
	{
		if (World.Instance == null)
		{
			return;
		}
		WorldLandData land = World.Instance.GetWorldLandData(unit.x, unit.y, false);
		if (land != null && land.worldLandObj != null)
		{
			land.worldLandObj.SetTexture(land);
		}
	}

	#endregion

	#region Attacks on the player

	/// <summary>
	/// A pirate fleet sails at the player's city (or one ended: endTime already passed).
	/// </summary>
	public void SomeOneAttackMe(S2CPirate pirate)
	{
		RemoveLanded();
		if (pirate.endTime > Now())
		{
			PirateAnimationData attack = new PirateAnimationData();
			attack.Info = pirate;
			PirateAttackList.Add(attack);
			if (World.Instance != null)
			{
				World.Instance.AddPirateAttack(pirate);
			}
		}
		Game.S2CPirateAttack();
	}

	public List<PirateAnimationData> GetPirateAttackList()
	{
		RemoveLanded();
		return PirateAttackList;
	}

	private void RemoveLanded()
	{
		int now = Now();
		for (int i = PirateAttackList.Count - 1; i >= 0; i--)
		{
			if (PirateAttackList[i].Info.endTime <= now)
			{
				PirateAttackList.RemoveAt(i);
			}
		}
	}

	public void InitAttackPirateEnergy(S2CPhysicqueInfo energy)
	{
		AttackEnergy = energy.cur;
		AttackEnergyMax = energy.max;
	}

	#endregion
}
