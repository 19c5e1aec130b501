/*
 * Handles server-to-client messages. Each public handler turns a MessageStruct into one protobuf
 * type with DeSerializeProtocol and hands the result to a manager on Game, covering quests, items,
 * formations, barracks, build queues, buffs and login. Shared state lives mostly on
 * Singleton<Game>.Instance: ClientRoleInfo, ays_EnterGame and flags such as IsOpenByLevelUp are
 * read and written by several handlers. Many handlers also push UI notices through
 * MessageTotalMgr.PushMessage, close loading overlays or trigger freshman-guide checks.
 * S2CEnterGame stores the role, city and server data, while S2CAfterEnterGame fills the per-system
 * managers from one snapshot. The queue-time handlers check ClientControlMgr first and may drop
 * the server message or delete a matching local entry.
 */
using UnityEngine;
using net_pb;
using System;
using UnityEngine.SceneManagement;
using MonitorSDK;

public partial class GameProcessMsg : IGameProcess_bw
{
	#region 公共领地生成

	/// <summary>
	/// The single int payload goes straight to CrossServerMgr as the new cross-server world range,
	/// with no checks here.
	/// </summary>
	public void S2CUniverseWarUnlockID(MessageStruct message)
	{
		PBInt msg = DeSerializeProtocol<PBInt>(message);
		Game.CrossServerMgr.ChangCrossServerWorldRange(msg.value);
	}

	public void S2CAlliancePointZone(MessageStruct message)
	{
		PBAllianceMember msg = DeSerializeProtocol<PBAllianceMember>(message);
		// The whole member message, not one field, goes to AlliancesMgr.ChangAllianceZone.
		Game.AlliancesMgr.ChangAllianceZone(msg);
	}
	#endregion

	#region Comment黑名单
	public void S2CComment(MessageStruct message)
	{
		S2CCriticizeInfo msg = DeSerializeProtocol<S2CCriticizeInfo>(message);
		// Both criticize fields on the current role info are overwritten from the message, so
		// earlier values are replaced rather than merged.
		Singleton<Game>.Instance.ClientRoleInfo.criticize = msg.criticize;
		Singleton<Game>.Instance.ClientRoleInfo.criticizeLaterCD = msg.criticizeLaterCD;
	}

	#endregion

	#region 活跃度 - 每日任务服务器传送内容

	/// <summary>
	/// 活跃度
	/// </summary>
	/// <param name="message"></param>
	public void S2CGetActiveDaily(MessageStruct message)
	{
		S2CAnimateInfo msg = DeSerializeProtocol<S2CAnimateInfo>(message);
		// The full activity snapshot goes to InitActiveDaily. Single changes arrive through the
		// two handlers below.
		Game.ActiveDailyMgr.InitActiveDaily(msg);
	}


	/// <summary>
	/// 获得活跃度奖励，数据放入数组
	/// </summary>
	/// <param name="message"></param>
	public void S2CGetActiveDailyReward(MessageStruct message)
	{
		PBInt msg = DeSerializeProtocol<PBInt>(message);
		// Only the int value from the message reaches the manager. Here it names the reward box
		// that was received.
		Game.ActiveDailyMgr.AddActiveDailyBox(msg.value);
	}

	public void S2CGetActiveDailyScore(MessageStruct message) //增补增加一个推送活跃度的协议，能避免出现问题。
	{
		PBIntKeyValue msg = DeSerializeProtocol<PBIntKeyValue>(message);

		// The key/value pair is given to ChangeScoreList, so a score change can arrive apart from
		// the full S2CGetActiveDaily snapshot.
		Game.ActiveDailyMgr.ChangeScoreList(msg);
	}

	#endregion

	#region 任务 - 每日游戏任务同步服务器数据

	/// <summary>
	/// 刷新单个任务数据（消灭海盗，每日 专属任务）
	/// </summary>
	/// <param name="message"></param>
	public void S2CRefreshMission(MessageStruct message)
	{
		S2CRefreshMission msg = DeSerializeProtocol<S2CRefreshMission>(message);
		// The mission is passed to MonitorRefreshMission before any notice is pushed, so the
		// notice runs after state is updated.
		Game.MonitorRefreshMission(msg);

		//1:主线任务 2:支线任务 4:专属任务 3:挑战任务 
		//刷新消息通知后续增加.如果需要强制提示后续在放开.
		switch (msg.type)
		{
			// Only types 2, 4 and 3 push a notice, each with a fixed id. Type 1 and any other
			// value match no case and push nothing.
			case 2: // 支线任务 sideQuest	
				Singleton<MessageTotalMgr>.Instance.PushMessage(127, false);
				break;
			case 4: // epic Mission 特殊任务	
				Singleton<MessageTotalMgr>.Instance.PushMessage(128, false);
				break;
			case 3: // Challenge Mission  挑战任务，另外显示
				Singleton<MessageTotalMgr>.Instance.PushMessage(129, false);
				break;
		}

	}

