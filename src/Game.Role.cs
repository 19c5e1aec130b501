using System;
using System.Collections.Generic;
using net_pb;
using UnityEngine;

/// <summary>
/// The player's own part of the hub: the boosts and rankings managers, the VIP, title, head, flag,
/// account and quest state, and the raisers that GameProcessMsg's role, VIP, quest, boost, account
/// and guide handlers call once the data is stored.
/// </summary>
public partial class Game
{
	#region Role managers

	public static RoleBoostsMgr RoleBoostsMgr = new RoleBoostsMgr();
	public static RankingMgr RankingMgr = new RankingMgr();

	#endregion

	#region Role

	/// <summary>
	/// The language the player chose, as saved in PlayerPrefs "SystemLanguage".
	/// </summary>
	public string languageStr = string.Empty;

	public event Action<string> HeadChange;
	public event Action StrongholdCheckNameEvt;

	/// <summary>
	/// The head picture changed (the new avatar; empty when only the custom photo was reloaded).
	/// </summary>
	public static void S2CHeadChange(string avatar)
	{
		if (Instance.HeadChange != null)
		{
			Instance.HeadChange(avatar);
		}
	}

	/// <summary>
	/// The city got a new name: stored on the role before the screens hear of it.
	/// </summary>
	public static void S2CStrongholdChangeName(string newName)
	{
		if (!string.IsNullOrEmpty(newName))
		{
			Instance.ClientRoleInfo.city_name = newName;
		}
		if (Instance.StrongholdChangeName != null)
		{
			Instance.StrongholdChangeName(newName);
		}
	}

	/// <summary>
	/// The server took the name the player asked about.
	/// </summary>
	public static void S2CStrongholdCheckName()
	{
		if (Instance.StrongholdCheckNameEvt != null)
		{
			Instance.StrongholdCheckNameEvt();
		}
	}

	/// <summary>
	/// The flag of the player's country changed (ClientRoleInfo.countryFlag holds it).
	/// </summary>
	public static void s2cChangeCountryFlag(string countryFlag)
	{
		if (Instance.OnChangeCountryFlagEvent != null)
		{
			Instance.OnChangeCountryFlagEvent(countryFlag);
		}
	}

	public event Action<S2CHeroInfo> OtherRoleHeroInfoEvt;
	public event Action<S2COtherAttbrInfo> OtherRoleDateInfoEvt;

	/// <summary>
	/// Another player's heroes, for the screen that shows that player.
	/// </summary>
	public static void S2COtherRoleHeroInfo(S2CHeroInfo info)
	{
		if (Instance.OtherRoleHeroInfoEvt != null)
		{
			Instance.OtherRoleHeroInfoEvt(info);
		}
	}

	/// <summary>
	/// Another player's attributes, for the screen that shows that player.
	/// </summary>
	public static void S2COtherRoleDateInfo(S2COtherAttbrInfo info)
	{
		if (Instance.OtherRoleDateInfoEvt != null)
		{
			Instance.OtherRoleDateInfoEvt(info);
		}
	}

	#endregion

	#region Titles

	/// <summary>
	/// Reply to C2SSetTitle: the title given (0 when one was taken back).
	/// </summary>
	public static void S2CSetTitleSuccess(int titleId)
	{
		if (Instance.SetTitleSuccess != null)
		{
			Instance.SetTitleSuccess(titleId);
		}
	}

	#endregion

	#region VIP

	/// <summary>
	/// True from entering the game until the first VIP level message, so the VIP log can tell a
	/// login from a level up.
	/// </summary>
	public bool IsVipUpdateByLogin = false;
	public int OldVipLevel = 0;
	public int OldVipPoint = 0;

	public event Action VIPLevelUpdate;

	public static void S2CVIPLevel()
	{
		if (Instance.VIPLevelUpdate != null)
		{
			Instance.VIPLevelUpdate();
		}
	}

	public static void S2CVIPPoint()
	{
		if (Instance.VIPPoint != null)
		{
			Instance.VIPPoint();
		}
	}

	/// <summary>
	/// The VIP end time changed (VIPMgr.VIPTime has restarted its countdown).
	/// </summary>
	public static void S2CVIPTime()
	{
		if (Instance.VIPTime != null)
		{
			Instance.VIPTime();
		}
	}

	#endregion

	#region Boosts and rankings

	public static void S2CRoleBoostsUpdate()
	{
		if (Instance.RoleBoostsUpdateTo != null)
		{
			Instance.RoleBoostsUpdateTo();
		}
	}

	/// <summary>
	/// The player's ranks arrived (RankingMgr.userRanking holds them).
	/// </summary>
	public static void S2CUserRanking()
	{
		if (Instance.OnS2CUserRankingEvt != null)
		{
			Instance.OnS2CUserRankingEvt();
		}
	}

	#endregion

	#region Quests and tasks

	public event Action QuestUpdateEvt;
	public event Action QuestRewardEvt;
	public event Action AllTaskEvt;
	public event Action<S2CEpicMission> UpdateOneTaskEvt;

