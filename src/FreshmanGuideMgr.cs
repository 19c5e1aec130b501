using System.Collections.Generic;
using net_pb;

/// <summary>
/// The freshman guide: which guides the player has done (from the server at login and as each
/// ends), and at each moment of the game (GuideTouchTypeEnum) whether a guide of the Guide table
/// starts on the guide screen (UIGuideMgr). A guide row's TouchParam_1 is what it waits for: the
/// quest for the quest moments, the command base level after an upgrade, the upgrading building's
/// type, the trained troop, the VIP level; 0 waits for nothing. Nexttype is the moment the last
/// guide started at, judged again when it ends so guides of one moment run one after the other.
/// </summary>
public class FreshmanGuideMgr
{
	public GuideTouchTypeEnum Nexttype;

	/// <summary>
	/// Set once the main scene has started, so the guide screen judges the moments of the login.
	/// </summary>
	public bool EnteredGameScene = false;

	private List<int> _HappendGuide = new List<int>();
	private Dictionary<int, int> _TroopTrained = new Dictionary<int, int>();

	/// <summary>
	/// The guides done, as S2CEnterGame lists them.
	/// </summary>
	public void InitGuide(List<int> guides)
	{
		_HappendGuide.Clear();
		if (guides != null)
		{
			_HappendGuide.AddRange(guides);
		}
		EnteredGameScene = true;
	}

	/// <summary>
	/// Troops trained so far by troop id (key) and count (value).
	/// </summary>
	public void InitTrained(List<PBIntKeyValue> trained)
	{
		_TroopTrained.Clear();
		foreach (PBIntKeyValue troop in trained)
		{
			_TroopTrained[troop.key] = troop.value;
		}
	}

	public void TroopTrained(PBIntKeyValue troop)
	{
		_TroopTrained[troop.key] = troop.value;
		judge(GuideTouchTypeEnum.FINISH_TRAIN);
	}

	public bool ifHappendByID(int guideId)
	{
		return _HappendGuide.Contains(guideId);
	}

	/// <summary>
	/// Starts the first guide (in table order) of this moment that the player has not done and
	/// whose wait is over; nothing starts while another guide runs or the main screen is not up.
	/// </summary>
	public void judge(GuideTouchTypeEnum type)
	{
		if (UIGuideMgr.Instance == null || WorldUIMain.Instance == null || UIGuideMgr.gettype())
		{
			return;
		}
		ExlData table = ExlDataMgr.Guide;
		if (table == null)
		{
			return;
		}
		for (int i = 0; i < table.GetRowCount(); i++)
		{
			ExlRow row = table.GetRowByIndex(i);
			if (row == null || (int)row.GetRowField(ExlField_Guide.TouchType) != (int)type)
			{
				continue;
			}
			int guideId = (int)row.GetRowField(0);
			if (ifHappendByID(guideId) || ExlField_GuideDetail.getFristGuideDetail(guideId) == 0)
			{
				continue;
			}
			int param = 0;
			int.TryParse(row.GetRowField(ExlField_Guide.TouchParam_1).ToString(), out param);
			if (!IsWaitOver(type, param))
			{
				continue;
			}
			Nexttype = type;
			UIGuideMgr.Instance.judgeType(guideId);
			return;
		}
	}

	private bool IsWaitOver(GuideTouchTypeEnum type, int param)
	{
		if (param <= 0)
		{
			return true;
		}
		switch (type)
		{
			case GuideTouchTypeEnum.ACCEPT_QUEST:
			case GuideTouchTypeEnum.FINISH_QUEST:
				return Game.QuestMgr.GetRecommonedQuestId() == param;
			case GuideTouchTypeEnum.AFTER_GRADE:
				return Game.CityMgr.BuildLevel(BuildingType.CVBase) >= param;
			case GuideTouchTypeEnum.IS_UPGRADING:
				foreach (S2CBuildingInfo building in Game.CityMgr.BuildingInfoWithType((BuildingType)param))
				{
					if (building.state == 3)
					{
						return true;
					}
				}
				return false;
			case GuideTouchTypeEnum.FINISH_TRAIN:
				int count;
				return _TroopTrained.TryGetValue(param, out count) && count > 0;
			case GuideTouchTypeEnum.VIP_Level:
				return Singleton<Game>.Instance.ClientRoleInfo.vip_level >= param;
		}
		return true;
	}

	/// <summary>
	/// Records a guide step with the server; step -1 is the guide's end, after which it is done.
	/// </summary>
	public void AddGuide(int guideId, int detailId)
	{
		if (detailId == -1 && !_HappendGuide.Contains(guideId))
		{
			_HappendGuide.Add(guideId);
		}
		GameSendMsg.C2SAddNewGuide(guideId, detailId);
	}

	/// <summary>
	/// A step of the running guide was reached: logged and recorded with the server.
	/// </summary>
	public void GuideLogAndSendMessage(int guideId, int detailId)
	{
		if (LogManager.Instance != null)
		{
			LogManager.Instance.PushGuideLog(detailId, 1);
		}
		GameSendMsg.C2SAddNewGuide(guideId, detailId);
	}

	/// <summary>
	/// Ends a guide wherever it is: the guide screen lets go, the guide is done, and the next guide
	/// of the same moment may start.
	/// </summary>
	public void EndGuide(int guideId)
	{
		if (UIGuideMgr.Instance != null)
		{
			UIGuideMgr.Instance.thisline = null;
			UIGuideMgr.Instance.isShowMM = false;
			UIGuideMgr.Instance.Box.SetActive(false);
			UIGuideMgr.Instance.Box2.SetActive(false);
			UIGuideMgr.Instance.CloseFinger();
			UIGuideMgr.Instance.settype(false);
		}
		BackPanel.Close();
		GuideTips.CloseGuideTips();
		PriateFinger.ClosePirateFinger();
		AddGuide(guideId, -1);
		judge(Nexttype);
	}

	/// <summary>
	/// A guide line the player has tapped away: its guide ends when it is the last line (Next -1),
	/// else the guide goes on.
	/// </summary>
	public void LineDone(ExlRow line)
	{
		UIGuideMgr.Instance.isShowMM = false;
		if ((int)line.GetRowField(ExlField_GuideDetail.Next) == -1)
		{
			EndGuide((int)line.GetRowField(ExlField_GuideDetail.Guide));
		}
		else
		{
			Game.C2CGuide();
		}
	}

	/// <summary>
	/// The command base's level-up reward waits while the guide leads the player away; it shows
	/// once the guide has sent the player to the carrier.
	/// </summary>
	public void pushOutLevelup()
	{
		LevelUpRewardManger reward = Game.LevelUpRewardManger;
		if (reward.RewardLevel > 0)
		{
			reward.OpenRewardPanel(reward.RewardBuildingId, reward.RewardLevel);
		}
	}
}