	/// <summary>
	/// 任务领奖成功
	/// </summary>
	/// <param name="message"></param>
	public void S2CQuestReward(MessageStruct message)
	{
		S2CMissionRewrds msg = DeSerializeProtocol<S2CMissionRewrds>(message);
		// RewardInfoText builds the display text from the reward list. That text is used only by
		// the notice cases below.
		string txt = RewardTools.RewardInfoText(msg.rewards.reward);
		// Every colon in the reward text becomes an asterisk before it is shown.
		txt = txt.Replace(":", "*");
		// A nonzero power appends text row 1313 and then the power formatted by
		// GameCoinUtil.ToQianFenHaoString. A power of 0 adds nothing.
		if (msg.power != 0)
		{
			txt = txt + ExlDataMgr.GetText(1313) + GameCoinUtil.ToQianFenHaoString(msg.power);
		}

		// Type 1 only hands the items to GetResAndGoosMgr and shows no text notice.
		if (msg.type == 1)
		{
			//强制弹窗
			Singleton<GetResAndGoosMgr>.Instance.ItemUpDate(msg.rewards.reward);
		}
		else
		{
			//提醒
			switch (msg.type)
			{
				case 2:
					Singleton<MessageTotalMgr>.Instance.PushMessage(MessageTypeBase.ET_BRANCH_QUEST, false, txt);
					Singleton<GetResAndGoosMgr>.Instance.ItemUpDate(msg.rewards.reward);
					break;
				case 4:
					// Types 4 and 3 clear IsOpenByLevelUp before their notice. Type 2 leaves the
					// flag unchanged.
					Singleton<Game>.Instance.IsOpenByLevelUp = false;
					Singleton<MessageTotalMgr>.Instance.PushMessage(MessageTypeBase.ET_SPECIAL_QUESTE, false, txt);
					Singleton<GetResAndGoosMgr>.Instance.ItemUpDate(msg.rewards.reward);
					break;
				case 3:
					Singleton<Game>.Instance.IsOpenByLevelUp = false;
					Singleton<MessageTotalMgr>.Instance.PushMessage(MessageTypeBase.ET_CHANGE_QUEST, false, txt);
					Singleton<GetResAndGoosMgr>.Instance.ItemUpDate(msg.rewards.reward);
					break;
			}
		}
		// QuestRewardSuccess runs for every type, including types that match no case.
		Game.QuestRewardSuccess();
	}
	public void S2CUpdateQuestProgress(MessageStruct message)
	{
		S2CMissionRequire msg = DeSerializeProtocol<S2CMissionRequire>(message);
		// The requirement message goes to QuestMgr unchanged. The initial list comes from
		// S2CAfterEnterGame through InitQuestProgress.
		Game.QuestMgr.UpdateQuestProgress(msg);
	}

	/// <summary>
	/// 初始化Npc下任务数据
	/// </summary>
	/// <param name="message"></param>
	public void S2CMainMissionResp(MessageStruct message)
	{
		S2CMissionInfo msg = DeSerializeProtocol<S2CMissionInfo>(message);
		// Both overlays are closed before the null check, so they close even when msg is null.
		LittleLoading.Close();
		BackPanel.Close();
		if (msg != null)
		{
			// Only the Accepted and Rewarded states push a notice carrying the mission id. Any
			// other state updates silently through MonitorMissionResp.
			if (msg.state == ProtoEnumValueConvert.MissionState_Accepted)
			{
				Singleton<MessageTotalMgr>.Instance.PushMessage(MessageTypeBase.ET_MISUUION_ACCEPT, false, msg.id);
			}
			else if (msg.state == ProtoEnumValueConvert.MissionState_Rewarded)
			{
				Singleton<MessageTotalMgr>.Instance.PushMessage(MessageTypeBase.ET_MISSION_REWARD, false, msg.id);
			}
		}
		// MonitorMissionResp is reached even when msg is null.
		Game.MonitorMissionResp(msg);
	}

	/// <summary>
	/// epic特殊任务
	/// </summary>
	/// <param name="message"></param>
	public void S2CAllTask(MessageStruct message)
	{
		S2CEpicMissions msg = DeSerializeProtocol<S2CEpicMissions>(message);
		// The full epic mission list goes to TaskMgr.AllTask. Single changes arrive through
		// S2CTaskUpdate.
		Game.TaskMgr.AllTask(msg);
	}
	/// <summary>
	/// 更新单个任务
	/// </summary>
	/// <param name="message"></param>
	public void S2CTaskUpdate(MessageStruct message)
	{
		S2CEpicMission msg = DeSerializeProtocol<S2CEpicMission>(message);
		Game.TaskMgr.UpdateOneTask(msg);
	}
	/// <summary>
	/// 完成任务领取奖励
	/// </summary>
	/// <param name="message"></param>
	public void S2CetReward(MessageStruct message)
	{
		// The flag is cleared before deserialization, so it is reset even when the list carries no
		// rewards.
		Singleton<Game>.Instance.IsOpenByLevelUp = false;
		PBRewardList msg = DeSerializeProtocol<PBRewardList>(message);
		// A null reward list skips the item update but leaves the flag cleared.
		if (msg.reward != null)
		{
			Singleton<GetResAndGoosMgr>.Instance.ItemUpDate(msg.reward);
		}
	}

	/// <summary>
	/// 黑市商店
	/// </summary>
	/// <param name="message"></param>

	/// <summary>
	/// 开启黑市返回当前商品
	/// </summary>
	/// <param name="message"></param>
	public void InitBlackMarketGoods(MessageStruct message)
	{
		S2CBlackMarket msg = DeSerializeProtocol<S2CBlackMarket>(message);
		// The whole market message is handed to StoreMgr. Single item changes come through
		// UpdateBlackMarket.
		Game.StoreMgr.InitBlackMarket(msg);
	}

	/// <summary>
	/// 更新当前商品
	/// </summary>
	/// <param name="message"></param>
	public void UpdateBlackMarket(MessageStruct message)
	{
		PBIntKeyValue msg = DeSerializeProtocol<PBIntKeyValue>(message);
		// One key/value pair changes one market item in StoreMgr.
		Game.StoreMgr.UpdateBlackMarketItem(msg);
	}

	/// <summary>
	/// 主线任务达到条件
	/// </summary>
	/// <param name="message"></param>
	public void S2CMainMissionInfo(MessageStruct message)
	{
		// 主线任务达到条件
		S2CMission msg = DeSerializeProtocol<S2CMission>(message);
		// The payload only goes to MonitorMissionInfo, and no notice is pushed.
		Game.MonitorMissionInfo(msg);
	}
	/// <summary>
	/// 获取每日任务
	/// </summary>
	/// <param name="message"></param>
	public void S2CDailyMissionResp(MessageStruct message)
	{
		// 每日任务
		S2CDailyMissionInfo msg = DeSerializeProtocol<S2CDailyMissionInfo>(message);
		// The loading overlay closes before the daily data is passed on.
		LittleLoading.Close();
		Game.MonitorDailyMissionResp(msg);
	}
	/// <summary>
	/// 每日任务相关
	/// </summary>
	/// <param name="message"></param>
	public void S2CDailyMissionInfo(MessageStruct message)
	{
		S2CDailyMission msg = DeSerializeProtocol<S2CDailyMission>(message);
		// The daily mission is applied first, so the guide check that follows sees the updated
		// quest state.
		Game.MonitorDailyMission(msg);

		//处理新手引导的
		Game.FreshmanGuideMgr.judge(GuideTouchTypeEnum.FINISH_QUEST);
	}