	private static void OnQuestUpdate()
	{
		if (Instance.QuestUpdateEvt != null)
		{
			Instance.QuestUpdateEvt();
		}
	}

	/// <summary>
	/// A quest's state, from the server or from ClientControlMgr for a quest the client finishes.
	/// </summary>
	public static void MonitorMissionResp(S2CMissionInfo info)
	{
		QuestMgr.MissionResp(info);
		OnQuestUpdate();
	}

	/// <summary>
	/// A main-line quest reached its goal.
	/// </summary>
	public static void MonitorMissionInfo(S2CMission info)
	{
		OnQuestUpdate();
	}

	/// <summary>
	/// The daily missions were refreshed; their next refresh time comes with them.
	/// </summary>
	public static void MonitorDailyMission(S2CDailyMission info)
	{
		if (info != null && info.refreshTime != 0)
		{
			QuestMgr.RefreshTime = info.refreshTime;
		}
		OnQuestUpdate();
	}

	public static void MonitorDailyMissionResp(S2CDailyMissionInfo info)
	{
		OnQuestUpdate();
	}

	/// <summary>
	/// One quest of a kind (branch, challenge, epic) was replaced by a new one.
	/// </summary>
	public static void MonitorRefreshMission(S2CRefreshMission info)
	{
		OnQuestUpdate();
	}

	/// <summary>
	/// A quest's reward was handed out (the reward pop-up has shown it).
	/// </summary>
	public static void QuestRewardSuccess()
	{
		if (Instance.QuestRewardEvt != null)
		{
			Instance.QuestRewardEvt();
		}
	}

	/// <summary>
	/// The epic task list was replaced (TaskMgr.TaskList holds it).
	/// </summary>
	public static void AllTask()
	{
		if (Instance.AllTaskEvt != null)
		{
			Instance.AllTaskEvt();
		}
	}

	public static void UpdateOneTask(S2CEpicMission info)
	{
		if (Instance.UpdateOneTaskEvt != null)
		{
			Instance.UpdateOneTaskEvt(info);
		}
	}

	#endregion

	#region Account

	/// <summary>
	/// Whether a Facebook / Twitter account is bound: "1" bound, "0" not, empty until the server
	/// has said (the login screen offers a new login for any value it has heard).
	/// </summary>
	public string FaceBookIsBind = string.Empty;
	public string TwitterIsBind = string.Empty;

	/// <summary>
	/// The platform logins last taken, with the server time (seconds) they were taken at.
	/// </summary>
	public int FBTokenGetTime = 0;
	public string FBAccountToken = string.Empty;
	public string FBAccountUserId = string.Empty;
	public int TwitterTokenGetTime = 0;
	public string TwitterAccountToken = string.Empty;
	public string TwitterTokenSecret = string.Empty;
	public string TwitterAccountUId = string.Empty;

	/// <summary>
	/// The platform types of C2SAccountBind.
	/// </summary>
	public const int FACEBOOK_BIND_TYPE = 4;
	public const int TWITTER_BIND_TYPE = 5;

	/// <summary>
	/// Reply to C2SGetBindInfo: above 0 the account is bound, 0 not, below 0 no binding is offered.
	/// </summary>
	public static void OnBindAccountDelete(int bindType)
	{
		Instance.IsBind = bindType;
		if (Instance.OnBindAccountEvent != null)
		{
			Instance.OnBindAccountEvent(bindType);
		}
	}

	public static void S2CAccountBind()
	{
		Instance.IsBind = 1;
		if (Instance.OnS2CAccountBindEvent != null)
		{
			Instance.OnS2CAccountBindEvent();
		}
	}

	public static void S2CAccountUnbind()
	{
		Instance.IsBind = 0;
		if (Instance.OnS2CAccountUnbindEvent != null)
		{
			Instance.OnS2CAccountUnbindEvent();
		}
	}

	/// <summary>
	/// The account is now bound to this platform; one platform is bound at a time.
	/// </summary>
	public static void S2CAccountBindType(int bindType)
	{
		if (bindType == FACEBOOK_BIND_TYPE)
		{
			Instance.FaceBookIsBind = "1";
			Instance.TwitterIsBind = "0";
		}
		else if (bindType == TWITTER_BIND_TYPE)
		{
			Instance.TwitterIsBind = "1";
			Instance.FaceBookIsBind = "0";
		}
		Instance.IsBind = 1;
		if (Instance.OnS2CAccountBindTypeEvent != null)
		{
			Instance.OnS2CAccountBindTypeEvent(bindType);
		}
	}

	public static void S2CAccountUnBindType(int bindType)
	{
		if (bindType == FACEBOOK_BIND_TYPE)
		{
			Instance.FaceBookIsBind = "0";
		}
		else if (bindType == TWITTER_BIND_TYPE)
		{
			Instance.TwitterIsBind = "0";
		}
		if (!Instance.FaceBookIsBind.Equals("1") && !Instance.TwitterIsBind.Equals("1"))
		{
			Instance.IsBind = 0;
		}
		if (Instance.OnS2CAccountUnBindTypeEvent != null)
		{
			Instance.OnS2CAccountUnBindTypeEvent(bindType);
		}
	}

