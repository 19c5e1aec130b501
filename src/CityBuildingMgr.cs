/*
 * Drives one city map slot: it places the slot's GameObject, builds its building or empty-lot
 * visual, name label and queue-timer list, and keeps their badges and effects in step with game
 * state. Awake subscribes to Game events and loads shared prefabs, so it must run before Init,
 * which takes an S2CBuildingInfo, caches it in info and builds or rebuilds the child objects that
 * most other methods then use. Event handlers, the throttled Update loop and role-data changes
 * refresh the label's state buttons through cityTextObjMesh and the timer list through
 * cityBuildingTimeList. Clicks route through OnBuildingClicked or OnSpaceClicked into either an
 * unlock request or the UI panel matching the building type.
 */
using System;
using System.Collections.Generic;
using net_pb;
using UnityEngine;

public class CityBuildingMgr : ComponentBase
{
	/// <summary>
	/// Every handler added here is removed again in OnDestroy. The wound and daily-activity
	/// handlers are added later in Init, only for certain building types, but OnDestroy removes
	/// them for every instance.
	/// </summary>
	public void Awake()
	{
		Singleton<Game>.Instance.QueueTimeFinish += this.OnQueueTimeFinish;
		Singleton<Game>.Instance.QueueTimeUpdate += this.OnQueueTimeUpdate;
		Singleton<Game>.Instance.GetPlane += this.GetPlane;
		Singleton<Game>.Instance.AirItemAdd += this.AirItemAdd;
		Singleton<Game>.Instance.AirItemDelete += this.AirItemDelete;
		Singleton<Game>.Instance.ItemUpdate += this.ItemS2CUpdate;
		Singleton<Game>.Instance.AirOnACChanged += this.AirOnACChanged;
		Singleton<Game>.Instance.ShipFactoryEvt += this.shipUpdate;
		Singleton<Game>.Instance.QueueTimeFinshInMgr += this.BulidQueueUpdate;
		Singleton<Game>.Instance.ResUpdateEvt += this.updateResStateButton;
		Singleton<Game>.Instance.RoleDataUpdateTo += this.UpdateRoleData;
		Singleton<Game>.Instance.MainCityDataEvt += this.UpdateRoleDataAndInitGift;
		// The type-to-panel-prefab table is static, so the first instance to wake builds it and
		// every later instance reuses it. Rows with an empty Prefabs field are skipped.
		// Dictionary.Add throws on a repeated BuildingID, so the Building table must not repeat
		// IDs that have a prefab path.
		if (CityBuildingMgr.cityBuildingDict == null)
		{
			CityBuildingMgr.cityBuildingDict = new Dictionary<BuildingType, string>();
			ExlData building = ExlDataMgr.Building;
			for (int i = 0; i < building.GetRowCount(); i++)
			{
				ExlRow rowByIndex = building.GetRowByIndex(i);
				// The ID cell is turned into text and then parsed, so a cell that is not an
				// integer throws here. The parsed value is cast directly to BuildingType to form
				// the key.
				int key = int.Parse(rowByIndex.GetRowField(ExlField_Building.BuildingID).ToString());
				string text = (string)rowByIndex.GetRowField(ExlField_Building.Prefabs);
				if (!string.IsNullOrEmpty(text))
				{
					CityBuildingMgr.cityBuildingDict.Add((BuildingType)key, text);
				}
			}
		}
		// These two prefabs are instantiated later by Init (the name label) and SetBuildingTime
		// (the timer list), so Init must run after Awake.
		this.citybuildingTextPre = (GameObject)GameAssetCache.LoadPrefab("Prefabs/CityPrefab/CityBuildingText", false, true, true);
		this.citybuildingTimePre = (GameObject)GameAssetCache.LoadPrefab("Prefabs/QueueTimePrefab/ComBuildingTimeList", false, true, true);
	}

	private void OnDestroy()
	{
		Singleton<Game>.Instance.QueueTimeFinish -= this.OnQueueTimeFinish;
		Singleton<Game>.Instance.QueueTimeUpdate -= this.OnQueueTimeUpdate;
		Singleton<Game>.Instance.S2CWoundEvt -= this.OnDockServiceProcess;
		Singleton<Game>.Instance.ActiveDailyScoreEve -= this.OnDockArtiState;
		Singleton<Game>.Instance.ActiveDailyBoxEve -= this.OnDockArtiState;
		Singleton<Game>.Instance.GetPlane -= this.GetPlane;
		Singleton<Game>.Instance.AirItemAdd -= this.AirItemAdd;
		Singleton<Game>.Instance.AirItemDelete -= this.AirItemDelete;
		Singleton<Game>.Instance.ItemUpdate -= this.ItemS2CUpdate;
		Singleton<Game>.Instance.AirOnACChanged -= this.AirOnACChanged;
		Singleton<Game>.Instance.QueueTimeFinshInMgr -= this.BulidQueueUpdate;
		Singleton<Game>.Instance.ShipFactoryEvt -= this.shipUpdate;
		Singleton<Game>.Instance.RoleDataUpdateTo -= this.UpdateRoleData;
		Singleton<Game>.Instance.MainCityDataEvt -= this.UpdateRoleDataAndInitGift;
		Singleton<Game>.Instance.ResUpdateEvt -= this.updateResStateButton;
	}

	/// <summary>
	/// Stops and hides both the unlock and the level-up particle effects, because UnDisplay also
	/// calls UnUpdateEffDisplay.
	/// </summary>
	private void OnDisable()
	{
		this.UnDisplay();
	}

	/// <summary>
	/// Start-time refresh of role-data driven lock states. It returns at once if Init has not yet
	/// supplied info.
	/// </summary>
	private void Start()
	{
		this.UpdateRoleData();
	}

	/// <summary>
	/// _unlock holds the unlock value from the last Init; only the value 1 counts as unlocked.
	/// </summary>
	public bool GetIfUnlock()
	{
		return this._unlock == 1;
	}

	public S2CBuildingInfo BuildingInfo
	{
		get
		{
			return this.info;
		}
	}

	public ResourceMgr ResMgr
	{
		get
		{
			return this._resMgr;
		}
	}

	/// <summary>
	/// Runs when any queue finishes. It does nothing until a timer list exists and holds entries.
	/// It then drops this list's entries whose type matches the finished queue, except type 1
	/// entries, which BulidQueueUpdate handles by slot index.
	/// </summary>
	private void OnQueueTimeFinish(QueueTimeType type)
	{
		if (this.cityBuildingTimeList == null || this.cityBuildingTimeList.TotalInfoList == null || this.cityBuildingTimeList.TotalInfoList.Count == 0)
		{
			return;
		}
		// A finished forging queue can re-enable the aircraft badge, so GetPlane re-checks it
		// before the list is pruned.
		if (type == QueueTimeType.QUEUE_FORGING)
		{
			this.GetPlane();
		}
		for (int i = 0; i < this.cityBuildingTimeList.TotalInfoList.Count; i++)
		{
			if (this.cityBuildingTimeList.TotalInfoList[i].type != 1 && this.cityBuildingTimeList.TotalInfoList[i].type == (int)type)
			{
				this.cityBuildingTimeList.TotalInfoList.Remove(this.cityBuildingTimeList.TotalInfoList[i]);
			}
		}
		// The research building (Type 6) rebuilds its rotating timer display from the remaining
		// science queues.
		if (type == QueueTimeType.QUEUE_SCIENCE && this.Type == 6)
		{
			this.InitResearChQueuetime();
		}
	}

	/// <summary>
	/// Handles a finished queue that is identified by slot: only entries whose type is 1, matches
	/// the queue type and has the same index are removed.
	/// </summary>
	private void BulidQueueUpdate(QueueTimeType type, int indId, PBQueueTimeInfo info)
	{
		if (this.cityBuildingTimeList == null || this.cityBuildingTimeList.TotalInfoList == null || this.cityBuildingTimeList.TotalInfoList.Count == 0)
		{
			return;
		}
		for (int i = 0; i < this.cityBuildingTimeList.TotalInfoList.Count; i++)
		{
			if (this.cityBuildingTimeList.TotalInfoList[i].type == 1 && this.cityBuildingTimeList.TotalInfoList[i].type == (int)type && this.cityBuildingTimeList.TotalInfoList[i].index == indId)
			{
				// The fourth argument of the entry decides which free-speed-up flag on QueueTimeUI
				// to clear: 1 clears freeBtone and 2 clears freeBttwo. The argument must be
				// numeric or int.Parse throws.
				if (int.Parse(this.cityBuildingTimeList.TotalInfoList[i].args.values[3]) == 1)
				{
					if (QueueTimeUI.Instance != null)
					{
						QueueTimeUI.Instance.freeBtone = false;
					}
				}
				else if (int.Parse(this.cityBuildingTimeList.TotalInfoList[i].args.values[3]) == 2)
				{
					if (QueueTimeUI.Instance != null)
					{
						QueueTimeUI.Instance.freeBttwo = false;
					}
				}
				this.cityBuildingTimeList.TotalInfoList.Remove(this.cityBuildingTimeList.TotalInfoList[i]);
			}
		}
	}

	/// <summary>
	/// The latest update is kept in tempTimeInfo and then sent to ShowBuildingTimeList, which
	/// decides whether it belongs to this building.
	/// </summary>
	private void OnQueueTimeUpdate(PBQueueTimeInfo ays)
	{
		this.tempTimeInfo = ays;
		// Queue type 9 also refreshes the aircraft badge through GetPlane.
		if (ays.type == 9)
		{
			this.GetPlane();
		}
		this.ShowBuildingTimeList(this.tempTimeInfo);
	}