	#endregion

	#region Item - 背包道具使用　获取　等响应

	/// <summary>
	/// 添加单个物品
	/// </summary>
	/// <param name="message"></param>
	public void S2CItemUpdate(MessageStruct message)
	{
		S2CItemUpdate msg = DeSerializeProtocol<S2CItemUpdate>(message);
		// One item change fans out to five managers in turn: air material, air chip, general
		// items, CV pieces and weapon debris. Each keeps its own copy, and the loading overlay
		// closes last.
		Game.AirPlaneMgr.UpdateAirMaterialItem(msg.type, msg.item_id, msg.num, msg.destroy_time);
		Game.AirPlaneMgr.UpdateAirChipItem(msg.type, msg.item_id, msg.num, msg.destroy_time);//更新CV碎片
		Game.ItemsMgr.ItemUpdate(msg);
		Game.CVMgr.CVPieceListUpdate(msg);
		Game.BarrackMgr.WeaponDebrisUpdate(msg);
		LittleLoading.Close();
	}

	public void S2CItemUseSuccess(MessageStruct message)
	{
		// The overlay closes before the payload is read.
		LittleLoading.Close();
		PBIntKeyValue msg = DeSerializeProtocol<PBIntKeyValue>(message);

		//判断战鹰是否激活
		if (QueueTimeUI.Instance != null)
			QueueTimeUI.Instance.isVipActive = true;

		// The game callback receives only the item id in msg.key.
		Game.S2CItemUseSuccess(msg.key);
		// If the item row is missing, no notice is pushed and type stays -1.
		ExlRow DataRow = ExlDataMgr.Item.GetRowById(msg.key);
		int type = -1;
		if (DataRow != null)
		{
			//判断钻石包
			if (int.Parse(DataRow.GetRowField(ExlField_Item.ItemGroup).ToString()) != 5)
			{
				type = MessageTypeBase.ET_USE_ITEM;
				// The notice receives both msg.key and msg.value.
				Singleton<MessageTotalMgr>.Instance.PushMessage(type, false, msg.key, msg.value);
			}
		}
	}
	public void S2CItemBuySuccess(MessageStruct message)
	{
		LittleLoading.Close();
		PBIntKeyValue msg = DeSerializeProtocol<PBIntKeyValue>(message);
		// The game callback gets msg.key, while the notice gets msg.value and a fixed 1.
		Game.S2CItemBuySuccess(msg.key);
		Singleton<MessageTotalMgr>.Instance.PushMessage(MessageTypeBase.ET_BUY_ITEM, false, msg.value, 1);
	}
	#endregion

	#region StrongHold - 据点界面功能　改名　回收　等响应

	/// <summary>
	/// 修改名字响应
	/// </summary>
	public void S2CChangeName(MessageStruct message)
	{
		// The rename counter goes up before the payload is read, once per response.
		Singleton<Game>.Instance.ClientRoleInfo.change_name_count++;
		PBString msg = DeSerializeProtocol<PBString>(message);

		//弹窗提示 需要置前 否则新名字显示错误
		Singleton<MessageTotalMgr>.Instance.PushMessage(MessageTypeBase.ET_CHANGE_NAMED, false, Singleton<Game>.Instance.ClientRoleInfo.city_name, msg.value);
		// From here on city_name holds the new name, which the SDK update below reads.
		Singleton<Game>.Instance.ClientRoleInfo.city_name = msg.value;
		string allianceName = string.Empty;
		// The alliance name stays empty when there is no alliance manager or no alliance info.
		if (Game.AlliancesMgr != null && Game.AlliancesMgr.AllianceInfo != null)
		{
			allianceName = Game.AlliancesMgr.AllianceInfo.name;
		}
		//TXSDK(tss) 修改角色信息
		MonitorSDKManager.TXSDKUpdateRoleInfo(false, Singleton<Game>.Instance.ClientRoleInfo.role_id.ToString(),
		Singleton<Game>.Instance.ClientRoleInfo.city_name, Singleton<Game>.Instance.ClientRoleInfo.role_id.ToString(),
		Singleton<Game>.Instance.ClientRoleInfo.city_name, Singleton<Game>.Instance.ClientRoleInfo.level,
		Singleton<Game>.Instance.ClientRoleInfo.serverId.ToString(), Singleton<Game>.Instance.ClientRoleInfo.serverId.ToString(),
		    Singleton<Game>.Instance.ClientRoleInfo.gold.ToString(), Singleton<Game>.Instance.ClientRoleInfo.vip_level,
			allianceName);

		// The friend manager and the stronghold callback both receive the new name from the
		// payload.
		Game.FriendMgr.ChangeNameResp(msg.value);
		Game.S2CStrongholdChangeName(msg.value);
	}
	public void S2CCheckName(MessageStruct message)
	{
		// The payload is never read. Receiving the reply is the whole signal.
		Game.S2CStrongholdCheckName();
	}
	#endregion

	#region Dock - 港口建筑收藏　战役室　响应

