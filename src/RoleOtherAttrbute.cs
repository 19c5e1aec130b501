using net_pb;
using UnityEngine;

/// <summary>
/// Another player's profile window: opened from a chat row, a player list or the map, it asks
/// the server for that player's profile and shows the answer: name, alliance tag, level, power
/// and title. The king (title 1) has a title button that gives that player a title.
/// </summary>
public class RoleOtherAttrbute : ComponentBase
{
	public UILabel RoleName;
	public UILabel AllianceTag;
	public UILabel LevelLab;
	public UILabel PowerLab;
	public UILabel TitleLab;
	public GameObject TitleBtn;

	private long _RoleId;
	private long _UserId;
	private S2COtherAttbrInfo _Info;

	void OnEnable()
	{
		Singleton<Game>.Instance.OtherRoleDateInfoEvt += S2COtherRoleDateInfo;
	}

	void OnDisable()
	{
		Singleton<Game>.Instance.OtherRoleDateInfoEvt -= S2COtherRoleDateInfo;
	}

	/// <summary>
	/// fromOtherScreen is true when the window was opened from the map or a ranking rather than
	/// from the player's own alliance lists.
	/// </summary>
	public void InitOtherAttrbute(long roleId, long userId, bool fromOtherScreen = false)
	{
		_RoleId = roleId;
		_UserId = userId;
		TitleBtn.SetActive(Singleton<Game>.Instance.ClientRoleInfo.title == 1);
		GameSendMsg.C2SShowOtherAttribute(roleId, userId);
	}

	private void S2COtherRoleDateInfo(S2COtherAttbrInfo info)
	{
		_Info = info;
		RoleName.text = info.roleName;
		AllianceTag.text = info.allianceTag;
		LevelLab.text = info.level.ToString();
		PowerLab.text = GameCoinUtil.ToQianFenHaoString(info.power);
		TitleChangeSuccess(info.title);
	}

	/// <summary>
	/// The king's title button: the title panel, for this player.
	/// </summary>
	public void ClickTitleBtn()
	{
		RoleTitlePanel panel = (RoleTitlePanel)WorldUIMain.Instance.OpenCommonUIPanelBase(GameAssetCache.RoleTitlePanelStr, 0);
		panel.InitRoleTitlePanel(gameObject, _Info.title, _UserId, _RoleId, _Info.roleName);
	}

	public void Close()
	{
		WorldUIMain.Instance.CloseWindowsBase(this);
	}

	/// <summary>
	/// The title the player holds now (0 for none), from the answer or from the title panel.
	/// </summary>
	private void TitleChangeSuccess(int titleId)
	{
		_Info.title = titleId;
		TitleLab.text = ExlField_Title.GetTitleName(titleId);
	}
}