	/// <summary>
	/// Can be called many times with fresh server data. It compares the new data with the cached
	/// _level, _state, _unlock and Type to decide whether to rebuild the visual, play effects or
	/// just refresh badges.
	/// </summary>
	public void Init(S2CBuildingInfo buildingInfo)
	{
		// Type 15 is gated by IfShow. While the gate is closed the object is hidden, but the
		// identity fields are still stored so that UpdateRoleDataAndInitGift can call Init again
		// with the stored info once the gate opens. Nothing else is created in that case.
		if (buildingInfo.type == 15)
		{
			if (!this.IfShow())
			{
				base.gameObject.SetActive(false);
				this.info = buildingInfo;
				this.ID = buildingInfo.id;
				this.Type = buildingInfo.type;
				this._state = buildingInfo.state;
				this._level = buildingInfo.level;
				this._unlock = buildingInfo.unlock;
				return;
			}
			base.gameObject.SetActive(true);
		}
		this.info = buildingInfo;
		this.ID = buildingInfo.id;
		// Prerequisites come from the CitySpace row keyed by the slot id. If there is no row they
		// keep their last values, which start at -1.
		ExlRow rowById = ExlDataMgr.CitySpace.GetRowById(this.ID);
		if (rowById != null)
		{
			this.needBuildingId = (int)rowById.GetRowField(ExlField_CitySpace.NeedBuildingId);
			this.needBuildingLv = (int)rowById.GetRowField(ExlField_CitySpace.NeedBuildingLv);
			this.NeedQuest = (int)rowById.GetRowField(ExlField_CitySpace.NeedQuest);
		}
		bool flag = false;
		// flag records whether anything visible changed. Before the first Init, _level and _state
		// are -1, so any non-negative level or state from the server sets it.
		if (this.Type != buildingInfo.type || this._level != buildingInfo.level || this._state != buildingInfo.state || this._unlock != buildingInfo.unlock)
		{
			flag = true;
		}
		this._IsLevelUped = false;
		// A level-up needs a known earlier level, a strict increase, a nonzero new level and a
		// nonzero type. Example: a cached _level of 2 and an incoming level of 3 set _IsLevelUped.
		// The first Init, with _level still -1, never does.
		if (this._level > -1 && this._level < buildingInfo.level && buildingInfo.level != 0 && buildingInfo.type != 0)
		{
			this._IsLevelUped = true;
		}
		this.Type = buildingInfo.type;
		this._state = buildingInfo.state;
		if (flag)
		{
			// The first time flag is set, the power effect is consumed without playing. Later
			// changes play it only when the level rose and guide 1 is not running.
			if (this.isFirstPowerEffect)
			{
				this.isFirstPowerEffect = false;
			}
			else if (this._level < this.info.level && PowerBtnUI.Instance != null && UIGuideMgr.Instance != null && UIGuideMgr.Instance.GuideId != 1)
			{
				PowerBtnUI.Instance.PlayAddEffect();
			}
		}
		this._level = buildingInfo.level;
		this._unlock = buildingInfo.unlock;
		this.citySpaceline = ExlDataMgr.CitySpace.GetRowById(buildingInfo.id);
		if (this.citySpaceline != null)
		{
			// BuildingTextPos is expected as "x,y". The label is created and placed only when the
			// text splits into exactly two parts, and float.Parse throws on a non-numeric part.
			string[] array = this.citySpaceline.GetRowField(ExlField_CitySpace.BuildingTextPos).ToString().Split(new char[]
			{
				','
			});
			// Type 34 initialises its animation without starting playback. All other types use
			// InitAnim. The second argument is true only when the building is unlocked.
			if (this.Type == 34)
			{
				this.AnimationResCtrl.InitAnimNoInitPlay(this.citySpaceline.GetRowField(ExlField_CitySpace.AnimIds).ToString(), buildingInfo.unlock == 1);
			}
			else
			{
				this.AnimationResCtrl.InitAnim(this.citySpaceline.GetRowField(ExlField_CitySpace.AnimIds).ToString(), buildingInfo.unlock == 1);
			}
			if (array.Length == 2)
			{
				float x = float.Parse(array[0]);
				float y = float.Parse(array[1]);
				// The label object is created once and reused by later Init calls; only its
				// position and content are refreshed.
				if (this.cityTextobj == null)
				{
					this.cityTextobj = NGUITools.AddChild(base.gameObject, this.citybuildingTextPre);
				}
				if (this.cityTextobj != null)
				{
					// Depth and transform depend on the type. Empty lots move the label 17 units
					// down. Type 15 hands positioning to CityBuildingText, so it fetches that
					// component early.
					if (buildingInfo.type == 14)
					{
						this.cityTextobj.transform.localPosition = new Vector3(x, y, 4f);
					}
					else if (buildingInfo.type == 13)
					{
						this.cityTextobj.transform.localPosition = new Vector3(x, y, 20f);
						this.cityTextobj.transform.localEulerAngles = new Vector3(25f, 45f, 26f);
						this.cityTextobj.transform.localScale = new Vector3(1.2f, 1.2f, 1.2f);
					}
					else if (buildingInfo.type == 1)
					{
						this.cityTextobj.transform.localPosition = new Vector3(x, y, 5f);
					}
					else if (buildingInfo.type == 4)
					{
						this.cityTextobj.transform.localPosition = new Vector3(x, y, 8f);
					}
					else if (buildingInfo.type == 15)
					{
						if (this.cityTextObjMesh == null)
						{
							this.cityTextObjMesh = this.cityTextobj.GetComponent<CityBuildingText>();
						}
						this.cityTextObjMesh.InitNoLiveGiftPosition(x, y);
					}
					else if (buildingInfo.is_empty)
					{
						this.cityTextobj.transform.localPosition = new Vector3(x, y - 17f, 15f);
					}
					else
					{
						this.cityTextobj.transform.localPosition = new Vector3(x, y, 15f);
					}
					if (this.cityTextObjMesh == null)
					{
						this.cityTextObjMesh = this.cityTextobj.GetComponent<CityBuildingText>();
					}
					// An empty lot on SpaceType 4 initialises the label with the final flag set
					// and leaves its state button alone. Every other case initialises normally and
					// then clears the state button.
					if ((int)this.citySpaceline.GetRowField(ExlField_CitySpace.SpaceType) == 4 && buildingInfo.is_empty)
					{
						this.cityTextObjMesh.Init(buildingInfo, buildingInfo.type, buildingInfo.level, buildingInfo.unlock, true);
					}
					else
					{
						this.cityTextObjMesh.Init(buildingInfo, buildingInfo.type, buildingInfo.level, buildingInfo.unlock, false);
						this.cityTextObjMesh.InitBuildingState(false, this.info.type, this.info.id);
					}
					// The JudgeJfInView component is added to the label only once.
					if (this._JudgeViewText == null)
					{
						this._JudgeViewText = this.cityTextobj.AddComponent<JudgeJfInView>();
					}
				}
			}
			// Slots with SpaceType -1 and the listed special types get no timer list. For the
			// rest, SetBuildingTime creates the list and every current queue entry is replayed
			// through ShowBuildingTimeList, so running timers for this slot show up at once.
			int num = (int)this.citySpaceline.GetRowField(ExlField_CitySpace.SpaceType);
			if (num != -1 && this.Type != 13 && this.Type != 15 && this.Type != 14 && this.Type != 16 && this.Type != 34 && this.Type != 35 && this.Type != 17)
			{
				this.SetBuildingTime();
				foreach (PBQueueTimeInfo info in Game.QueTimeMgr.QueueTimeList)
				{
					this.ShowBuildingTimeList(info);
				}
			}
			// spaceType is passed to the building list when an empty lot is clicked.
			this.spaceType = (int)this.citySpaceline.GetRowField(ExlField_CitySpace.SpaceType);
			if (this.citySpaceline == null)
			{
				return;
			}
			// The coordinates are unboxed straight to float, so these CitySpace cells must hold
			// float values or the cast throws. The slot sits at a fixed depth of 90.
			float x2 = (float)this.citySpaceline.GetRowField(ExlField_CitySpace.CoordinateX);
			float currentY = (float)this.citySpaceline.GetRowField(ExlField_CitySpace.CoordinateY);
			this.CurrentY = (float)this.citySpaceline.GetRowField(ExlField_CitySpace.CoordinateY);
			Vector3 localPosition = new Vector3(x2, currentY, 90f);
			base.gameObject.transform.localPosition = localPosition;
		}
		// The visual is rebuilt when none exists yet, when the lot changes between empty and
		// built, or when the type differs from _Type. _Type tracks the built visual on its own
		// because Type was already overwritten above.
		if (this._BuildGo == null || buildingInfo.is_empty != this._is_empty || this._Type != buildingInfo.type)
		{
			// The old visual's in-view tracker is taken out of CityMainManager before the object
			// it watches is destroyed.
			if (this._JudgeViewBuildRes != null)
			{
				CityMainManager.Instance._JudgeIfInViewCtrl.RemoveJudegeIfInView(this._JudgeViewBuildRes);
				this._JudgeViewBuildRes = null;
			}
			UnityEngine.Object.Destroy(this._BuildGo);
			// _resMgr is cleared so that SetAnimationClip creates a new ResourceMgr on the new
			// object, and flag is forced so that the resource is attached below.
			this._resMgr = null;
			flag = true;
			if (buildingInfo.is_empty)
			{
				// Empty lots and types 10 to 12 load the same prefab, but an empty lot routes
				// clicks to OnSpaceClicked and the others to OnBuildingClicked.
				this._BuildGo = this.SetEmptyLand();
			}
			else if (this.Type == 13)
			{
				this._BuildGo = this.CreateActivityBuild();
			}
			else if (this.Type == 15)
			{
				this._BuildGo = this.CreateLiveGiftBuild();
			}
			else if (this.Type == 10 || this.Type == 11 || this.Type == 12)
			{
				this._BuildGo = this.CreateOutCityBuilding();
			}
			else if (this.Type == 35)
			{
				this._BuildGo = this.CreateArmTowerBuilding();
			}
			else if (this.Type == 17)
			{
				this._BuildGo = this.CreateStroeBuilding();
			}
			else
			{
				this._BuildGo = this.CreateCommonBuilding();
			}
			this._is_empty = buildingInfo.is_empty;
			this._Type = buildingInfo.type;
		}
		this._LevelMusicName = this.GetAudioClipName(this.Type);
		// Except for type 15, whose prefab keeps its own children, the visual's children are
		// cleared before SetAnimationClip attaches the resource for the current level.
		if (flag)
		{
			if (this.Type != 15)
			{
				NGUITools.ClearChildren(this._BuildGo.transform, true);
			}
			this.SetAnimationClip(this._BuildGo, this.Type, this._level, this._state, this._unlock);
		}
		// Init runs repeatedly, so the wound handler for type 2 is added only once, guarded by
		// _IsAddS2CWoundEvt.
		if (!this._IsAddS2CWoundEvt && this.info.type == 2)
		{
			Singleton<Game>.Instance.S2CWoundEvt += this.OnDockServiceProcess;
			this._IsAddS2CWoundEvt = true;
		}
		// For type 3 the handlers are removed before they are added, so repeated Init calls leave
		// one subscription of each.
		if (this.info.type == 3)
		{
			Singleton<Game>.Instance.ActiveDailyScoreEve -= this.OnDockArtiState;
			Singleton<Game>.Instance.ActiveDailyBoxEve -= this.OnDockArtiState;
			Singleton<Game>.Instance.ActiveDailyScoreEve += this.OnDockArtiState;
			Singleton<Game>.Instance.ActiveDailyBoxEve += this.OnDockArtiState;
		}
		// The upgrade arrow is first cleared. When main-city info exists and building 1's level
		// reaches config row 121 Arg3, it is re-evaluated: the slot must have no building queue
		// entry and CityBuildingUIMgr.UpgradeState must accept it.
		this.LevelUpProcess(false);
		if (Game.CityMgr.MainCityInfo != null && Game.CityMgr.GetBuildingInfoById(1).level >= int.Parse(ExlField_GameConfig.GetArg3(121)))
		{
			this.LevelUpProcess(this.CheckQueueTime() && CityBuildingUIMgr.UpgradeState(this.info));
		}
		// Each refresh below returns early unless the building type matches its own case, so for a
		// given building only the relevant ones change anything.
		this.DockServiceProcess(true);
		this.DockArtiState();
		this.ReseachProcess(this.JugdeReseach());
		this.GetPlane();
		this.CanUpgradeEffect();
		this.GetBBShip();
		this.GetCCShip();
		this.GetDDShip();
		this.initResValueTime();
		this.ShowCanFreeLotteryEffect();
		this.ShowArmTowerEffect();
	}

	/// <summary>
	/// Toggles one named resource item on this building's ResourceMgr. It is a no-op when there is
	/// no manager or no such item, and Active is written only when the value actually changes.
	/// </summary>
	public void SetResDetailVis(string resName, bool vis)
	{
		if (this.ResMgr == null)
		{
			return;
		}
		ResourceItem resItemByResName = this.ResMgr.GetResItemByResName(resName);
		if (resItemByResName == null)
		{
			return;
		}
		if (vis != resItemByResName.Active)
		{
			resItemByResName.Active = vis;
		}
	}

	/// <summary>
	/// Each Create method instantiates a prefab under this slot and points its UIButtonMessage at
	/// this GameObject. The handler is named as a string, so renaming OnBuildingClicked breaks the
	/// link without a compile error.
	/// </summary>
	private GameObject CreateLiveGiftBuild()
	{
		GameObject original = (GameObject)GameAssetCache.LoadPrefab("Prefabs/CityPrefab/CityGiftBuildPrefab", false, true, true);
		GameObject gameObject = NGUITools.AddChild(base.gameObject, original);
		gameObject.GetComponent<UIButtonMessage>().target = base.gameObject;
		gameObject.GetComponent<UIButtonMessage>().functionName = "OnBuildingClicked";
		return gameObject;
	}

	private GameObject CreateActivityBuild()
	{
		GameObject original = (GameObject)GameAssetCache.LoadPrefab("Prefabs/CityPrefab/CityActivityPrefab", false, true, true);
		GameObject gameObject = NGUITools.AddChild(base.gameObject, original);
		gameObject.GetComponent<UIButtonMessage>().target = base.gameObject;
		gameObject.GetComponent<UIButtonMessage>().functionName = "OnBuildingClicked";
		return gameObject;
	}