	/// <summary>
	/// 编队更新
	/// </summary>
	/// <param name="message"></param>
	public void FormationUpdate(MessageStruct message)
	{
		S2CWarShipFormation msg = DeSerializeProtocol<S2CWarShipFormation>(message);
		// The formation message goes to DockMgr unchanged.
		Game.DockMgr.FormationUpdate(msg);
	}
	public void UnlockFormation(MessageStruct message)
	{
		// Only writes a debug log. The message is not read.
		GameDebug.Log("这里是解锁 待用", "MyDebug=");
	}
	/// <summary>
	/// 设置默认编队
	/// </summary>
	/// <param name="message"></param>
	public void FormationState(MessageStruct message)
	{
		PBIntKeyValue msg = DeSerializeProtocol<PBIntKeyValue>(message);
		// The key/value pair goes to DockMgr to set the default formation state.
		Game.DockMgr.FormationState(msg);
	}
	/// <summary>
	/// 增援数据返回
	/// </summary>
	/// <param name="message"></param>
	public void GetSupportArmy(MessageStruct message)
	{
		S2CReinforcements msg = DeSerializeProtocol<S2CReinforcements>(message);
		// The reinforcement message goes to DockMgr unchanged.
		Game.DockMgr.GetSupportArmy(msg);
	}
	public void GetAllRallyHelpers(MessageStruct message)
	{
		PBArg3List msg = DeSerializeProtocol<PBArg3List>(message);
		// Reads the same PBArg3List type as GetRallyHelpers below but calls GetAllRallyHelpers.
		Game.DockMgr.GetAllRallyHelpers(msg);
	}
	public void GetRallyHelpers(MessageStruct message)
	{
		PBArg3List msg = DeSerializeProtocol<PBArg3List>(message);
		Game.DockMgr.GetRallyHelpers(msg);
	}
	public void GetAlertFormationID(MessageStruct message)
	{

		PBInt msg = DeSerializeProtocol<PBInt>(message);
		// The formation id is stored before the defend notice is pushed, so listeners read the new
		// id.
		Game.DockMgr.InitAlertFormation(msg.value);
		Singleton<MessageTotalMgr>.Instance.PushMessage(MessageTypeBase.ET_WAR_SHIP_DEFEND, false);
	}
	public void GetAlertPrepare(MessageStruct message)
	{
		PBIntMap msg = DeSerializeProtocol<PBIntMap>(message);
		// The map goes to DockMgr unchanged. The single-value alert settings are handled in the
		// handlers that follow.
		Game.DockMgr.InitAlertPrepare(msg);
	}

	public void InitGoAllOut(MessageStruct message)
	{
		PBInt msg = DeSerializeProtocol<PBInt>(message);
		// The value is stored before any notice is pushed.
		Game.DockMgr.InitGoAllOut(msg.value);
		// Value 1 pushes the on notice. Any other value, including 0, pushes the off notice.
		if (msg.value == 1)
		{
			Singleton<MessageTotalMgr>.Instance.PushMessage(MessageTypeBase.ET_ALERT_ALL_OUT_ON, false);
		}
		else
		{
			Singleton<MessageTotalMgr>.Instance.PushMessage(MessageTypeBase.ET_ALERT_ALL_OUT_OFF, false);
		}
	}
	public void InitSomeOneAttackMe(MessageStruct message)
	{
		PBInt msg = DeSerializeProtocol<PBInt>(message);

		// Unlike its sibling handlers, this one stores the value without pushing a notice.
		Game.DockMgr.InitSomeoneAttackMe(msg.value);
	}
	public void InitAutoDefence(MessageStruct message)
	{
		PBInt msg = DeSerializeProtocol<PBInt>(message);

		// The value is stored before any notice is pushed.
		Game.DockMgr.InitAutoDefence(msg.value);
		// Value 1 pushes the on notice. Any other value pushes the off notice.
		if (msg.value == 1)
		{
			Singleton<MessageTotalMgr>.Instance.PushMessage(MessageTypeBase.ET_ALERT_AUTO_DEFEND_ON, false);
		}
		else
		{
			Singleton<MessageTotalMgr>.Instance.PushMessage(MessageTypeBase.ET_ALERT_AUTO_DEFEND_OFF, false);
		}
	}
	public void InitIsFristPeaceTime(MessageStruct message)
	{
		LittleLoading.Close();
		// The overlay closes before parsing, and the int is passed on unchanged.
		PBInt msg = DeSerializeProtocol<PBInt>(message);

		Game.S2CIsFristPeaceTime(msg.value);
	}

	#endregion

	#region Archery - 作战室流程　建造  V防御塔　响应


	/// <summary>
	/// 士兵数量更新（单个士兵 新手引导）
	/// </summary>
	/// <param name="message"></param>
	public void S2CBarrackTroopUpdate(MessageStruct message)
	{
		S2CTroopInfo msg = DeSerializeProtocol<S2CTroopInfo>(message);
		// The troop update is applied before the guide check, so the FINISH_TRAIN test sees the
		// new count.
		Game.BarrackMgr.BarrackTroopUpdate(msg);

		//处理新手引导的
		Game.FreshmanGuideMgr.judge(GuideTouchTypeEnum.FINISH_TRAIN);
	}

	/// <summary>
	/// 所有士兵数量
	/// </summary>
	/// <param name="message"></param>
	public void S2CTroopAllUpdate(MessageStruct message)
	{
		S2CTroop msg = DeSerializeProtocol<S2CTroop>(message);
		// Shares the S2CTroop type with S2CTroop6Update but calls a different barrack update.
		Game.BarrackMgr.UpdateBarrackAll(msg);
	}

	public void S2CTroop6Update(MessageStruct message)
	{
		S2CTroop msg = DeSerializeProtocol<S2CTroop>(message);
		// Same payload type as the full update, sent to UpdateBarrack6.
		Game.BarrackMgr.UpdateBarrack6(msg);
	}

	/// <summary>
	/// 每天免费获得的运宝舰
	/// </summary>
	/// <param name="message"></param>
	public void S2CDeliverShipUpdae(MessageStruct message)
	{
		S2CTroopInfo msg = DeSerializeProtocol<S2CTroopInfo>(message);
		// The troop info goes to DeliverShip, not to the general troop update.
		Game.BarrackMgr.DeliverShip(msg);
	}

	/// <summary>
	/// 获得真实士兵数量
	/// </summary>
	/// <param name="message"></param>
	public void S2CTroopRealCount(MessageStruct message)
	{
		PBInt msg = DeSerializeProtocol<PBInt>(message);
		// The whole PBInt is passed on, not only its value.
		Game.BarrackMgr.BarrackRealCount(msg);
	}

