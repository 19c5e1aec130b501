/*
 * King panel. SetKing fills the name, alliance and head icon from Game.MiracleMgr.MiracleKingInfo,
 * or only a default title icon when no king exists. OnClicks fills the shared miracleSingInfo with
 * the king's data and opens the PlayerInfo popup on MiracleNameUI.Single, or opens noPlayerInfo
 * when the entry has no open name.
 */
using UnityEngine;

public class MiracleNameKing : MonoBehaviour {

	public MiracleSingInfo miracleSingInfo;
	public UILabel UiTitle;
	public UILabel ServeName;
	public UILabel PlayerName;
	public	UILabel AillName;
	public UITexture IconHead;
	public GameObject State;
	public UIButton Search;


	public void SetKing()
	{
		if (Game.MiracleMgr.MiracleKingInfo != null)
		{
			if (!PlayerName.gameObject.activeSelf)
			{
				PlayerName.gameObject.SetActive(true);
			}

			// Without an alliance tag, the label text is not rewritten and keeps what it showed
			// before.
			if (Game.MiracleMgr.MiracleKingInfo.MiracleKingInfo.allianceTag != null)
			{
				PlayerName.text = "(" + Game.MiracleMgr.MiracleKingInfo.MiracleKingInfo.allianceTag + ")" + Game.MiracleMgr.MiracleKingInfo.MiracleKingInfo.roleName;
			}

			if (!AillName.gameObject.activeSelf)
			{
				AillName.gameObject.SetActive(true);
			}

			AillName.text  = Game.MiracleMgr.MiracleKingInfo.MiracleKingInfo.allianceName;

			IconHead.mainTexture = GameAssetCache.LoadTexture("Textures/HeadIcons/" + Game.MiracleMgr.MiracleKingInfo.MiracleKingInfo.avatar, true, true, true, true, true);
			GameDebug.Log("=== MiracleNameKing .avatarCustom====" + Game.MiracleMgr.MiracleKingInfo.MiracleKingInfo.avatarCustom, "MyDebug=");
			Game.HeadImageDownAndLoadMgr.SetImage(IconHead, "Textures/HeadIcons/" + Game.MiracleMgr.MiracleKingInfo.MiracleKingInfo.avatar, Game.MiracleMgr.MiracleKingInfo.MiracleKingInfo.avatarCustom);

			// State and Search are shown only for local title 1 and are never hidden here.
			if (Singleton<Game>.Instance.ClientRoleInfo.title == 1)
			{
				if (!State.gameObject.activeSelf)
				{
					State.gameObject.SetActive(true);
				}
				
				if (!Search.gameObject.activeSelf)
				{
					Search.gameObject.SetActive(true);
				}	
			}


		}
		else
		{
			IconHead.mainTexture =  GameAssetCache.LoadTexture(ExlField_Title.GetRes(1), true, true, true, true, true);

		}
	}


	public void OnClicks()
	{
		// Nothing happens unless IsOtherInfo is 0. Setting isOff makes InitInfo show the first
		// decoration with the greenColor and chengseColor scheme.
		if (Game.MiracleMgr.IsOtherInfo==0)
		{
			miracleSingInfo.isOff = true;
			
			if (!miracleSingInfo.IsOpenName)
			{
				miracleSingInfo.IsOpenName = false;
				MiracleNameUI.Single.noPlayerInfo.miracleSingInfo = miracleSingInfo;
				MiracleNameUI.Single.noPlayerInfo.InitInfo();
				
				MiracleNameUI.Single.noPlayerInfo.gameObject.SetActive(true);
			}
			else
			{
				
				// These fields are copied before InitInfo because InitInfo reads them, and the
				// popup is activated last.
				miracleSingInfo.Res = "Textures/HeadIcons/" + Game.MiracleMgr.MiracleKingInfo.MiracleKingInfo.avatar;
				miracleSingInfo.UploadRes = Game.MiracleMgr.MiracleKingInfo.MiracleKingInfo.avatarCustom;
				miracleSingInfo.playerName = Game.MiracleMgr.MiracleKingInfo.MiracleKingInfo.roleName;
				miracleSingInfo.roleId = Game.MiracleMgr.MiracleKingInfo.MiracleKingInfo.roleId;
				miracleSingInfo.titleId = Game.MiracleMgr.MiracleKingInfo.MiracleKingInfo.title;
				miracleSingInfo.IsOpenName = true;
				MiracleNameUI.Single.PlayerInfo.miracleSingInfo = miracleSingInfo;
				MiracleNameUI.Single.PlayerInfo.InitInfo();
				
				MiracleNameUI.Single.PlayerInfo.gameObject.SetActive(true);
			}
		}
	}
}