	/// <summary>
	/// Uses the same prefab as CreateOutCityBuilding but routes clicks to OnSpaceClicked, which
	/// opens the build list instead of a building panel.
	/// </summary>
	private GameObject SetEmptyLand()
	{
		GameObject original = (GameObject)GameAssetCache.LoadPrefab("Prefabs/CityPrefab/CityOutCityPrefab", false, true, true);
		GameObject gameObject = NGUITools.AddChild(base.gameObject, original);
		gameObject.GetComponent<UIButtonMessage>().target = base.gameObject;
		gameObject.GetComponent<UIButtonMessage>().functionName = "OnSpaceClicked";
		return gameObject;
	}

	private GameObject CreateCommonBuilding()
	{
		GameObject original = (GameObject)GameAssetCache.LoadPrefab("Prefabs/CityPrefab/CityBuildingPrefab", false, true, true);
		GameObject gameObject = NGUITools.AddChild(base.gameObject, original);
		gameObject.GetComponent<UIButtonMessage>().target = base.gameObject;
		gameObject.GetComponent<UIButtonMessage>().functionName = "OnBuildingClicked";
		return gameObject;
	}

	private GameObject CreateArmTowerBuilding()
	{
		GameObject original = (GameObject)GameAssetCache.LoadPrefab("Prefabs/CityPrefab/CityArmTowerBuilding", false, true, true);
		GameObject gameObject = NGUITools.AddChild(base.gameObject, original);
		gameObject.GetComponent<UIButtonMessage>().target = base.gameObject;
		gameObject.GetComponent<UIButtonMessage>().functionName = "OnBuildingClicked";
		return gameObject;
	}

	private GameObject CreateStroeBuilding()
	{
		GameObject original = (GameObject)GameAssetCache.LoadPrefab("Prefabs/CityPrefab/CityStroeBuildPrefab", false, true, true);
		GameObject gameObject = NGUITools.AddChild(base.gameObject, original);
		gameObject.GetComponent<UIButtonMessage>().target = base.gameObject;
		gameObject.GetComponent<UIButtonMessage>().functionName = "OnBuildingClicked";
		return gameObject;
	}

	private GameObject CreateOutCityBuilding()
	{
		GameObject original = (GameObject)GameAssetCache.LoadPrefab("Prefabs/CityPrefab/CityOutCityPrefab", false, true, true);
		GameObject gameObject = NGUITools.AddChild(base.gameObject, original);
		gameObject.GetComponent<UIButtonMessage>().target = base.gameObject;
		gameObject.GetComponent<UIButtonMessage>().functionName = "OnBuildingClicked";
		return gameObject;
	}

	/// <summary>
	/// Levels below 1 are raised by one, so level 0 uses the level-1 resource. The first call
	/// creates the ResourceMgr. Later calls look up the row and swap resources only when the
	/// resource ID differs, which avoids reloading an identical model.
	/// </summary>
	private void SetAnimationClip(GameObject go, int buildingType, int level, int state, int unlock)
	{
		if (level < 1)
		{
			level++;
		}
		if (this._resMgr == null)
		{
			this._resMgr = ResourceAddMgr.AddRes(go, (EReFunctionType)buildingType, level, 0);
		}
		else
		{
			ExlRow resRow = ResourceAddMgr.GetResRow(go, (EReFunctionType)buildingType, level, 0);
			// With no resource row for this type and level, the current resource stays and the
			// level-up effect is skipped as well.
			if (resRow == null)
			{
				return;
			}
			int num = int.Parse(resRow.GetRowField(ExlField_Resources.ID).ToString());
			if (num != this._resMgr.ResId)
			{
				this._resMgr.SetRes(resRow, 0, EResourceState.E_Normal);
			}
		}
		// Type 1 never plays the level-up particle.
		if (this._IsLevelUped && this.Type != 1)
		{
			this.PlayUpdateEffect();
		}
	}

	/// <summary>
	/// The particle is created lazily and reused. Stop followed by Play restarts it from the
	/// beginning, and UnUpdateEffDisplay is scheduled by name to hide it after 3 seconds.
	/// </summary>
	private void PlayUpdateEffect()
	{
		if (this.UpdateEffect == null)
		{
			GameObject original = (GameObject)GameAssetCache.LoadPrefab("WSParticleEffect/t_jiesuo_02", true, true, true);
			GameObject gameObject = NGUITools.AddChild(base.gameObject, original);
			this.UpdateEffect = gameObject.GetComponentInChildren<ParticleSystem>();
		}
		if (this.UpdateEffect != null)
		{
			if (!this.UpdateEffect.transform.parent.gameObject.activeSelf)
			{
				this.UpdateEffect.transform.parent.gameObject.SetActive(true);
			}
			this.UpdateEffect.Stop();
			this.UpdateEffect.Play();
		}
		base.Invoke("UnUpdateEffDisplay", 3f);
	}

	/// <summary>
	/// Stops the level-up particle and hides its parent. UnDisplay also calls this, so OnDisable
	/// clears both effects.
	/// </summary>
	private void UnUpdateEffDisplay()
	{
		if (this.UpdateEffect != null)
		{
			this.UpdateEffect.Stop();
			if (this.UpdateEffect.transform.parent.gameObject.activeSelf)
			{
				this.UpdateEffect.transform.parent.gameObject.SetActive(false);
			}
		}
	}

	/// <summary>
	/// Returns false if any building-queue entry's first argument equals this slot's ID, meaning
	/// the slot is already being built or upgraded. It returns true otherwise, including when the
	/// queue is empty.
	/// </summary>
	private bool CheckQueueTime()
	{
		List<PBQueueTimeInfo> buildingTimeInfo = Game.QueTimeMgr.GetBuildingTimeInfo(QueueTimeType.QUEUE_BUILDING);
		foreach (PBQueueTimeInfo pbqueueTimeInfo in buildingTimeInfo)
		{
			if (int.Parse(pbqueueTimeInfo.args.values[0]) == this.ID)
			{
				return false;
			}
		}
		return true;
	}

	/// <summary>
	/// Creates the timer list once and places it by BuildingTimePos. If that text does not split
	/// into two parts, the list falls back to (0, -17). The list starts hidden and
	/// ShowBuildingTimeList reveals it when a matching queue arrives.
	/// </summary>
	public void SetBuildingTime()
	{
		if (this.cityBuildingTimeObj == null)
		{
			this.cityBuildingTimeObj = NGUITools.AddChild(base.gameObject, this.citybuildingTimePre);
		}
		float num = 0f;
		float num2 = -17f;
		string[] array = this.citySpaceline.GetRowField(ExlField_CitySpace.BuildingTimePos).ToString().Split(new char[]
		{
			','
		});
		if (array.Length == 2)
		{
			num = float.Parse(array[0]);
			num2 = float.Parse(array[1]);
		}
		if (this.cityBuildingTimeObj != null)
		{
			this.cityBuildingTimeObj.transform.localPosition = new Vector3(num, num2, 20f);
			if (this.cityBuildingTimeObj.gameObject.activeSelf)
			{
				this.cityBuildingTimeObj.gameObject.SetActive(false);
			}
			if (this.cityBuildingTimeList == null)
			{
				this.cityBuildingTimeList = this.cityBuildingTimeObj.GetComponent<ComBuildingTimeList>();
			}
		}
	}

	private void OnDockServiceProcess()
	{
		this.DockServiceProcess(true);
	}

	/// <summary>
	/// Applies only to an unlocked type 2 building. It shows the state button when the wounded
	/// count exceeds the guide threshold, or when guide 33 has happened and anyone is wounded,
	/// provided active is true and no healing queue runs. Example: threshold 10 and 12 wounded with
	/// no healing queue shows it; otherwise it is cleared.
	/// </summary>
	public void DockServiceProcess(bool active)
	{
		if (this.info != null && this.info.type != 2)
		{
			return;
		}
		if (this.info.unlock == 0)
		{
			return;
		}
		int woundNum = ExlField_Guide.GetWoundNum();
		if (Game.HospitalMgr.WoundNum > ExlField_Guide.GetWoundNum() || (Game.FreshmanGuideMgr.ifHappendByID(33) && Game.HospitalMgr.WoundNum > 0))
		{
			if (active && Game.QueTimeMgr.GetQueueTimeInfo(QueueTimeType.QUEUE_HEALING, -1) == null)
			{
				this.cityTextObjMesh.InitBuildingState(true, this.info.type, this.info.id);
				return;
			}
		}
		this.cityTextObjMesh.InitBuildingState(false, this.info.type, this.info.id);
	}

	/// <summary>
	/// Collection badge for type 11. Nothing happens until building 1's level, which is 0 when that
	/// building is missing, reaches config row 121 Arg2. The badge is then shown once the seconds
	/// since summary_time reach curLimiteTime_O. Example: summary_time 1000, current 1400 and a
	/// threshold of 300 give 400 &gt;= 300, so it shows.
	/// </summary>
	private void OilResBuildState()
	{
		if (this.info == null || this.info.type != 11 || this.cityTextObjMesh == null)
		{
			return;
		}
		int num = 0;
		if (Game.CityMgr.GetBuildingInfoById(1) != null)
		{
			num = Game.CityMgr.GetBuildingInfoById(1).level;
		}
		if (num < int.Parse(ExlField_GameConfig.GetArg2(121)))
		{
			return;
		}
		// Server time is divided by 1000 and truncated to int to match summary_time. While
		// curLimiteTime_O is still -1, any non-negative elapsed time passes the test.
		int b = (int)(Game.GetServerTimeSeconds() / 1000L);
		if ((float)(b - this.info.summary_time) >= this.curLimiteTime_O)
		{
			this.cityTextObjMesh.InitBuildingState(true, this.info.type, this.info.id);
		}
		else
		{
			this.cityTextObjMesh.InitBuildingState(false, this.info.type, this.info.id);
		}
	}

    /// <summary>
    /// The same check as OilResBuildState, for type 10 and using curLimiteTime_N.
    /// </summary>
    private void UraniumResBuildState()
    {
        if (this.info == null || this.info.type != 10 || this.cityTextObjMesh == null)
        {
            return;
        }
        int num = 0;
        if (Game.CityMgr.GetBuildingInfoById(1) != null)
        {
            num = Game.CityMgr.GetBuildingInfoById(1).level;
        }
        if (num < int.Parse(ExlField_GameConfig.GetArg2(121)))
        {
            return;
        }
        int b = (int)(Game.GetServerTimeSeconds() / 1000L);
        if ((float)(b - this.info.summary_time) >= this.curLimiteTime_N)
        {
            this.cityTextObjMesh.InitBuildingState(true, this.info.type, this.info.id);
        }
        else
        {
            this.cityTextObjMesh.InitBuildingState(false, this.info.type, this.info.id);
        }
    }

    /// <summary>
    /// The same check as OilResBuildState, for type 12 and using curLimiteTime_P.
    /// </summary>
    private void ElectricResBuildState()
    {
        if (this.info == null || this.info.type != 12 || this.cityTextObjMesh == null)
        {
            return;
        }
        int currentVilleLv = 0;
        if (Game.CityMgr.GetBuildingInfoById(1) != null)
        {
            currentVilleLv = Game.CityMgr.GetBuildingInfoById(1).level;
        }
        if (currentVilleLv < int.Parse(ExlField_GameConfig.GetArg2(121)))
        {
            return;
        }
        int currenttime = (int)(Game.GetServerTimeSeconds() / 1000L);
        if ((float)(currenttime - this.info.summary_time) >= this.curLimiteTime_P)
        {
            this.cityTextObjMesh.InitBuildingState(true, this.info.type, this.info.id);
        }
        else
        {
            this.cityTextObjMesh.InitBuildingState(false, this.info.type, this.info.id);
        }
    }

	private void OnDockArtiState()
	{
		this.DockArtiState();
	}