	/// <summary>
	/// 单个士兵批量训练(新手引导)
	/// </summary>
	/// <param name="message"></param>
	public void TroopTrained(MessageStruct message)
	{
		PBIntKeyValue msg = DeSerializeProtocol<PBIntKeyValue>(message);
		// Training results go only to the freshman-guide manager.
		Game.FreshmanGuideMgr.TroopTrained(msg);
	}

	#endregion

	#region QueueTime - 建造队列　响应

	/// <summary>
	/// 请求所有建造队列
	/// </summary>
	/// <param name="message"></param>
	public void S2CQueueTimeList(MessageStruct message)
	{
	}
	public void S2CReloadQueueTimeInfo(MessageStruct message)
	{
		// Each listed entry goes through the same QueueTimeUpdate as a single update, without the
		// ClientControlMgr checks in S2CQueueTimeUpdate.
		S2CQueueTimesList msg = DeSerializeProtocol<S2CQueueTimesList>(message);
		foreach (var data in msg.queueTimeList)
		{
			Game.QueTimeMgr.QueueTimeUpdate(data);
		}
	}
	/// <summary>
	/// 队列时间更新
	/// </summary>
	/// <param name="message"></param>
	public void S2CQueueTimeUpdate(MessageStruct message)
	{
		PBQueueTimeInfo msg = DeSerializeProtocol<PBQueueTimeInfo>(message);

		// When the queue type is self-controlled and IsSelfControlByLv also holds, the server
		// update is dropped completely.
		if (Game.ClientControlMgr.IsSelfControlByQueueType(msg.type) && Game.ClientControlMgr.IsSelfControlByLv())
		{
			return;
		}

		// For a self-controlled type that fails the level check, the matching local entry is
		// removed before the server entry is applied.
		if (Game.ClientControlMgr.IsSelfControlByQueueType(msg.type))
		{
			PBQueueTimeInfo queueInfo = new PBQueueTimeInfo();
			// With four or more args, the first arg is parsed as an int to choose the entry, and
			// int.Parse throws if it is not numeric. Fewer args search with -1.
			if (msg.args != null && msg.args.values.Count >= 4)
			{
				// args is null-checked here, as in S2CQueueTimeDelete, so a message without
				// args takes the type-wide entry.
				queueInfo = Game.ClientControlMgr.FindSelfQueueByTypeAndArg(msg.type, int.Parse(msg.args.values[0]));
			}
			else
			{
				queueInfo = Game.ClientControlMgr.FindSelfQueueByTypeAndArg(msg.type, -1);
			}
			if (queueInfo != null)
			{
				Game.ClientControlMgr.DeleteQueue(queueInfo);
			}
		}
		// The server entry is applied whether or not a local entry was found and deleted.
		Game.QueTimeMgr.QueueTimeUpdate(msg);
	}

	/// <summary>
	/// 删除队列时间
	/// </summary>
	/// <param name="message"></param>
	public void S2CQueueTimeDelete(MessageStruct message)
	{
		PBQueueTimeInfo msg = DeSerializeProtocol<PBQueueTimeInfo>(message);
		// Same early exit as the update handler: self-controlled type plus a passing level check
		// means the delete is ignored.
		if (Game.ClientControlMgr.IsSelfControlByQueueType(msg.type) && Game.ClientControlMgr.IsSelfControlByLv())
		{
			return;
		}

		if (Game.ClientControlMgr.IsSelfControlByQueueType(msg.type))
		{
			PBQueueTimeInfo queueInfo = new PBQueueTimeInfo();
			// Entry lookup follows the same rule as the update: the first arg is used when there
			// are four or more, otherwise -1.
			if (msg.args != null && msg.args.values.Count >= 4)
				queueInfo = Game.ClientControlMgr.FindSelfQueueByTypeAndArg(msg.type, int.Parse(msg.args.values[0]));
			else
				queueInfo = Game.ClientControlMgr.FindSelfQueueByTypeAndArg(msg.type, -1);
			if (queueInfo != null)
			{
				Game.ClientControlMgr.DeleteQueue(queueInfo);
				// A local entry that is found is deleted and the method returns, so QueueTimeMgr
				// never sees this delete and the guide check is skipped.
				return;
			}
		}

		// While guide 45 is active, deleting an architecture-type queue ends that guide before the
		// queue is removed.
		if (UIGuideMgr.Instance != null && UIGuideMgr.Instance.GuideId == 45)
		{
			if (msg.type == ConfigArgsDefineBase.QUEUETIME_TYPE_ARCHITURE)
			{
				Game.FreshmanGuideMgr.EndGuide(45);
			}
		}
		// Reached only when no local entry was deleted above.
		Game.QueTimeMgr.QueueTimeDelete(msg);
	}

	public void S2CQueueTimeDeleteFack(MessageStruct message)
	{
		PBIntKeyValue msg = DeSerializeProtocol<PBIntKeyValue>(message);
		// A zero value searches with arg -1. Any other value is used as the arg, so key 3 with
		// value 7 looks up type 3 with arg 7. Only local entries are touched.
		if (msg.value == 0)
		{
			PBQueueTimeInfo queueInfo = Game.ClientControlMgr.FindSelfQueueByTypeAndArg(msg.key, -1);
			if (queueInfo != null)
				Game.ClientControlMgr.DeleteQueue(queueInfo);
		}
		else
		{
			PBQueueTimeInfo queueInfo = Game.ClientControlMgr.FindSelfQueueByTypeAndArg(msg.key, msg.value);
			if (queueInfo != null)
				Game.ClientControlMgr.DeleteQueue(queueInfo);
		}
	}

	#endregion

	#region User - 登录　退出　设备　令牌等　响应

	public void S2CLoginOut(MessageStruct message)
	{
	}

