/*
 * Drives one entry in the title list. Init stores the role's ids, fills name, description and icon
 * from the title table, and picks the button text by comparing this title with the role's current
 * one. Clicking the button for the current title sends a set-title request with id 0 at once.
 * Clicking any other entry first shows a confirmation, and the confirm callback sends this entry's
 * TitleId.
 */
using System;
using UnityEngine;


public class RoleTitlePanelList : MonoBehaviour 
{
    public int TitleId;
    public UILabel TitleName;
    public UILabel TitleInfo;
    public UITexture TitleIcon;
    public UILabel TitleBtnLab;

    private long UserId;
    private long RoleId;
    private string RoleName;
    private int roleTitle;
    private bool bol;

	void Start () 
	{
	
	}

    /// <summary>
    /// 初始化
    /// </summary>
    /// <param name="titleId"></param>
    public void InitRoleTitlePanelList(int titleId, int rTitleId, long userId, long roleId, string roleName)
    {
        TitleId = titleId;
        UserId = userId;
        RoleId = roleId;
        RoleName = roleName;
        roleTitle = rTitleId;
        TitleName.text = ExlField_Title.GetTitleName(titleId);
        TitleInfo.text = ExlField_Title.GetTitleInfo(titleId);
        string res = ExlField_Title.GetRes(titleId);
        TitleIcon.mainTexture = GameAssetCache.LoadTexture(res, true, true, true, true, true);
        // If rTitleId is 0, text 1573 always wins, because the later check overrides. Otherwise
        // the matching entry gets 1571 and marks bol, and the rest get 1572. With rTitleId 5,
        // entry 5 shows 1571 and the others show 1572.
        if (rTitleId != 0 && titleId == rTitleId)
        {
            TitleBtnLab.text = ExlDataMgr.GetText(1571);
            bol = true;
        }
        else
        {
            TitleBtnLab.text = ExlDataMgr.GetText(1572);
        }
        if (rTitleId == 0)
        {
            TitleBtnLab.text = ExlDataMgr.GetText(1573);
        }
    }

    /// <summary>
    /// 初始化称号改变
    /// </summary>
    public void InitTitleChange(net_pb.PBTitle info)
    {

        // The holder's role name is appended in parentheses only when the server sends a non-empty
        // one.
        if (info.roleName == string.Empty)
        {

            TitleName.text = ExlField_Title.GetTitleName(info.title);
        }
        else
        {
            TitleName.text = ExlField_Title.GetTitleName(info.title) + "(" + info.roleName + ")";
        }
            
    }

    public void ClickSetTitleBtn()
    {
        // For the current title, id 0 is sent without any confirmation.
        if (bol)
        {
            LittleLoading.Open(10f);
            GameSendMsg.C2SSetTitle(UserId, RoleId, RoleName, 0);
            return;
        }

        MessageCase msgCase = new MessageCase();
        // The confirmation dialog is attached to the camera that renders the "MyUI" layer.
        GameObject u3dCameraObj = NGUITools.FindCameraForLayer(LayerMask.NameToLayer("MyUI")).gameObject;
        if (u3dCameraObj != null)
        {
            string titleStr = string.Empty;
            // Text 1574 is formatted with 1573 when the role has no title and with 1572 otherwise.
            if (roleTitle == 0)
            {
                titleStr = ExlDataMgr.GetText(1573);
            }
            else
            {
                titleStr = ExlDataMgr.GetText(1572);
            }
            msgCase.Show(string.Format(ExlDataMgr.GetText(1574), titleStr), u3dCameraObj, (System.Object oj) =>
            {
                LittleLoading.Open(10f);
                // Sent only from the confirm callback, so closing the dialog any other way sends
                // nothing.
                GameSendMsg.C2SSetTitle(UserId, RoleId, RoleName, TitleId);    
            }, null, null, null);
        }
        
    }
}