	/// <summary>
	/// Applies only to an unlocked type 3 building. The state button simply follows whether a
	/// daily-activity reward can be claimed.
	/// </summary>
	public void DockArtiState()
	{
		if (this.info != null && this.info.type != 3)
		{
			return;
		}
		if (this.info.unlock == 0)
		{
			return;
		}
		this.cityTextObjMesh.InitBuildingState(Game.ActiveDailyMgr.IfCanGetReward(), this.info.type, this.info.id);
	}

	/// <summary>
	/// flag holds while this building is locked, has a prerequisite building and level, and that
	/// prerequisite is unlocked and high enough. In that case the "can unlock" effect is shown at a
	/// per-type position; otherwise the later branches handle hiding and one-off unlock bursts.
	/// </summary>
	private void CanUpgradeEffect()
	{
		bool flag = this.needBuildingId != -1 && this.info.unlock == 0 && Game.CityMgr.IfUnlock((BuildingType)this.needBuildingId) && Game.CityMgr.BuildLevel((BuildingType)this.needBuildingId) >= this.needBuildingLv && this.needBuildingLv != -1;
		if (flag)
		{
			// Type 31 keeps the effect hidden until guide 1 has happened.
			if (this.Type == 31 && !Game.FreshmanGuideMgr.ifHappendByID(1))
			{
				if (this._UpgradeEffectResMgr != null)
				{
					this._UpgradeEffectResMgr.gameObject.SetActive(false);
				}
				return;
			}
			int buildingUnlockEffectId = ExlField_Building.GetBuildingUnlockEffectId(this.Type);
			// The effect's ResourceMgr is created once, then re-pointed and re-activated on later
			// calls.
			if (this._UpgradeEffectResMgr == null)
			{
				this._UpgradeEffectResMgr = ResourceAddMgr.AddRes(base.gameObject, buildingUnlockEffectId, 0);
			}
			else
			{
				this._UpgradeEffectResMgr.SetRes(buildingUnlockEffectId, 0, EResourceState.E_Normal);
				this._UpgradeEffectResMgr.gameObject.SetActive(true);
			}
			this._UpgradeEffectResMgr.gameObject.transform.localPosition = ExlField_CitySpace.GetV3ForCanUnlockEffect(this.Type);
			return;
		}
		// If the effect was visible and the condition no longer holds, the building has just been
		// unlocked: the hint is hidden and the unlock burst plays.
		if (this._UpgradeEffectResMgr != null && this._UpgradeEffectResMgr.gameObject.activeSelf)
		{
			this._UpgradeEffectResMgr.gameObject.SetActive(false);
			this.PlayUnlockEffect(false, false);
			return;
		}
		// Types 2, 31 and 32 at level 1, unlocked, play the burst on each call until their listed
		// quest is finished.
		if (this.Type == 2 && this.info.level == 1 && this.info.unlock == 1 && !Game.QuestMgr.IfFinishQuestById(1006))
		{
			this.PlayUnlockEffect(false, false);
			return;
		}
		if (this.Type == 31 && this.info.level == 1 && this.info.unlock == 1 && !Game.QuestMgr.IfFinishQuestById(1005))
		{
			this.PlayUnlockEffect(false, false);
			return;
		}
		if (this.Type == 32 && this.info.level == 1 && this.info.unlock == 1 && !Game.QuestMgr.IfFinishQuestById(1008))
		{
			this.PlayUnlockEffect(false, false);
		}
	}

	/// <summary>
	/// Public entry point that re-runs CanUpgradeEffect.
	/// </summary>
	public void UpgradeEffectForBattleshipFactory()
	{
		this.CanUpgradeEffect();
	}

	/// <summary>
	/// Does not play anything at once. It arms a 4-frame countdown that Update consumes before
	/// calling PlayUnlockEffect2. Repeated calls reset the countdown and overwrite the lottery and
	/// tower flags, so the last call decides the offset.
	/// </summary>
	private void PlayUnlockEffect(bool IsLottery = false, bool isArmTower = false)
	{
		this.Frame = 4;
		this.IsLottery = IsLottery;
		this.isArmTower = isArmTower;
		this.StartPlayUnlockEffect = true;
	}

	/// <summary>
	/// The unlock particle is created lazily and restarted. The lottery and tower flags move it to
	/// their own offsets, and UnDisplay is scheduled by name to hide it after 5 seconds.
	/// </summary>
	private void PlayUnlockEffect2()
	{
		this.StartPlayUnlockEffect = false;
		if (this.UnlockEffect == null)
		{
			GameObject original = (GameObject)GameAssetCache.LoadPrefab("WSParticleEffect/t_jiesuo_02", false, true, true);
			GameObject gameObject = NGUITools.AddChild(base.gameObject, original);
			if (gameObject != null)
			{
				this.UnlockEffect = gameObject.GetComponentInChildren<ParticleSystem>();
			}
		}
		if (this.UnlockEffect != null)
		{
			if (!this.UnlockEffect.transform.parent.gameObject.activeSelf)
			{
				this.UnlockEffect.transform.parent.gameObject.SetActive(true);
			}
			this.UnlockEffect.Stop();
			this.UnlockEffect.Play();
		}
		if (this.IsLottery)
		{
			this.UnlockEffect.transform.localPosition = new Vector3(10f, 0f, 0f);
		}
		if (this.isArmTower)
		{
			this.UnlockEffect.transform.localPosition = new Vector3(2f, -15f, 0f);
		}
		base.Invoke("UnDisplay", 5f);
	}

	/// <summary>
	/// Hides the unlock particle and also the level-up particle through UnUpdateEffDisplay.
	/// </summary>
	private void UnDisplay()
	{
		if (this.UnlockEffect != null)
		{
			this.UnlockEffect.Stop();
			if (this.UnlockEffect.transform.parent.gameObject.activeSelf)
			{
				this.UnlockEffect.transform.parent.gameObject.SetActive(false);
			}
		}
		this.UnUpdateEffDisplay();
	}

	/// <summary>
	/// Type 34 only. When role-data key 107 is missing or 0, the lottery effect is stopped. When
	/// 107 is 1 and key 110 is at least 1, the label moves to lotteryBoxPosition and the reward box
	/// shows. In other cases the box is hidden.
	/// </summary>
	private void ShowCanFreeLotteryEffect()
	{
		if (this.info.type == 34 && Singleton<Game>.Instance != null)
		{
			if (!Singleton<Game>.Instance.RoleData.ContainsKey(107))
			{
				AnimationResCtrl.StopEffectLottery();
				return;
			}
			if (Singleton<Game>.Instance.RoleData[107] == 0L)
			{
				AnimationResCtrl.StopEffectLottery();
			}
			else if (Singleton<Game>.Instance.RoleData[107] == 1L && Singleton<Game>.Instance.RoleData[110] >= 1L)
			{
				if (this.cityTextobj != null)
				{
					this.cityTextobj.transform.localPosition = CityBuildingMgr.lotteryBoxPosition;
					if (this.cityTextObjMesh == null)
					{
						this.cityTextObjMesh = this.cityTextobj.GetComponent<CityBuildingText>();
					}
					this.cityTextObjMesh.RewardBoxObj.gameObject.SetActive(true);
				}
			}
			else if (this.cityTextobj != null)
			{
				if (this.cityTextObjMesh == null)
				{
					this.cityTextObjMesh = this.cityTextobj.GetComponent<CityBuildingText>();
				}
				this.cityTextObjMesh.RewardBoxObj.gameObject.SetActive(false);
			}
		}
	}

	/// <summary>
	/// Type 35 shows its effect only when role-data key 124 is nonzero, the tower has energy and
	/// the player is in an alliance; otherwise the effect is turned off.
	/// </summary>
	private void ShowArmTowerEffect()
	{
		if (this.info == null)
		{
			return;
		}
		if (this.info.type == 35)
		{
			if (Singleton<Game>.Instance.RoleData.ContainsKey(124) && Singleton<Game>.Instance.RoleData[124] != 0L && Game.ArmTowerMgr.GetEnergy() > 0 && Game.AlliancesMgr.AllianceState)
			{
				AnimationResCtrl.ShowArmTowerEffect(true);
			}
			else
			{
				AnimationResCtrl.ShowArmTowerEffect(false);
			}
		}
	}

	/// <summary>
	/// Item and aircraft changes all funnel into GetPlane.
	/// </summary>
	private void AirItemAdd(PBItem Equip)
	{
		this.GetPlane();
	}

	private void AirOnACChanged(PBPlaneInfo info)
	{
		this.GetPlane();
	}

	private void AirItemDelete(int EquipId)
	{
		this.GetPlane();
	}

	private void ItemS2CUpdate(int itemId)
	{
		this.GetPlane();
	}

	/// <summary>
	/// Type 9 only. When the plane info's opt is 0, the state button shows only while no forging
	/// queue runs. Any other opt value shows it regardless of the queue.
	/// </summary>
	private void GetPlane()
	{
		if (this.info == null)
		{
			return;
		}
		if (this.info.type != 9)
		{
			return;
		}
		if (Singleton<Game>.Instance.ClientRoleInfo.planeInfo.opt == 0)
		{
			if (Game.QueTimeMgr.GetQueueTimeInfo(QueueTimeType.QUEUE_FORGING, -1) == null)
			{
				this.cityTextObjMesh.InitBuildingState(true, this.info.type, this.info.id);
			}
			else
			{
				this.cityTextObjMesh.InitBuildingState(false, this.info.type, this.info.id);
			}
		}
		else
		{
			this.cityTextObjMesh.InitBuildingState(true, this.info.type, this.info.id);
		}
	}

	/// <summary>
	/// Type 15 re-runs Init with the stored info, so the gift building appears once IfShow passes.
	/// Role-data lock states are refreshed afterwards.
	/// </summary>
	private void UpdateRoleDataAndInitGift()
	{
		if (this.info == null)
		{
			return;
		}
		if (this.info.type == 15)
		{
			this.Init(this.info);
		}
		this.UpdateRoleData();
	}

	/// <summary>
	/// Three buildings follow the same lock pattern through role-data keys: 107 for type 34, 124
	/// for type 35 and 126 for type 17. A value of 0 marks the building locked and, once the base
	/// level reaches the configured value, shows the "can unlock" hint. A change from locked to
	/// nonzero removes the hint and plays the unlock burst.
	/// </summary>
	private void UpdateRoleData()
	{
		if (this.info == null)
		{
			return;
		}
		// The Locked flags start false, so a building that is already unlocked at startup does not
		// play the burst. A missing key returns early and skips the refreshes below.
		if (this.info.type == 34)
		{
			if (!Singleton<Game>.Instance.RoleData.ContainsKey(107))
			{
				return;
			}
			if (Singleton<Game>.Instance.RoleData[107] == 0L)
			{
				this.LotteryLocked = true;
				if (Game.CityMgr.BuildLevel(BuildingType.CVBase) >= int.Parse(ExlField_GameConfig.GetArg2(64)))
				{
					this.ShowCanUnlockEffectForLottery();
				}
			}
			else if (this.LotteryLocked)
			{
				this.LotteryLocked = false;
				this.ShowUnlockEffectForLottery();
			}
			this.ShowCanFreeLotteryEffect();
		}
		this.ShowArmTowerEffect();
		if (this.info.type == 35)
		{
			if (!Singleton<Game>.Instance.RoleData.ContainsKey(124))
			{
				return;
			}
			if (Singleton<Game>.Instance.RoleData[124] == 0L)
			{
				this.ArmTowerLocked = true;
				if (Game.CityMgr.BuildLevel(BuildingType.CVBase) >= int.Parse(ExlField_GameConfig.GetArg3(134)))
				{
					this.ShowCanUnlockEffectForArmTower();
				}
			}
			else if (this.ArmTowerLocked)
			{
				this.ArmTowerLocked = false;
				this.ShowUnlockEffectForArmTower();
			}
		}
		// Type 17 reuses the tower hint object and moves it to its own offset.
		if (this.info.type == 17)
		{
			if (!Singleton<Game>.Instance.RoleData.ContainsKey(126))
			{
				return;
			}
			if (Singleton<Game>.Instance.RoleData[126] == 0L)
			{
				this.stroeLocked = true;
				if (Game.CityMgr.BuildLevel(BuildingType.CVBase) >= int.Parse(ExlField_GameConfig.GetArg3(141)))
				{
					this.ShowCanUnlockEffectForArmTower();
					if (this.CanUnlockEffectForArmTower != null)
					{
						this.CanUnlockEffectForArmTower.transform.localPosition = new Vector3(-5f, 15f, 0f);
					}
				}
			}
			else if (this.stroeLocked)
			{
				this.stroeLocked = false;
				this.ShowUnlockEffectForArmTower();
			}
		}
	}