	public void S2CFBAuthFail(MessageStruct message)
	{
		PBInt msg = DeSerializeProtocol<PBInt>(message);
		// The int from the message is passed to Game unchanged.
		Game.S2CFBAuthFail(msg.value);
	}
	public void S2CAccountBindErrcode(MessageStruct message)
	{
		S2CAccountErrCode msg = DeSerializeProtocol<S2CAccountErrCode>(message);
		// Only the error code field is passed on.
		Game.S2CAccountBindErrcode(msg.code);
	}
	public void S2CGetServerTime(MessageStruct message)
	{
		PBLongKeyValue msg = DeSerializeProtocol<PBLongKeyValue>(message);
		// The time is divided by GameSecondToRealSecond before and after the update, and the event
		// fires only when that quotient changes. With a divisor of 60, moving from 119 to 121
		// changes 1 to 2 and fires, while moving from 121 to 150 does not.
		long BeforeTime = Game.GetServerTimeSeconds() / EngineConstant.GameSecondToRealSecond;
		Singleton<Game>.Instance.CInfo.ServerTime.GetServerTimeHandle(msg);
		///设置标志通知事件好感度秒级里面分钟翻转
		long newServerTime = Game.GetServerTimeSeconds() / EngineConstant.GameSecondToRealSecond;
		if (newServerTime != BeforeTime)
		{
			Game.OnServerTimeUpdateEvt();
		}
		// The game time callback and the ping handler run on every time message, whether or not
		// the event fired.
		Game.S2CGetServerTimes_bw(msg.value);
		Game.S2CGamePing();
	}

	public void S2CActivityGetServerTime(MessageStruct message)
	{
		PBLongKeyValue msg = DeSerializeProtocol<PBLongKeyValue>(message);
		// Updates the same server time but skips the quotient check and the ping.
		Singleton<Game>.Instance.CInfo.ServerTime.GetServerTimeHandle(msg);
		Game.S2CActivityGetServerTimes_bw(msg.value);
	}
	public void S2COnlineRewardInfo(MessageStruct message)
	{
		S2COnlineRewardInfo msg = DeSerializeProtocol<S2COnlineRewardInfo>(message);
		Game.RewardMgr.OnlineRewardInfo(msg);
		// A notice is pushed only when can_deliver is true, after the manager has stored the info.
		if (msg.can_deliver == true)
		{
			Singleton<MessageTotalMgr>.Instance.PushMessage(MessageTypeBase.ET_GRE_REWARD, false);
		}
	}
	/// <summary>
	/// 许愿响应
	/// </summary>
	/// <param name="message"></param>
	public void S2CWishResp(MessageStruct message)
	{
		S2CNewWishInfo msg = DeSerializeProtocol<S2CNewWishInfo>(message);
		// Shares the S2CNewWishInfo type with S2CWishBoxResp but calls the wishing callback.
		Game.S2CWishingResp(msg);
	}

	/// <summary>
	/// 许愿宝箱 - 返回含有的道具信息钥匙次数等数据　新版
	/// </summary>
	/// <param name="message"></param>
	public void S2CWishBoxResp(MessageStruct message)
	{
		S2CNewWishInfo msg = DeSerializeProtocol<S2CNewWishInfo>(message);
		Game.S2CWishBoxResp(msg);
	}

	public void S2CWishTurnTableInfo(MessageStruct message)
	{
		S2CTunTables msg = DeSerializeProtocol<S2CTunTables>(message);
		// The turntable list goes to LotteryMgr.InitLotteryList.
		Game.LotteryMgr.InitLotteryList(msg);
	}

	public void S2CWishBoxInfo(MessageStruct message)
	{
		S2CTurnChests msg = DeSerializeProtocol<S2CTurnChests>(message);
		// The chest list goes to LotteryMgr.InitBoxList.
		Game.LotteryMgr.InitBoxList(msg);
	}

	public void S2CLoginReward(MessageStruct message)
	{
		S2CContinueRewardInfo msg = DeSerializeProtocol<S2CContinueRewardInfo>(message);
		// The continue-reward info goes to LoginRewardMgr.InitRewardTime.
		Game.LoginRewardMgr.InitRewardTime(msg);
	}

	public void S2CGetLoginRewardResp(MessageStruct message)
	{
		PBReward msg = DeSerializeProtocol<PBReward>(message);   //加个东西在游戏中飞一下

		// The single reward is passed to Game unchanged.
		Game.S2CGetLoginRewardResp(msg);
	}

	public void S2COnlineRewardDeliverResp(MessageStruct message)
	{
		PBRewardList msg = DeSerializeProtocol<PBRewardList>(message);
		// The reward list goes to RewardMgr.
		Game.RewardMgr.OnlineRewardDeliverResp(msg);
	}

	public void S2CReloadTarckInfo(MessageStruct message)
	{
		S2CTrack msg = DeSerializeProtocol<S2CTrack>(message);
		// The watch list is replaced as a whole before the reload callback runs, so the callback
		// sees the new list.
		Game.MyMarchListMgr.WatchTowerInfoList = msg.watch;
		Game.S2COnReloadWatchTower();
	}

