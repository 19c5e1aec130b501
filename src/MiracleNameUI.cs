using System.Collections.Generic;
using net_pb;
using UnityEngine;

/// <summary>
/// The titles the wonder's holder gives out (Prefabs/Miracle/MiracleDesNameUI): the king's title
/// (King) and one entry per other title of the Title table, with the player holding it. The king
/// gives a title to the player he came from (Target) or takes it back; the detail cards
/// (noPlayerInfo for a free title, PlayerInfo for a held one) open from the entries.
/// </summary>
public class MiracleNameUI : ComponentBase
{
	public static MiracleNameUI Single;

	public MiracleNameKing King;
	public UIGrid Grid;
	public MiracleChangeInfo noPlayerInfo;
	public MiracleChangeInfo PlayerInfo;

	/// <summary>
	/// The player the king is giving a title to; null when he only looks.
	/// </summary>
	public PBTitle Target;

	private List<MiracleSinglePre> _Items = new List<MiracleSinglePre>();

	void OnEnable()
	{
		Single = this;
		Game.Instance.GetTitleInfo += OnTitles;
		Game.Instance.SetTitleSuccess += OnSetTitle;
		noPlayerInfo.gameObject.SetActive(false);
		PlayerInfo.gameObject.SetActive(false);
		LittleLoading.Open(3);
		GameSendMsg.C2SGetTitles();
	}

	void OnDisable()
	{
		Game.Instance.GetTitleInfo -= OnTitles;
		Game.Instance.SetTitleSuccess -= OnSetTitle;
	}

	private void OnTitles(S2CTitles titles)
	{
		LittleLoading.Close();
		King.miracleSingInfo = MakeInfo(1);
		King.miracleSingInfo.IsOpenName = Game.MiracleMgr.MiracleKingInfo != null;
		King.SetKing();

		for (int i = 0; i < _Items.Count; i++)
		{
			_Items[i].gameObject.SetActive(false);
		}
		GameObject prefab = GameAssetCache.LoadPrefab(GameAssetCache.MiracleSinglePreMin, false, true, true) as GameObject;
		int index = 0;
		for (int i = 0; i < ExlDataMgr.Title.GetRowCount(); i++)
		{
			ExlRow row = ExlDataMgr.Title.GetRowByIndex(i);
			int titleId = (int)row.GetRowField(ExlField_Title.TitleID);
			if (titleId == 1)
			{
				continue;
			}
			MiracleSinglePre item;
			if (index < _Items.Count)
			{
				item = _Items[index];
				item.gameObject.SetActive(true);
			}
			else
			{
				item = NGUITools.AddChild(Grid.gameObject, prefab).GetComponent<MiracleSinglePre>();
				_Items.Add(item);
			}
			index++;
			item.miracleSingInfo = MakeInfo(titleId);
			item.SetNormalInfo();
			PBTitle holder = Game.MiracleMgr.GetTitleHolder(titleId);
			if (holder != null)
			{
				item.miracleSingInfo.playerName = holder.roleName;
				item.miracleSingInfo.roleId = holder.roleId;
				item.miracleSingInfo.playerID = holder.userId;
				item.miracleSingInfo.UploadRes = holder.avatarCustom;
				item.SetChangeInfo();
			}
		}
		Grid.Reposition();
	}

	/// <summary>
	/// The entry of a title: its table row and texts. A title whose Array column is "1" is an
	/// office (it helps its holder); the others punish their holder.
	/// </summary>
	private MiracleSingInfo MakeInfo(int titleId)
	{
		MiracleSingInfo info = new MiracleSingInfo();
		info.titleId = titleId;
		info.line = ExlDataMgr.Title.GetRowById(titleId);
		info.titleName = ExlField_Title.GetTitleName(titleId);
		info.titleInfo = ExlField_Title.GetTitleInfo(titleId);
		info.Res = ExlField_Title.GetRes(titleId);
		info.isOff = info.line != null && info.line.GetRowField(ExlField_Title.Array).ToString() == "1";
		info.miracleName = Game.MiracleMgr.MiracleKingInfo;
		return info;
	}

	/// <summary>
	/// The king gives the title to the target player, or takes a held title back when he has no
	/// target.
	/// </summary>
	public void changerName(MiracleSingInfo info)
	{
		if (Game.Instance.ClientRoleInfo.title != 1)
		{
			return;
		}
		LittleLoading.Open(3);
		if (Target != null)
		{
			GameSendMsg.C2SSetTitle(Target.userId, Target.roleId, Target.roleName, info.titleId);
		}
		else if (info.IsOpenName)
		{
			GameSendMsg.C2SSetTitle(info.playerID, info.roleId, info.playerName, 0);
		}
	}

	private void OnSetTitle(int titleId)
	{
		Target = null;
		Game.MiracleMgr.IsOtherInfo = 0;
		GameSendMsg.C2SGetTitles();
	}

	public void Close()
	{
		Target = null;
		Game.MiracleMgr.IsOtherInfo = 0;
		WorldUIMain.Instance.CloseLastUIPanel();
	}
}