	/// <summary>
	/// The prefab is loaded on every call, but the hint is instantiated only while none exists.
	/// </summary>
	private void ShowCanUnlockEffectForLottery()
	{
		GameObject original = (GameObject)GameAssetCache.LoadPrefab("WSParticleEffect/t_jiesuo", false, true, true);
		if (this.CanUnlockEffectForLottery == null)
		{
			this.CanUnlockEffectForLottery = NGUITools.AddChild(base.gameObject, original);
			this.CanUnlockEffectForLottery.transform.localPosition = new Vector3(10f, 0f, 0f);
		}
	}

	/// <summary>
	/// DestroyImmediate makes the field compare equal to null under Unity's object rules, so a
	/// later "can unlock" call creates a fresh hint. The burst then plays with the lottery offset.
	/// </summary>
	private void ShowUnlockEffectForLottery()
	{
		if (this.CanUnlockEffectForLottery != null)
		{
			UnityEngine.Object.DestroyImmediate(this.CanUnlockEffectForLottery);
			Resources.UnloadUnusedAssets();
		}
		this.PlayUnlockEffect(true, false);
	}

	private void ShowCanUnlockEffectForArmTower()
	{
		GameObject original = (GameObject)GameAssetCache.LoadPrefab("WSParticleEffect/t_jiesuo", false, true, true);
		if (this.CanUnlockEffectForArmTower == null)
		{
			this.CanUnlockEffectForArmTower = NGUITools.AddChild(base.gameObject, original);
			this.CanUnlockEffectForArmTower.transform.localPosition = new Vector3(2f, 25.6f, 0f);
		}
	}

	private void ShowUnlockEffectForArmTower()
	{
		if (this.CanUnlockEffectForArmTower != null)
		{
			UnityEngine.Object.DestroyImmediate(this.CanUnlockEffectForArmTower);
			Resources.UnloadUnusedAssets();
		}
		this.PlayUnlockEffect(false, true);
	}

	private void shipUpdate()
	{
		this.GetCCShip();
		this.GetBBShip();
		this.GetDDShip();
	}

	/// <summary>
	/// Type 32 only, and only while unlocked. The state button shows when no CC ship queue runs and
	/// the label's CanGetFlag is not 1; otherwise it is cleared.
	/// </summary>
	private void GetCCShip()
	{
		if (this.info != null && this.info.type != 32)
		{
			return;
		}
		if (!this.GetIfUnlock())
		{
			return;
		}
		if (Game.QueTimeMgr.GetQueueTimeInfo(QueueTimeType.QUEUE_CCSHIP, -1) == null && this.cityTextObjMesh.CanGetFlag != 1)
		{
			this.cityTextObjMesh.InitBuildingState(true, this.info.type, this.info.id);
		}
		else
		{
			this.cityTextObjMesh.InitBuildingState(false, this.info.type, this.info.id);
		}
	}

	/// <summary>
	/// The same check as GetCCShip, for type 31 and the BB ship queue.
	/// </summary>
	private void GetBBShip()
	{
		if (this.info != null && this.info.type != 31)
		{
			return;
		}
		if (!this.GetIfUnlock())
		{
			return;
		}
		if (Game.QueTimeMgr.GetQueueTimeInfo(QueueTimeType.QUEUE_BBSHIP, -1) == null && this.cityTextObjMesh.CanGetFlag != 1)
		{
			this.cityTextObjMesh.InitBuildingState(true, this.info.type, this.info.id);
		}
		else
		{
			this.cityTextObjMesh.InitBuildingState(false, this.info.type, this.info.id);
		}
	}

	/// <summary>
	/// The same check as GetCCShip, for type 33 and the DD ship queue.
	/// </summary>
	private void GetDDShip()
	{
		if (this.info != null && this.info.type != 33)
		{
			return;
		}
		if (!this.GetIfUnlock())
		{
			return;
		}
		if (Game.QueTimeMgr.GetQueueTimeInfo(QueueTimeType.QUEUE_DDSHIP, -1) == null && this.cityTextObjMesh.CanGetFlag != 1)
		{
			this.cityTextObjMesh.InitBuildingState(true, this.info.type, this.info.id);
		}
		else
		{
			this.cityTextObjMesh.InitBuildingState(false, this.info.type, this.info.id);
		}
	}

	/// <summary>
	/// Collection checks are throttled to once per delayTime (0.1 s) of real time. They run for
	/// types 10 to 12 only while the state button is hidden and a summary time exists, so they can
	/// only show the collect button, never hide it.
	/// </summary>
	private void Update()
	{
		if (Time.realtimeSinceStartup > this.nextTime)
		{
			this.nextTime = Time.realtimeSinceStartup + this.delayTime;
			switch (this.info.type)
			{
			case 10:
				if (this.cityTextObjMesh != null && !this.cityTextObjMesh.BuildingStateBtn.activeSelf && this.info.summary_time > 0)
				{
					this.GetNstateButton();
				}
				break;
			case 11:
				if (this.cityTextObjMesh != null && !this.cityTextObjMesh.BuildingStateBtn.activeSelf && this.info.summary_time > 0)
				{
					this.GetOstateButton();
				}
				break;
			case 12:
				if (this.cityTextObjMesh != null && !this.cityTextObjMesh.BuildingStateBtn.activeSelf && this.info.summary_time > 0)
				{
					this.GetPstateButton();
				}
				break;
			}
		}
		// Counts down the frames armed by PlayUnlockEffect. With Frame at 4, the burst plays on
		// the fourth Update.
		if (this.StartPlayUnlockEffect)
		{
			this.Frame--;
			if (this.Frame <= 0)
			{
				this.PlayUnlockEffect2();
			}
		}
		// While research queues exist, the timer list moves to the next entry every 3 seconds of
		// real time.
		if (this.AllResearchCount > 0)
		{
			if (this.ResearchCountDowm < 0f)
			{
				this.ResearchCountDowm = 3f;
				this.ShowNestQueue();
			}
			this.ResearchCountDowm -= RealTime.deltaTime;
		}
	}

	/// <summary>
	/// Computes the three collection thresholds. Types 0, 13 to 16, 22, 34, 35 and 17 are skipped.
	/// Config row 99 supplies the base wait (Arg1) and the caps for N (Arg4), O (Arg3) and P
	/// (Arg2). buildingLine, upgradeData and upgradeLine are looked up once and reused on later
	/// calls.
	/// </summary>
	private void initResValueTime()
	{
		if (this.info.type == 0)
		{
			return;
		}
		if (this.info.type == 13 || this.info.type == 14 || this.info.type == 15 || this.info.type == 16 || this.info.type == 22 || this.info.type == 34 || this.info.type == 35 || this.info.type == 17)
		{
			return;
		}
		ExlRow rowById = ExlDataMgr.GameConfig.GetRowById(99);
		if (rowById != null)
		{
			this.limiteTime = float.Parse(rowById.GetRowField(ExlField_GameConfig.Arg1).ToString());
			this.N_limite = float.Parse(rowById.GetRowField(ExlField_GameConfig.Arg4).ToString());
			this.O_limite = float.Parse(rowById.GetRowField(ExlField_GameConfig.Arg3).ToString());
			this.P_limite = float.Parse(rowById.GetRowField(ExlField_GameConfig.Arg2).ToString());
		}
		if (this.buildingLine == null)
		{
			this.buildingLine = ExlDataMgr.Building.GetRowById(this.info.type);
		}
		string name = string.Empty;
		if (this.buildingLine != null)
		{
			name = (string)this.buildingLine.GetRowField(ExlField_Building.Upgrade);
		}
		if (this.upgradeData == null)
		{
			this.upgradeData = ExlDataMgr.GetDataByName(name);
		}
		if (this.upgradeLine == null)
		{
			this.upgradeLine = this.upgradeData.GetRowById(this.info.level);
		}
		int num = 0;
		int num2 = 1;
        // Only the three production types read column 16 of the upgrade row and a boost value;
        // every other type keeps a rate of 0.
        switch ((BuildingType)this.info.type)
		{
            case BuildingType.PowerPlant:
			num = (int)this.upgradeLine.GetRowField(16);
			num2 = Game.RoleBoostsBufferMgr.CommonBufferBoosts(8);
			break;
            case BuildingType.OilRig:
			num = (int)this.upgradeLine.GetRowField(16);
			num2 = Game.RoleBoostsBufferMgr.CommonBufferBoosts(9);
			break;
            case BuildingType.NuclearReactor:
			num = (int)this.upgradeLine.GetRowField(16);
			num2 = Game.RoleBoostsBufferMgr.CommonBufferBoosts(11);
			break;
		}
		// The boost is integer-divided by 10000, so values below 10000 add nothing. Example: a row
		// value of 7200 with a boost of 20000 gives 7200 * (2 + 1) / 3600 = 6 per second. All
		// three rates are computed the same way.
		float num3 = (float)((long)(num * (num2 / 10000 + 1))) / 3600f;
		float num4 = (float)((long)(num * (num2 / 10000 + 1))) / 3600f;
		float num5 = (float)((long)(num * (num2 / 10000 + 1))) / 3600f;
		// Each threshold works out to the larger of the base wait and cap / rate. Example: a base
		// of 300, a rate of 1 and a cap of 500 give 500 seconds, while a rate of 2 gives 300. A
		// rate of 0 with a positive cap gives an infinite threshold.
		if (num4 * this.limiteTime > this.P_limite)
		{
			this.curLimiteTime_P = this.limiteTime;
		}
		else
		{
            this.curLimiteTime_P = this.P_limite / num4;
		}
        if (num3 * this.limiteTime > this.O_limite)
		{
			this.curLimiteTime_O = this.limiteTime;
		}
		else
		{
            this.curLimiteTime_O = this.O_limite / num3;
		}
        if (num5 * this.limiteTime > this.N_limite)
		{
			this.curLimiteTime_N = this.limiteTime;
		}
		else
		{
            this.curLimiteTime_N = this.N_limite / num5;
		}
	}

	/// <summary>
	/// ResUpdateEvt reaches every building, so the incoming info is adopted only when none is
	/// cached or its type matches. The check uses the incoming summary time and is skipped while
	/// the label is in its click-get state.
	/// </summary>
	public void updateResStateButton(S2CBuildingInfo info)
	{
		if (this.info == null)
		{
			this.info = info;
		}
		else if (info.type == this.info.type)
		{
			this.info = info;
		}
		this.initResValueTime();
		if (this.cityTextObjMesh != null && !this.cityTextObjMesh.IsClickGet)
		{
			switch (this.info.type)
			{
			case 10:
				if (this.cityTextObjMesh != null && !this.cityTextObjMesh.BuildingStateBtn.activeSelf && info.summary_time > 0)
				{
					this.UraniumResBuildState();
				}
				break;
			case 11:
				if (this.cityTextObjMesh != null && !this.cityTextObjMesh.BuildingStateBtn.activeSelf && info.summary_time > 0)
				{
					this.OilResBuildState();
				}
				break;
			case 12:
				if (this.cityTextObjMesh != null && !this.cityTextObjMesh.BuildingStateBtn.activeSelf && info.summary_time > 0)
				{
					this.ElectricResBuildState();
				}
				break;
			}
		}
	}