	public void S2CEnterGame(MessageStruct message)
	{
		// AuthType switches to the HTTP token mode as soon as entry is confirmed.
		Singleton<Game>.Instance.AuthType = GameConstant.LOGIN_GAME_HTTP_TOKEN_AUTH;
		//上传Google Playstore产品ID信息
		if (SpecialWarShips_SDK.Instance != null)
		{
			SpecialWarShips_SDK.Instance.SendCheckProducts();
		}

		// The push token and device code are sent before the payload is even parsed.
		GameSendMsg.SendC2SPushToken(Singleton<Game>.Instance.ServerPushToken, Singleton<Game>.Instance.devicecode2);
		if (!string.IsNullOrEmpty(Game.MarkingMessage))
		{
			GUIDebugger.AddDebugString("Marking message : " + Game.MarkingMessage);
			// The marking JSON must hold channel, fpid and label, and each is read with ToString.
			JSONObject jsonData = JSONConvert.DeserializeObject(Game.MarkingMessage);
			if (jsonData != null)
			{
				GUIDebugger.AddDebugString("Marking message : " + Game.MarkingMessage);
				Game.Channel = jsonData["channel"].ToString();
				Game.Fpid = jsonData["fpid"].ToString();
				Game.MarkingMsgCode = jsonData["label"].ToString();
				GUIDebugger.AddDebugString("Marking message channel : " + Game.Channel + "   fpid : " + Game.Fpid + "  label : " + Game.MarkingMsgCode);
				// The three values form the PlayerPrefs key MakeCode_<channel>_<fpid>_<label>. The
				// label is sent as a serial with 0 unless that key holds 1, and an unset key reads
				// 0. This method never sets the key.
				if (PlayerPrefs.GetInt("MakeCode_" + Game.Channel + "_" + Game.Fpid + "_" + Game.MarkingMsgCode) != 1)
				{
					GameSendMsg.C2S_USE_SERIAL(Game.MarkingMsgCode, 0);
				}
			}
		}


		LittleLoading.Close();
		Singleton<Game>.Instance._EnterGamed = true;
		// The payload is parsed only after the marking and token steps. ays_EnterGame keeps the
		// whole message, and ClientRoleInfo is replaced by its roleInfo, so the reads below use
		// the new role.
		S2CEnterGame msg = DeSerializeProtocol<S2CEnterGame>(message);
		Singleton<Game>.Instance.ays_EnterGame = msg;
		Singleton<Game>.Instance.ServerName = Singleton<Game>.Instance.ays_EnterGame.server_name;
		Singleton<Game>.Instance.ClientRoleInfo = Singleton<Game>.Instance.ays_EnterGame.roleInfo;
		Singleton<Game>.Instance.IsVipUpdateByLogin = true;

		// The server id comes from the message itself, not from roleInfo.
		Singleton<Game>.Instance.CurrentServerId = msg.server_id;

		//安宁火炮维能
		Game.ArmTowerMgr.RefreshTowerEnergy(Singleton<Game>.Instance.ClientRoleInfo.pve_tower_cur_energy,
		Singleton<Game>.Instance.ClientRoleInfo.pve_tower_max_energy, Singleton<Game>.Instance.ClientRoleInfo.pve_tower_last_refresh_time);

		// The city info and watch list are copied from the stored entry message.
		Game.CityMgr.MainCityInfo = Singleton<Game>.Instance.ays_EnterGame.city_info;
		Game.MyMarchListMgr.WatchTowerInfoList = Singleton<Game>.Instance.ays_EnterGame.track.watch;

		Game.AlliancesMgr.DonateCDFinish(Singleton<Game>.Instance.ays_EnterGame.roleInfo.alliance_science_traffic_end);

		// isNeedInitEnterGame is set only when isLoadingFirst is false. It is not cleared here.
		if (!Singleton<Game>.Instance.isLoadingFirst)
		{
			Singleton<Game>.Instance.isNeedInitEnterGame = true;
		}

		// The guide state from the entry message starts the freshman guide.
		Game.FreshmanGuideMgr.InitGuide(Singleton<Game>.Instance.ays_EnterGame.new_guide);

		// The world server is switched to the role's zone.
		Game.CrossServerMgr.ChangerWorldServer(Singleton<Game>.Instance.ClientRoleInfo.zone);

		MonitorSDKManager.SetUserLevel(Singleton<Game>.Instance.ClientRoleInfo.level);
		//TXSDK(tss) 角色创建登录
		bool isCreate = false;
		// isCreate is true whenever HavaRoleId is non-null. It becomes the first SDK argument.
		if (Singleton<Game>.Instance.HavaRoleId != null)
		{
			isCreate = true;
		}
		string allianceName = string.Empty;
		if (Game.AlliancesMgr != null && Game.AlliancesMgr.AllianceInfo != null)
		{
			allianceName = Game.AlliancesMgr.AllianceInfo.name;
		}

		MonitorSDKManager.TXSDKUpdateRoleInfo(isCreate, Singleton<Game>.Instance.ClientRoleInfo.role_id.ToString(),
			Singleton<Game>.Instance.ClientRoleInfo.city_name, Singleton<Game>.Instance.ClientRoleInfo.role_id.ToString(),
				Singleton<Game>.Instance.ClientRoleInfo.city_name, Singleton<Game>.Instance.ClientRoleInfo.level,
				Singleton<Game>.Instance.ClientRoleInfo.serverId.ToString(), Singleton<Game>.Instance.ClientRoleInfo.serverId.ToString(),
				Singleton<Game>.Instance.ClientRoleInfo.gold.ToString(), Singleton<Game>.Instance.ClientRoleInfo.vip_level,
				allianceName);




		// OnS2CGameEnter runs before EnterGameServerState is set, so code it calls still sees the
		// previous state.
		Game.OnS2CGameEnter();
		Singleton<Game>.Instance.EnterGameServerState = true;
		Singleton<Game>.Instance.OnStartCustomerService = false;





		// The upload URL for head icons is copied from the entry message into SdkforWin.
		SdkforWin.uploadPhotoUrl = Singleton<Game>.Instance.ays_EnterGame.headIconUploadUrl;
		GameDebug.Log("===GameProcessMsg SdkforWin.uploadPhotoUrl==" + SdkforWin.uploadPhotoUrl, "MyDebug=");
	}

	/// <summary>
	/// 下发token无效
	/// </summary>
	/// <param name="message"></param>
	public void S2CInvalidToken(MessageStruct message)
	{
		// An invalid token message starts a relogin and reads no payload.
		Game.CallReloginInvalidToken();
	}