	/// <summary>
	/// The name of the bound account (AccountBindName holds it).
	/// </summary>
	public static void S2CAccountBindName()
	{
		if (Instance.OnS2CAccountBindNameEvent != null)
		{
			Instance.OnS2CAccountBindNameEvent();
		}
	}

	/// <summary>
	/// Reply to C2SAccountSwitch: the role the other account has (result 1), or none.
	/// </summary>
	public static void S2CAccountSwitch(S2CAccountChange info)
	{
		if (Instance.OnS2CAccountSwitchEvent != null)
		{
			Instance.OnS2CAccountSwitchEvent(info);
		}
	}

	/// <summary>
	/// The server refused a bind, unbind or switch: the request's waiting mark goes and the
	/// error's text shows.
	/// </summary>
	public static void S2CAccountBindErrcode(int code)
	{
		LittleLoading.Close();
		Singleton<MessageTotalMgr>.Instance.PushMessage(code);
	}

	/// <summary>
	/// The platform login the game logged in with is no longer valid (bindType 4 Facebook, 5
	/// Twitter): the login screen offers the account panel to log in again.
	/// </summary>
	public static void S2CFBAuthFail(int bindType)
	{
		LittleLoading.Close();
		if (bindType == TWITTER_BIND_TYPE)
		{
			Instance.TwitterIsBind = "1";
			Instance.TwitterAccountToken = string.Empty;
			Instance.TwitterTokenSecret = string.Empty;
		}
		else
		{
			Instance.FaceBookIsBind = "1";
			Instance.FBAccountToken = string.Empty;
		}
		if (LoginMain.Instance != null)
		{
			LoginMain.Instance.SetAccountUIPanel(true);
		}
	}

	public event Action<S2CServerList> GetServerListEvt;

	/// <summary>
	/// The servers the account can switch to (the switch-server screen of More).
	/// </summary>
	public static void S2CGetServerList(S2CServerList info)
	{
		if (Instance.GetServerListEvt != null)
		{
			Instance.GetServerListEvt(info);
		}
	}

	#endregion

	#region Photo

	/// <summary>
	/// The authorisation the photo server wants with an upload (from C2SUploadPhotoAuth).
	/// </summary>
	public string UploadPhotoAuth = string.Empty;

	public event Action<S2CRoleAvatar> GetUploadPhotoEvt;

	public static void S2CGetUploadAuth(string auth)
	{
		if (Instance.OnS2CGetUploadAuthEvent != null)
		{
			Instance.OnS2CGetUploadAuthEvent(auth);
		}
	}

	/// <summary>
	/// The custom photo (ClientRoleInfo.avatarCustom and its cool-down) changed.
	/// </summary>
	public static void S2CChangePhoto()
	{
		if (Instance.OnS2CChangePhotoEvent != null)
		{
			Instance.OnS2CChangePhotoEvent();
		}
	}

	public static void S2CGetUploadPhoto(S2CRoleAvatar info)
	{
		if (Instance.GetUploadPhotoEvt != null)
		{
			Instance.GetUploadPhotoEvt(info);
		}
	}

	#endregion

	#region Exchange code and settings

	/// <summary>
	/// Reply to C2S_USE_SERIAL: what the code gave.
	/// </summary>
	public static void S2CUseExchange(List<PBReward> rewards)
	{
		if (Instance.UseExchangeEvent != null)
		{
			Instance.UseExchangeEvent(rewards);
		}
	}

	/// <summary>
	/// The texts were read again in the language the player chose.
	/// </summary>
	public static void ChangeLanguage()
	{
		if (Instance.ChangeLanguageEvt != null)
		{
			Instance.ChangeLanguageEvt();
		}
	}

	public event Action<int> ChangeSoundStateEvt;

	/// <summary>
	/// The sound effects were switched on (1) or off (0).
	/// </summary>
	public static void ChangSoundState(int state)
	{
		if (Instance.ChangeSoundStateEvt != null)
		{
			Instance.ChangeSoundStateEvt(state);
		}
	}

	#endregion

	#region Guide

	public event Action<int> ShowBottomBtnEvt;

	/// <summary>
	/// A guide step wants a button of the bottom bar shown (its BottomBtnID).
	/// </summary>
	public static void C2CShowBottomBtn(int buttonId)
	{
		if (Instance.ShowBottomBtnEvt != null)
		{
			Instance.ShowBottomBtnEvt(buttonId);
		}
	}

	/// <summary>
	/// Reply to FindResForGuide: the resource tile the guide leads to.
	/// </summary>
	public static void S2CGetARes(S2CRoleCreateRss info)
	{
		if (Instance.GetARes != null)
		{
			Instance.GetARes(info);
		}
	}

	#endregion
}