	/// <summary>
	/// Restarts the collection clock by setting summary_time to the current server time, using the
	/// same divide-by-1000 as the checks.
	/// </summary>
	public void reSetInfoTime()
	{
		this.info.summary_time = (int)(Game.GetServerTimeSeconds() / 1000L);
	}

    /// <summary>
    /// Update's show-only variant for type 10. Once the threshold has passed, it resets
    /// GetResourceNumEffect's LastLandId and switches the label into resource-ready state instead
    /// of setting the general state button.
    /// </summary>
    private void GetNstateButton()
    {
        if (this.info == null || this.info.type != 10 || this.cityTextObjMesh == null)
        {
            return;
        }
        int num = 0;
        if (Game.CityMgr.GetBuildingInfoById(1) != null)
        {
            num = Game.CityMgr.GetBuildingInfoById(1).level;
        }
        if (num < int.Parse(ExlField_GameConfig.GetArg2(121)))
        {
            return;
        }
        int b = (int)(Game.GetServerTimeSeconds() / 1000L);
        if ((float)(b - this.info.summary_time) >= this.curLimiteTime_N && this.info.summary_time > 0)
        {
            if (GetResourceNumEffect.Instance != null)
            {
                GetResourceNumEffect.Instance.LastLandId = 0;
            }
            this.cityTextObjMesh.InitResState(true);
        }
    }

	/// <summary>
	/// The show-only variant for type 11, using curLimiteTime_O.
	/// </summary>
	private void GetOstateButton()
	{
		if (this.info == null || this.info.type != 11 || this.cityTextObjMesh == null)
		{
			return;
		}
		int num = 0;
		if (Game.CityMgr.GetBuildingInfoById(1) != null)
		{
			num = Game.CityMgr.GetBuildingInfoById(1).level;
		}
		if (num < int.Parse(ExlField_GameConfig.GetArg2(121)))
		{
			return;
		}
		int b = (int)(Game.GetServerTimeSeconds() / 1000L);
		if ((float)(b - this.info.summary_time) >= this.curLimiteTime_O && this.info.summary_time > 0)
		{
			if (GetResourceNumEffect.Instance != null)
			{
				GetResourceNumEffect.Instance.LastLandId = 0;
			}
			this.cityTextObjMesh.InitResState(true);
		}
	}

    /// <summary>
    /// The show-only variant for type 12, using curLimiteTime_P.
    /// </summary>
    private void GetPstateButton()
    {
        if (this.info == null || this.info.type != 12 || this.cityTextObjMesh == null)
        {
            return;
        }
        int currentVilleLv = 0;
        if (Game.CityMgr.GetBuildingInfoById(1) != null)
        {
            currentVilleLv = Game.CityMgr.GetBuildingInfoById(1).level;
        }
        if (currentVilleLv < int.Parse(ExlField_GameConfig.GetArg2(121)))
        {
            return;
        }
        int currenttime = (int)(Game.GetServerTimeSeconds() / 1000L);
        if ((float)(currenttime - this.info.summary_time) >= this.curLimiteTime_P && this.info.summary_time > 0)
        {
            if (GetResourceNumEffect.Instance != null)
            {
                GetResourceNumEffect.Instance.LastLandId = 0;
            }
            this.cityTextObjMesh.InitResState(true);
        }
    }

	/// <summary>
	/// Two regimes, set by building 1's level against config row 121 Arg3. Below it, the arrow
	/// shows only on the slot that AjustQuest targets, and only when levelUp holds, the queue is
	/// free and UpgradeState accepts. At or above it, or when main-city info is missing, the arrow
	/// just follows levelUp. Locked or empty slots always hide it.
	/// </summary>
	public void LevelUpProcess(bool levelUp)
	{
		if (Game.CityMgr.MainCityInfo != null && Game.CityMgr.GetBuildingInfoById(1).level < int.Parse(ExlField_GameConfig.GetArg3(121)))
		{
			if (this._unlock == 0 || this._is_empty)
			{
				this.cityTextObjMesh.InitUpgrede(false);
				return;
			}
			// This target check is skipped entirely when AjustQuest has no instance.
			if (AjustQuest.Instance != null && (AjustQuest.Instance.TargetMgr == null || AjustQuest.Instance.TargetMgr.ID == -1 || AjustQuest.Instance.TargetMgr.ID != this.ID))
			{
				this.cityTextObjMesh.InitUpgrede(false);
				return;
			}
			if (!levelUp)
			{
				this.cityTextObjMesh.InitUpgrede(false);
			}
			else
			{
				this.cityTextObjMesh.InitUpgrede(this.CheckQueueTime() && CityBuildingUIMgr.UpgradeState(this.info));
			}
		}
		else
		{
			if (this._unlock == 0 || this._is_empty)
			{
				this.cityTextObjMesh.InitUpgrede(false);
				return;
			}
			this.cityTextObjMesh.InitUpgrede(levelUp);
		}
	}

	/// <summary>
	/// True only when no science queue runs and the academy reports something can be researched.
	/// </summary>
	private bool JugdeReseach()
	{
		return Game.QueTimeMgr.GetQueueTimeInfo(QueueTimeType.QUEUE_SCIENCE, -1) == null && Game.AcademyMgr.GetIfCanResearch();
	}

	/// <summary>
	/// Type 6 only. When the building is locked or busy, the state button is cleared with type 0
	/// instead of the building's own type.
	/// </summary>
	public void ReseachProcess(bool researchProcess)
	{
		if (this.info.type != 6)
		{
			return;
		}
		if (this.info.unlock == 0)
		{
			this.cityTextObjMesh.InitBuildingState(false, 0, this.info.id);
			return;
		}
		if (researchProcess && Game.QueTimeMgr.GetQueueTimeInfo(QueueTimeType.QUEUE_SCIENCE, -1) == null)
		{
			this.cityTextObjMesh.InitBuildingState(true, this.info.type, this.info.id);
		}
		else
		{
			this.cityTextObjMesh.InitBuildingState(false, 0, this.info.id);
		}
	}

	/// <summary>
	/// Sends a queue entry to this slot's timer list by type. Type 1 matches by slot ID in the
	/// first argument, type 2 rebuilds the research rotation for Type 6, and types 7, 11, 12, 10
	/// and 9 match buildings 31, 32, 33, 2 and 9.
	/// </summary>
	public void ShowBuildingTimeList(PBQueueTimeInfo info)
	{
		if (!(this.cityBuildingTimeList != null))
		{
			return;
		}
		if (info.type == 1)
		{
			if (int.Parse(info.args.values[0]) != this.ID)
			{
				return;
			}
			// A non-positive time span hides a visible list. Any other case shows the list and
			// loads the entry.
			if (info.endTime - info.beginTime <= 0 && this.cityBuildingTimeList.gameObject.activeSelf)
			{
				this.cityBuildingTimeList.gameObject.SetActive(false);
			}
			else
			{
				this.cityBuildingTimeList.gameObject.SetActive(true);
				this.cityBuildingTimeList.InitTimeInfo(info);
			}
			return;
		}
		else if (info.type == 2)
		{
			if (this.Type != 6)
			{
				return;
			}
			this.InitResearChQueuetime();
			return;
		}
		else if (info.type == 7)
		{
			if (this.Type != 31)
			{
				return;
			}
			if (info.endTime - info.beginTime <= 0 && this.cityBuildingTimeList.gameObject.activeSelf)
			{
				this.cityBuildingTimeList.gameObject.SetActive(false);
			}
			else
			{
				this.cityBuildingTimeList.gameObject.SetActive(true);
				this.cityBuildingTimeList.InitTimeInfo(info);
			}
			return;
		}
		else if (info.type == 11)
		{
			if (this.Type != 32)
			{
				return;
			}
			if (info.endTime - info.beginTime <= 0 && this.cityBuildingTimeList.gameObject.activeSelf)
			{
				this.cityBuildingTimeList.gameObject.SetActive(false);
			}
			else
			{
				this.cityBuildingTimeList.gameObject.SetActive(true);
				this.cityBuildingTimeList.InitTimeInfo(info);
			}
			return;
		}
		else if (info.type == 12)
		{
			if (this.Type != 33)
			{
				return;
			}
			if (info.endTime - info.beginTime <= 0 && this.cityBuildingTimeList.gameObject.activeSelf)
			{
				this.cityBuildingTimeList.gameObject.SetActive(false);
			}
			else
			{
				this.cityBuildingTimeList.gameObject.SetActive(true);
				this.cityBuildingTimeList.InitTimeInfo(info);
			}
			return;
		}
		else if (info.type == 10)
		{
			if (this.Type != 2)
			{
				return;
			}
			if (info.endTime - info.beginTime <= 0 && this.cityBuildingTimeList.gameObject.activeSelf)
			{
				this.cityBuildingTimeList.gameObject.SetActive(false);
			}
			else
			{
				this.cityBuildingTimeList.gameObject.SetActive(true);
				this.cityBuildingTimeList.InitTimeInfo(info);
			}
			return;
		}
		else if (info.type == 9 && this.Type == 9)
		{
			if (info.endTime - info.beginTime <= 0 && this.cityBuildingTimeList.gameObject.activeSelf)
			{
				this.cityBuildingTimeList.gameObject.SetActive(false);
			}
			else
			{
				this.cityBuildingTimeList.gameObject.SetActive(true);
				this.cityBuildingTimeList.InitTimeInfo(info);
			}
			return;
		}
	}