	public void S2CAfterEnterGame(MessageStruct message)
	{
		S2CAfterEnterGame msg = DeSerializeProtocol<S2CAfterEnterGame>(message);
		// Role data and the building queue both read msg.role_datas.
		Singleton<Game>.Instance.RoleDataDictionary(msg.role_datas);
		Singleton<Game>.Instance.BuildingQueueItem(msg.role_datas);
		Game.RoleBoostsMgr.RoleBoostsDictionary(msg.boosts);
		Game.AcademyMgr.InitAcadmyList(msg.research_skills.entry);
		Game.BarrackMgr.InitBarrackInfo(msg.troops);
		Game.DayCountMgr.DayCountDictionary(msg.day_counts.day_count);
		Game.CVMgr.HeroSkillLists(msg.hero_skills.entry);
		Game.CVMgr.CVInfoListInit(msg.roleAirCraft);
		// The bags list is read twice, by CVPieceListInit here and by BackPackStaple below.
		Game.CVMgr.CVPieceListInit(msg.bags);
		Game.CVMgr.CVReceiveInit(msg.deliver.entry);
		Singleton<Game>.Instance.BackPackStaple(msg.bags);
		Game.FreshmanGuideMgr.InitTrained(msg.troopsTrained);

		// RefreshTime is set before MonitorDailyMission handles the daily data.
		Game.QuestMgr.RefreshTime = msg.dailyMission.refreshTime;
		Game.MonitorDailyMission(msg.dailyMission);
		// Each main mission goes through the same MonitorMissionResp path as S2CMainMissionResp,
		// but no notices are pushed.
		foreach (var item in msg.mission.infos)
		{
			Game.MonitorMissionResp(item);
		}

		Game.BufferMgr.Init(msg.limitBoosts);
		Game.LocalResMgr.InitAdd();
		Game.DockMgr.AllFormations(msg.roleFormation);

		Game.WarshipAcademyMgr.AllUnlockOne(msg.Allunlock.ids);
		Game.PirateMgr.InitStrongHoldLevel();
		Game.QuestMgr.InitQuestProgress(msg.missionRequire);

		// Game.S2CAfterEnterGame runs once the managers above are filled and before chat, the
		// Windows SDK and the alert settings are set up.
		Game.S2CAfterEnterGame();

		Game.ChatMgr.Init();
		SdkforWin.init();
		// SdkforWin.init runs before the buy limits are applied from chargeCount.
		SdkforWin.SetBuyLimit(msg.chargeCount.args);

		// The four alert values use the same init calls as their single-message handlers, but here
		// no notices are pushed.
		Game.DockMgr.InitAlertFormation(msg.defend.value);
		Game.DockMgr.InitGoAllOut(msg.allOut.value);
		Game.DockMgr.InitSomeoneAttackMe(msg.isAttack.value);
		Game.DockMgr.InitAutoDefence(msg.autoDefend.value);

		Game.PirateMgr.InitWantedPirateAll(msg.wantedPirateId);

		// The account creation time is stored before the offline tips are scheduled from it.
		if (LocalPushManager.instance != null)
		{
			LocalPushManager.instance.accountCreateTime = msg.createTime;
			LocalPushManager.instance.SetOfflineTipsByRegistrationTime();
		}

		if (AirPlaneAnim.Intance != null)
			AirPlaneAnim.Intance.PutAirPlane();

		//进入城市埋第二个点
		if (Singleton<Game>.Instance.IsFirstLogin != 1)//第一次从登录界面进来时不发
		{
			// The profile login sends the user id and the name of the LoginMode enum value.
			MonitorSDKManager.ProfileLogin(Singleton<Game>.Instance._UserID.ToString(), Enum.GetName(typeof(ELoginMode), Singleton<Game>.Instance.LoginMode));
		}

		GameDebug.Log("====LogManager PushLoginLog Begin=====", "MyDebug=");
		//发送登录日志
		LogManager.Instance.PushLoginLog();
		// The entry loading screen closes last, after the login log is pushed.
		EnterGameLoading.Close();
	}

	/// <summary>
	/// 服务器下发CDN版本信息 基于底层下载器的更新
	/// </summary>
	/// <param name="message"></param>

	#region 底层下载器

	public void S2CVerSion(MessageStruct message)
	{
		S2CCDNVersion msg = DeSerializeProtocol<S2CCDNVersion>(message);

		// The version check runs first, and then GetServerVersion and the BeginGetResList reset
		// follow.
		Game.CheckVersionMgr.CheckCurrentVerson(msg);

		Game.GetServerVersion();
		Singleton<Game>.Instance.BeginGetResList = false;
		if (GameFps.GetInstance() != null)
		{
			// Logs both versions, the hint count and both platform URLs when a GameFps instance
			// exists.
			GameFps.GetInstance().logPost("GameProcess. Get Server to client Version : " +
				msg.canVersion + "#" + msg.mustVersion + "#" + msg.hintCount +
				"  android url : " + msg.androidDir + "   ios url : " + msg.iosDir);
		}
	}

	#endregion 底层下载器

	public void S2CBufferUpdate(MessageStruct message)
	{
		PBBoostsLimitCount msg = DeSerializeProtocol<PBBoostsLimitCount>(message);
		// The buffer is updated before any notice is pushed.
		Game.BufferMgr.UpdateBuffer(msg);

		// A notice is pushed only when show_msg is 1. A nonzero end_time pushes the open notice
		// and 0 pushes the close notice, each with the buffer id.
		if (msg.show_msg == 1)
			Singleton<MessageTotalMgr>.Instance.PushMessage((msg.end_time != 0) ? MessageTypeBase.ET_OPEN_BUFFER : MessageTypeBase.ET_CLOSE_BUFFER, false, msg.id);
	}

	public void S2CTypeBufferUpdate(MessageStruct message)
	{
		S2CTypeBoostsLimitCount msg = DeSerializeProtocol<S2CTypeBoostsLimitCount>(message);

		// Each limit goes through the same UpdateBuffer as S2CBufferUpdate, but no notice is
		// pushed, whatever show_msg holds.
		foreach (var limit in msg.boosts)
			Game.BufferMgr.UpdateBuffer(limit);
	}

	public void S2CTypeBoostUpdate(MessageStruct message)
	{
		S2CBoosts msg = DeSerializeProtocol<S2CBoosts>(message);
		// The boosts message goes to RoleBoostsMgr.UpdateTypeBoost unchanged.
		Game.RoleBoostsMgr.UpdateTypeBoost(msg);

	}
	#endregion
}
