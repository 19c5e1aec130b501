/*
 * Title management panel. Awake adds a small common title header. InitRoleTitlePanel rebuilds one
 * entry per row of the title table, lays them out, then asks the server for title info while a
 * loading indicator shows. Replies arrive through Game events subscribed only while the panel is
 * enabled. Title info renames matching entries; a successful set closes the top panel and sends
 * "TitleChangeSuccess" to the attribute object given at init.
 */
using System.Collections.Generic;
using UnityEngine;


/// <summary>
/// 称号管理面板
/// </summary>
public class RoleTitlePanel : ComponentBase
{
    public GameObject RoleTitleListParents;
    private GameObject RoleOtherAttrbuteObj;
    private List<GameObject> TitleList = new List<GameObject>();

	void Awake()
	{
        GameObject titleObj = (GameObject)GameAssetCache.LoadPrefab("Prefabs/CommonPrefab/CommonUITitleSmall", false, true, true);
        NGUITools.AddChild(gameObject, titleObj).GetComponent<CommonUITitleSmall>().Init("Title", 0, false);
	}

    void OnEnable()
    {
        Singleton<Game>.Instance.GetTitleInfo += S2CGetTitleInfo;
        Singleton<Game>.Instance.SetTitleSuccess += S2CSetTitleSuccess;
    }

    void OnDisable()
    {
        Singleton<Game>.Instance.GetTitleInfo -= S2CGetTitleInfo;
        Singleton<Game>.Instance.SetTitleSuccess -= S2CSetTitleSuccess;
    }

	void Start () 
	{
        
	}

    /// <summary>
    /// Relies on RoleOtherAttrbuteObj having been set by InitRoleTitlePanel before a success reply
    /// arrives.
    /// </summary>
    private void S2CSetTitleSuccess(int titleId)
    {
        WorldUIMain.Instance.CloseLastUIPanel(ClosePanelEnum.NO_CLOSE_EFFECT);
        RoleOtherAttrbuteObj.SendMessage("TitleChangeSuccess", titleId, SendMessageOptions.DontRequireReceiver);
    }

    private void InitGetTitle()
    {
        // The loading overlay opens before the request is sent.
        LittleLoading.Open(10f);
        GameSendMsg.C2SGetTitles();
    }

    private void S2CGetTitleInfo(net_pb.S2CTitles titleInfo)
    {

        // Every server title is compared with every entry, so an entry whose id matches is updated
        // once per matching server title.
        foreach (var temp in titleInfo.titles)
        {
            foreach (GameObject tempObj in TitleList)
            {
                int titleId = tempObj.GetComponent<RoleTitlePanelList>().TitleId;
                if (temp.title == titleId)
                {
                    tempObj.GetComponent<RoleTitlePanelList>().InitTitleChange(temp);
                }
            }
        }
    }

    public void InitRoleTitlePanel(GameObject attrbuteObj,int rTitleId, long userId, long roleId, string roleName)
    {
        RoleOtherAttrbuteObj = attrbuteObj;
        // Old entries are destroyed first so reopening the panel does not duplicate the list.
        if (TitleList.Count>0)
        {
            foreach (GameObject oldObj in TitleList)
            {
                NGUITools.Destroy(oldObj);
            }
            TitleList = new List<GameObject>();
        }
        GameObject item = (GameObject)GameAssetCache.LoadPrefab("Prefabs/RoleAttrbutePrefab/RoleTitlePanelList", false, true, true);

        // Table rows are read with 1-based indices from 1 to the row count inclusive; null rows
        // are skipped.
        for (int i = 1; i <= ExlDataMgr.Title.GetRowCount(); i++)
        {
            ExlRow line = ExlDataMgr.Title.GetRowByIndex(i);
            if (line != null)
            {
                GameObject obj = NGUITools.AddChild(RoleTitleListParents, item);
                TitleList.Add(obj);
                int titleId = (int)line.GetRowField(ExlField_Title.TitleID);

                RoleTitlePanelList roleTitle = obj.GetComponent<RoleTitlePanelList>();
                roleTitle.InitRoleTitlePanelList(titleId, rTitleId, userId, roleId, roleName);
            }

        }

        
        // After layout, the scroll view is reset so its position matches the new content.
        RoleTitleListParents.GetComponent<UITable>().Reposition();
        RoleTitleListParents.transform.parent.GetComponent<UIScrollView>().ResetPosition();

        InitGetTitle();
    }

}