	/// <summary>
	/// Takes the science queues as of now and restarts the rotation from index 0. With no entries
	/// the timer list is hidden. AllResearchCount is stored separately, so queue changes apply only
	/// when this runs again.
	/// </summary>
	private void InitResearChQueuetime()
	{
		this.ResearchQueueList = Game.QueTimeMgr.GetBuildingTimeInfo(QueueTimeType.QUEUE_SCIENCE);
		this.AllResearchCount = this.ResearchQueueList.Count;
		this.ResearchIndex = 0;
		if (this.AllResearchCount > 0)
		{
			this.ShowNestQueue();
		}
		else
		{
			this.cityBuildingTimeList.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Resets the 3-second countdown, wraps the index and shows the current entry before advancing.
	/// Example: with two entries the display goes 0, 1, 0, 1, changing every 3 seconds.
	/// </summary>
	private void ShowNestQueue()
	{
		this.ResearchCountDowm = 3f;
		if (this.ResearchQueueList != null && this.AllResearchCount > 0)
		{
			if (this.ResearchIndex >= this.AllResearchCount)
			{
				this.ResearchIndex = 0;
			}
			if (!this.cityBuildingTimeList.gameObject.activeSelf)
			{
				this.cityBuildingTimeList.gameObject.SetActive(true);
			}
			this.cityBuildingTimeList.InitTimeInfo(this.ResearchQueueList[this.ResearchIndex]);
			this.ResearchIndex++;
		}
	}

	/// <summary>
	/// Gates the type 15 building: the base level must reach config row 121 Arg1.
	/// </summary>
	private bool IfShow()
	{
		int num = Game.CityMgr.BuildLevel(BuildingType.CVBase);
		return num >= int.Parse(ExlField_GameConfig.GetArg1(121));
	}

	/// <summary>
	/// Target of the visual's UIButtonMessage. It blocks clicks during an exit guide for type 16
	/// and while type 15 is hidden, and _canOnClicking stops a second click before the first
	/// finishes.
	/// </summary>
	private void OnBuildingClicked()
    {
		if (this.Type == 16 && UIGuideMgr.Instance != null && UIGuideMgr.Instance.ISGuideforExit())
		{
			return;
		}
		if (this.Type == 15 && !this.IfShow())
		{
			return;
		}
		if (!this._canOnClicking)
		{
			return;
		}
		this.OnClickEffect();
	}

	/// <summary>
	/// Sets _canOnClicking false and _InvokeBegin true, then runs the callback at once. The
	/// callback clears _InvokeBegin first, so for an unlocked building its second branch matches
	/// and CommonBuildingClicked runs.
	/// </summary>
	private void OnClickEffect()
	{
		BackPanel.Open();
		this._canOnClicking = false;
		this._InvokeBegin = true;
		this.OnClickEffectCallback();
	}

	/// <summary>
	/// Hides the empty-lot click effect if one exists.
	/// </summary>
	private void ClickEffectShow()
	{
		if (this._clickEffectResMgr != null)
		{
			this._clickEffectResMgr.gameObject.SetActive(false);
		}
	}

	private void OnClickEffectCallback()
	{
		this._InvokeBegin = false;
		// For a locked building, the unlock request is sent when the prerequisite building is
		// unlocked and high enough and any required quest is done; a NeedQuest of 0 or less means
		// no quest is needed. Otherwise message -20012 reports the missing building or message
		// -11021 the missing quest. Clicking is re-enabled afterwards.
		if (this.info.unlock == 0)
		{
			BackPanel.Close();
			if (Game.CityMgr.BuildLevel((BuildingType)this.needBuildingId) >= this.needBuildingLv && Game.CityMgr.IfUnlock((BuildingType)this.needBuildingId) && (this.NeedQuest <= 0 || Game.QuestMgr.IfFinishQuestById(this.NeedQuest)))
			{
				GameSendMsg.C2SUnlockLand(this.info.id);
                Game.C2CGuide();
			}
			else if (Game.CityMgr.BuildLevel((BuildingType)this.needBuildingId) < this.needBuildingLv || !Game.CityMgr.IfUnlock((BuildingType)this.needBuildingId))
			{
				Singleton<MessageTotalMgr>.Instance.PushMessage(-20012, false, new object[]
				{
					this.Type,
					this.needBuildingId,
					this.needBuildingLv
				});
			}
			else
			{
				Singleton<MessageTotalMgr>.Instance.PushMessage(-11021, false, new object[]
				{
					this.NeedQuest
				});
			}
			this._canOnClicking = true;
		}
		else if (!this._canOnClicking && !this._InvokeBegin)
		{
			this._InvokeBegin = true;
			this.CommonBuildingClicked();
		}
		else
		{
			BackPanel.Close();
		}
	}

	/// <summary>
	/// Finds or adds the AnimationRes component on first use and caches it.
	/// </summary>
	private AnimationRes AnimationResCtrl
	{
		get
		{
			if (this._AnimationRes == null)
			{
				this._AnimationRes = base.gameObject.GetComponent<AnimationRes>();
			}
			if (this._AnimationRes == null)
			{
				this._AnimationRes = base.gameObject.AddComponent<AnimationRes>();
			}
			return this._AnimationRes;
		}
	}

	/// <summary>
	/// The flags are reset after the process returns, so early returns inside it still re-enable
	/// clicking.
	/// </summary>
	private void CommonBuildingClicked()
	{
		this.CommonBuildingClickedProcess();
		this._canOnClicking = true;
		this._InvokeBegin = false;
	}

	/// <summary>
	/// isLastBuilding tells the next empty-lot click to recreate its click effect. A click sound
	/// comes from the Building table. Special types (13, 14, 15, 16, 34, 35 and 17) have their own
	/// branches; every other type opens the panel mapped in cityBuildingDict.
	/// </summary>
	public void CommonBuildingClickedProcess()
	{
        this.isLastBuilding = true;
        string soundPath = ExlDataMgr.Building.GetField(this.info.type, ExlField_Building.ClickMusic).ToString();
        AudioClip audioClip = GameAssetCache.LoadAudioClip(soundPath, false, true, true, true);
        if (audioClip != null)
        {
            BackSoundMgr.Instance.SoundRes.PlayOneShot(audioClip);
        }

        if (info.type == 13)
        {
            GetComponentInChildren<ActivityEnter>().EnterEvent();
            BackPanel.Close();
        }
        else if (info.type == 14)
        {
            if (!Game.AlliancesMgr.AllianceState)
            {
                //如果没有联盟
                //打开加入联盟界面
                WorldUIMain.Instance.OpenMainFuncUIPanelBase("Prefabs/Alliance/AllianceJoinUI");

                // A player without an alliance whose role-data key 101 is 0 also gets the join tip
                // on top of the join panel.
                if (!Game.AlliancesMgr.AllianceState && Singleton<Game>.Instance.RoleData[101] == 0L)
                {
                    GameObject o = (GameObject)GameAssetCache.LoadPrefab("Prefabs/Alliance/AllianceJoinTipUI", false, true, true);
                    GameObject obj = NGUITools.AddChild(WorldUIMain.Instance.CenterCityUI, o);
                    AllianceJoinTipUI tip = obj.GetComponent<AllianceJoinTipUI>();
                    tip.InitAllianceTipUI(true);
                }

            }
            else
            {
                WorldUIMain.Instance.OpenMainFuncUIPanelBase("Prefabs/Alliance/AllianceMainUI");
            }
            BackPanel.Close();
        }
        else if (info.type == 15)
        {
            GetComponentInChildren<RewardUI>().GetReward();
            BackPanel.Close();
        }
        else if (info.type == 16)
        {
            WorldUIMain.Instance.OpenUIWindowBase("Prefabs/FleetCard/FleetCardUI", 0);
        }
        else if (info.type == 34)
        {
            BackPanel.Close();
            // While the lottery is locked, the unlock request is sent only once the base level
            // reaches config row 64 Arg2; otherwise message -20012 reports the needed level.
            if (Singleton<Game>.Instance.RoleData[107] == 0L)
            {
                int maxLevelBulid = int.Parse(ExlField_GameConfig.GetArg2(64));
                if (Game.CityMgr.BuildLevel(BuildingType.CVBase) >= maxLevelBulid)
                {
                    GameSendMsg.C2SUnlockLottery();
                }
                else
                {

                    Singleton<MessageTotalMgr>.Instance.PushMessage(-20012, false, new object[]
                    {
						this.Type,
						1,
						maxLevelBulid
                    });
                }
            }
            else
            {
                ComponentBase cb = WorldUIMain.Instance.OpenCommonUIPanelBase("Prefabs/Lottery/LotteryUI", 0);
                if (cb != null)
                {
                    LotteryUI lUI = (LotteryUI)cb;
                    lUI.InitLottery();
                }
                AudioClip audioClip2 = GameAssetCache.LoadAudioClip("Musics/gnmusic/GongNeng/LotteryBuilding", false, true, true, true);
                if (audioClip2 != null)
                {
                    BackSoundMgr.Instance.SoundRes.PlayOneShot(audioClip2);
                }
            }
        }
        else if (info.type == 35)
        {
            BackPanel.Close();
            if (!Singleton<Game>.Instance.RoleData.ContainsKey(124))
            {
                return;
            }
            // The tower follows the same locked path, with config row 134 Arg3. Once unlocked, its
            // panel opens only inside an alliance; otherwise the join tip appears.
            if (Singleton<Game>.Instance.RoleData[124] == 0L)
            {
                int maxLevelBulid = int.Parse(ExlField_GameConfig.GetArg3(134));
                if (Game.CityMgr.BuildLevel(BuildingType.CVBase) >= maxLevelBulid)
                {
                    GameSendMsg.C2SUnlockArmTower();
                }
                else
                {
                    Singleton<MessageTotalMgr>.Instance.PushMessage(-20012, false, new object[]
                    {
						this.Type,
						1,
						maxLevelBulid
                    });
                }
            }
            else if (Game.AlliancesMgr.AllianceState)
            {
                ComponentBase cb = WorldUIMain.Instance.OpenCommonUIPanelBase("Prefabs/ArmTower/ArmTowerUI", 0);
                if (cb != null)
                {
                    ArmTowerUI armTower = (ArmTowerUI)cb;
                    armTower.InitArmTowerUI();
                }
            }
            else
            {
                GameObject o = (GameObject)GameAssetCache.LoadPrefab("Prefabs/Alliance/AllianceJoinTipUI", false, true, true);
                GameObject obj = NGUITools.AddChild(WorldUIMain.Instance.CenterCityUI, o);
            }
        }
        else if (info.type == 17)
        {
            BackPanel.Close();
            //Check If unlock
            if (Singleton<Game>.Instance.RoleData[126] == 0L)
            {
                int maxLevelBulid = int.Parse(ExlField_GameConfig.GetArg3(141));
                if (Game.CityMgr.BuildLevel(BuildingType.CVBase) >= maxLevelBulid)
                {
                    GameSendMsg.C2SUnlockStroeBuild();
                }
                else
                {
                    Singleton<MessageTotalMgr>.Instance.PushMessage(-20012, false, new object[]
                    {
						this.Type,
						1,
						maxLevelBulid
                    });
                }
            }
            else
            {
                ComponentBase cb = WorldUIMain.Instance.OpenCommonUIPanelBase("Prefabs/Store/StoreUI", 0);
                StoreUI store = (StoreUI)cb;
                store.Init();
            }
        }
        else
        {
            // A level 1 building in state 2 opens the requirement window and returns, which also
            // skips the weak guide at the end.
            if (info.level == 1 && info.state == 2)
            {
                BackPanel.Close();
                BuildingInfo binfo = new BuildingInfo();
                binfo.BuildingName = ExlField_Building.GetBuildingName(info.type);
                binfo.BuildingType = info.type;
                ComponentBase Res = WorldUIMain.Instance.OpenUIWindowBase("Prefabs/CityUI/BuildingRequirementUI", 0);
                if (Res == null)
                {
                    return;
                }
                BuildRequirementUI buildingRequirement = (BuildRequirementUI)Res;
                buildingRequirement.Init(this.info, BuildingCreateOrUpgradeState.ENormal, binfo);
                return;
            }
            if (CityBuildingMgr.cityBuildingDict != null)
            {
                string text = null;
                CityBuildingMgr.cityBuildingDict.TryGetValue((BuildingType)this.info.type, out text);
                if (!string.IsNullOrEmpty(text))
                {
                    int vivalUnallianceLimit = int.Parse(ExlField_GameConfig.GetArg1(79));
                    int villeLv = Game.CityMgr.BuildLevel(BuildingType.CVBase);
                    // Type 3 at or below the base level in config row 79 Arg1, without an
                    // alliance, shows the join tip instead of its panel.
                    if (this.info.type == 3 && villeLv <= vivalUnallianceLimit && !Game.AlliancesMgr.AllianceState)
                    {
                        GameObject o = (GameObject)GameAssetCache.LoadPrefab("Prefabs/Alliance/AllianceJoinTipUI", false, true, true);
                        GameObject obj = NGUITools.AddChild(WorldUIMain.Instance.CenterCityUI, o);
                        BackPanel.Close();
                        return;
                    }
                    ComponentBase Ret = WorldUIMain.Instance.OpenCommonUIPanelBase(text, 0);
                    if (Ret == null)
                    {
                        return;
                    }
                    // The opened panel is cast to the UI type for the building. A prefab whose
                    // component does not match throws InvalidCastException. Types missing from
                    // this switch open the panel without passing info.
                    switch ((BuildingType)this.info.type)
                    {
                        case BuildingType.NuclearReactor:
                        case BuildingType.OilRig:
                        case BuildingType.PowerPlant:
                        case BuildingType.Villa:
                        case BuildingType.Quarry:
                            {
                                ResourceBuildingMgr resourceBuilding = (ResourceBuildingMgr)Ret;
                                resourceBuilding.Init(this.info);
                                break;
                            }
                        case BuildingType.Radar:
                            {
                                WatchTowerMain watchTower = (WatchTowerMain)Ret;
                                watchTower.Init(this.info);
                                break;
                            }
                        case BuildingType.shipyard:
                            {
                                DockyardUI dockyard = (DockyardUI)Ret;
                                dockyard.Init(this.info);
                                break;
                            }
                        case BuildingType.WarshipLab:
                            {
                                WarshipAcademyUI warshipAcademy = (WarshipAcademyUI)Ret;
                                warshipAcademy.Init(this.info);
                                break;
                            }
                        case BuildingType.ImprovedLab:
                            {
                                StrengthenAcademyUI strengthenAcademy = (StrengthenAcademyUI)Ret;
                                strengthenAcademy.Init(this.info);
                                break;
                            }
                        case BuildingType.Dock:
                            {
                                DockUI dockUI = (DockUI)Ret;
                                dockUI.Init(this.info);
                                break;
                            }
                        case BuildingType.ArtiDock:
                            {
                                DockArtiUI dockarty = (DockArtiUI)Ret;
                                dockarty.Init(this.info);
                                break;
                            }
                        case BuildingType.Storehouse:
                            {
                                StoreHouseUI storeHouseUI = (StoreHouseUI)Ret;
                                storeHouseUI.InitStoreHouse(this.info);
                                break;
                            }
                        case BuildingType.AircraftFactory:
                            {
                                AirPlaneUI airPlane = (AirPlaneUI)Ret;
                                airPlane.Init(this.info);
                                break;
                            }
                        case BuildingType.Marketplace:
                            {
                                MarketplaceUI Marketplace = (MarketplaceUI)Ret;
                                Marketplace.InitMarketplace(this.info);
                                break;
                            }
                        case BuildingType.HallofWar:
                            {
                                HallOfWarUI hall = (HallOfWarUI)Ret;
                                hall.InitHallWarUI(this.info);
                                break;
                            }
                        case BuildingType.CVBase:
                            {
                                CVBaseUI hall = (CVBaseUI)Ret;
                                hall.InitStrongholdUI(this.info);
                                break;
                            }
                        case BuildingType.BattleshipFactory:
                            {
                                ShipFactoryUI shipFactory = (ShipFactoryUI)Ret;
                                shipFactory.Init(this.info);
                                break;
                            }
                        case BuildingType.CruiserShipFactory:
                            {
                                ShipFactoryUI shipFactory = (ShipFactoryUI)Ret;
                                shipFactory.Init(this.info);
                                break;
                            }
                        case BuildingType.DestoryShipFactory:
                            {
                                ShipFactoryUI shipFactory = (ShipFactoryUI)Ret;
                                shipFactory.Init(this.info);
                                break;
                            }
                    }
                }
            }
        }
        // Records this building type for the weak guide. The empty-lot path sets it to 0.
        WorldUIMain.WeakGuideBuildingID = this.info.type;
        WorldUIMain.Instance.OpenWeakGuide();
	}

	/// <summary>
	/// Target for empty lots. It plays the lot's click effect and a button sound, then runs the
	/// callback at once. If the previous click was on a building, the click-effect ResourceMgr is
	/// destroyed and rebuilt instead of being re-pointed.
	/// </summary>
	private void OnSpaceClicked()
	{
		if (this.info != null && this._canOnClicking)
		{
			this._canOnClicking = false;
			BackPanel.Open();
			int clickEffectId = ExlField_CitySpace.GetClickEffectId(this.ID);
			if (this.isLastBuilding)
			{
				if (this._clickEffectResMgr != null)
				{
					UnityEngine.Object.Destroy(this._clickEffectResMgr.gameObject);
					this._clickEffectResMgr = null;
				}
				this.isLastBuilding = false;
			}
			if (this._clickEffectResMgr == null)
			{
				this._clickEffectResMgr = ResourceAddMgr.AddRes(base.gameObject, clickEffectId, 0);
			}
			else
			{
				this._clickEffectResMgr.SetRes(clickEffectId, 0, EResourceState.E_Normal);
				this._clickEffectResMgr.gameObject.SetActive(true);
			}

			AudioClip audioClip = GameAssetCache.LoadAudioClip("MusicClient/anniu01", false, true, true, true);
			BackSoundMgr.Instance.SoundRes.PlayOneShot(audioClip);
			this.OnSpaceClickedEffectCallback();
		}
	}

	/// <summary>
	/// The click effect is hidden straight away. A locked lot sends the unlock request with a
	/// 5-second loading overlay when its prerequisites are met. Otherwise it reports a missing
	/// building (only when needBuildingId is set) or a missing quest. An unlocked lot reaches the
	/// building list because OnSpaceClicked has just cleared _canOnClicking.
	/// </summary>
	private void OnSpaceClickedEffectCallback()
	{
		if (this._clickEffectResMgr != null)
		{
			this._clickEffectResMgr.gameObject.SetActive(false);
		}
		if (this.info.unlock == 0)
		{
			BackPanel.Close();
			if (Game.CityMgr.BuildLevel((BuildingType)this.needBuildingId) >= this.needBuildingLv && Game.CityMgr.IfUnlock((BuildingType)this.needBuildingId) && (this.NeedQuest <= 0 || Game.QuestMgr.IfFinishQuestById(this.NeedQuest)))
			{
				GameSendMsg.C2SUnlockLand(this.info.id);
				LittleLoading.Open(5f);
				Game.C2CGuide();
			}
			else if (this.needBuildingId >= 0 && (Game.CityMgr.BuildLevel((BuildingType)this.needBuildingId) < this.needBuildingLv || !Game.CityMgr.IfUnlock((BuildingType)this.needBuildingId)))
			{
				Singleton<MessageTotalMgr>.Instance.PushMessage(-120035, false, new object[]
				{
					this.needBuildingId,
					this.needBuildingLv
				});
				if (UIGuideMgr.gettype() && UIGuideMgr.Instance != null)
				{
					Game.C2CGuide();
				}
			}
			else
			{
				Singleton<MessageTotalMgr>.Instance.PushMessage(-11021, false, new object[]
				{
					this.NeedQuest
				});
			}
			this._canOnClicking = true;
		}
		else if (!this._canOnClicking)
		{
			this.OnSpaceClickedProcess();
		}
		WorldUIMain.WeakGuideBuildingID = 0;
		WorldUIMain.Instance.OpenWeakGuide();
	}

	private void OnSpaceClickedProcessCallback()
	{
	}

	/// <summary>
	/// Re-enables clicking and opens the building list for this slot's space type and id.
	/// </summary>
	public void OnSpaceClickedProcess()
	{
		BackPanel.Close();
		this._canOnClicking = true;
		this.isLastSpace = true;
		ComponentBase Res = WorldUIMain.Instance.OpenUIWindowBase("Prefabs/CityUI/BuildingListUI", 0);
		if (Res == null)
		{
			return;
		}
		CityBuildingListUIMgr cityBuildingListUI = (CityBuildingListUIMgr)Res;
		cityBuildingListUI.Initial(this.spaceType, this.info.id);
	}

	/// <summary>
	/// Returns the LevelMusic path for a building type, or null when the Building table has no row
	/// for it.
	/// </summary>
	public string GetAudioClipName(int buildType)
	{
		ExlRow rowById = ExlDataMgr.Building.GetRowById(buildType);
		if (rowById == null)
		{
			return null;
		}
		return rowById.GetRowField(ExlField_Building.LevelMusic).ToString();
	}

	/// <summary>
	/// Returns null for a null or empty name instead of asking the asset cache.
	/// </summary>
	public AudioClip GetAudioClip(string clipName)
	{
		if (string.IsNullOrEmpty(clipName))
		{
			return null;
		}
		return GameAssetCache.LoadAudioClip(clipName, false, true, true, true);
	}

	/// <summary>
	/// Forwards to the label if one exists; before Init it does nothing.
	/// </summary>
	public void ShowOrHideName(bool visable)
	{
		if (this.cityTextObjMesh != null)
		{
			this.cityTextObjMesh.ShowOrHideName(visable);
		}
	}

	/// <summary>
	/// Slot id from the server. It keys CitySpace rows and is compared with the first argument of
	/// building-queue entries.
	/// </summary>
	public int ID;

	/// <summary>
	/// Building type from the last Init; 0 until then.
	/// </summary>
	public int Type;
	[HideInInspector]
	public float CurrentX;
	[HideInInspector]
	public float CurrentY;
	[HideInInspector]
	public float TexutrePlaneZ;
	/// <summary>
	/// The latest server data for this slot. Besides Init, updateResStateButton can replace it.
	/// </summary>
	private S2CBuildingInfo info;
	private int spaceType;
	/// <summary>
	/// -1 marks the level and state as not yet received, which the level-up check depends on.
	/// </summary>
	private int _level = -1;
	private int _state = -1;
	private int _unlock;
	public static Dictionary<BuildingType, string> cityBuildingDict;
	private ResourceMgr _resMgr;
	private ResourceMgr _clickEffectResMgr;
	private ResourceMgr _UpgradeEffectResMgr;
	/// <summary>
	/// The click flags work as a pair: _canOnClicking blocks re-entry and _InvokeBegin selects the
	/// branch in OnClickEffectCallback.
	/// </summary>
	private bool _InvokeBegin;
	private bool _canOnClicking = true;
	private bool _is_empty;
	private bool _IsAddS2CWoundEvt;
	private string _LevelMusicName;
	private bool _IsLevelUped;
	private ExlRow citySpaceline;
	private GameObject citybuildingTextPre;
	private GameObject cityTextobj;
	private CityBuildingText cityTextObjMesh;
	private GameObject citybuildingTimePre;
	private GameObject cityBuildingTimeObj;
	private ComBuildingTimeList cityBuildingTimeList;
	private PBQueueTimeInfo tempTimeInfo;
	private AnimationRes _AnimationRes;
	private GameObject _BuildGo;
	/// <summary>
	/// Type of the visual currently built. It is kept apart from Type so that Init can detect a
	/// type change after Type has been updated.
	/// </summary>
	private int _Type;
	/// <summary>
	/// -1 means no prerequisite building, level or quest. CanUpgradeEffect requires both building
	/// and level to be set.
	/// </summary>
	private int needBuildingId = -1;
	private int needBuildingLv = -1;
	private int NeedQuest = -1;
	private JudgeJfInView _JudgeViewText;
	private JudgeJfInView _JudgeViewBuildRes;
	private bool isFirstPowerEffect = true;
	private int AllResearchCount;
	private int ResearchIndex;
	/// <summary>
	/// Seconds left before the research timer moves to the next entry.
	/// </summary>
	private float ResearchCountDowm = 3f;
	private List<PBQueueTimeInfo> ResearchQueueList = new List<PBQueueTimeInfo>();
	private ParticleSystem UpdateEffect;
	private ParticleSystem UnlockEffect;
	/// <summary>
	/// Frames left before an armed unlock burst plays.
	/// </summary>
	private int Frame = 4;
	private bool IsLottery;
	private bool isArmTower;
	private bool StartPlayUnlockEffect;
	/// <summary>
	/// Set while the matching role-data key reads 0, so the first nonzero value afterwards triggers
	/// the unlock burst.
	/// </summary>
	private bool LotteryLocked;
	private bool ArmTowerLocked;
	private bool stroeLocked;
	private GameObject CanUnlockEffectForLottery;
	private GameObject CanUnlockEffectForArmTower;
	/// <summary>
	/// Defaults until initResValueTime reads config row 99.
	/// </summary>
	private float limiteTime = 300f;
	private float N_limite = 1f;
	private float O_limite = 1f;
	private float P_limite = 1f;
	/// <summary>
	/// -1 until the thresholds are computed, which lets any elapsed time pass the collection
	/// checks.
	/// </summary>
	private float curLimiteTime_N = -1f;
	private float curLimiteTime_O = -1f;
	private float curLimiteTime_P = -1f;
	private bool isCC;
	private bool isBB;
	private bool isDD;
	private float stoneAdd;
	private float woodAdd;
	private float silverAdd;
	private bool isInitResValue;
	private float nextTime;
	/// <summary>
	/// Interval in real-time seconds between collection checks in Update.
	/// </summary>
	private float delayTime = 0.1f;
	/// <summary>
	/// Label position used while the free-lottery reward box is showing.
	/// </summary>
	private static Vector3 lotteryBoxPosition = new Vector3(9f, 15f, 15f);
	private ExlRow buildingLine;
	private ExlData upgradeData;
	private ExlRow upgradeLine;
	private bool isLastSpace;
	private bool isLastBuilding;
}
