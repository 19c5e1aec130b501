/*
 * Shows the mails of one group as pooled MailList rows. The first ten come from Game.MailMgr's
 * cached group, and more are fetched page by page from the server. Init selects the group by id
 * and arg id, then either asks the server to open it or builds rows from the cache. Server events
 * (list, load more, open, delete, new mail, sort) rebuild or patch MInfoList and then call
 * RefreshTable to re-lay the UITable. An operate mode lets rows be ticked: the ticks feed three id
 * lists for delete, open-all and claim-all requests, which are sent with curMailType.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class MailUI : ComponentBase
{
    /// <summary>
    /// Set to the most recently awakened panel.
    /// </summary>
    private static MailUI _instance;

    public UILabel MailGroupTypeLab;

    public GameObject MailListParents;

    public GameObject OperateOpenObj;

    public GameObject OperateCloseObj;

    public GameObject LoadMoreLabel;

    public UISprite LoadMoreNotSpr;

    public GameObject BottomBtnPanel;

    /// <summary>
    /// Sent with the delete, open-all and claim-all requests. curGroupId and curArgId together
    /// select the group in Game.MailMgr.
    /// </summary>
    private int curMailType;

    private int curGroupId;

    private long curArgId;

    /// <summary>
    /// Total mails in the group as reported by MailMgr. It is compared with MInfoList.Count to
    /// decide whether more pages exist.
    /// </summary>
    private int curMax;

    private GameObject mailListPerfabs;

    /// <summary>
    /// When true, RefreshTable re-lays the table but keeps the scroll position. When false, it also
    /// resets the scroll view to its start.
    /// </summary>
    private bool isLoadMoreDrag;

    /// <summary>
    /// True while operate mode (row ticking) is on.
    /// </summary>
    private bool isClick;

    private bool isSeleteAll;

    /// <summary>
    /// Set on entering operate mode. The first tick from a row consumes it and clears the
    /// auto-filled open and claim lists.
    /// </summary>
    private bool isFristSelect;

    /// <summary>
    /// MInfoList holds the rows currently shown. totalMailList holds every row ever created, and
    /// its inactive entries are reused by GetFreeMailList.
    /// </summary>
    private List<MailList> MInfoList = new List<MailList>();

    private List<MailList> totalMailList = new List<MailList>();

    /// <summary>
    /// Ids ticked for deletion: only mails whose state is not 0.
    /// </summary>
    private List<long> tempDeleteId = new List<long>();

    /// <summary>
    /// Ids to open in bulk: mails without a reward and with a state other than 1.
    /// </summary>
    private List<long> tempAllOpenId = new List<long>();

    /// <summary>
    /// Ids to claim in bulk: mails with a reward and with a state other than 1.
    /// </summary>
    private List<long> tempAllGetId = new List<long>();

    public static MailUI Instance => _instance;

    private void Awake()
    {
        _instance = this;
        // New-mail, delete and sort events are subscribed from Awake to OnDestroy, so they are
        // handled even while the panel is disabled. The remaining events only fire while it is
        // enabled.
        Singleton<Game>.Instance.MailNewEvent += MailNewInfo;
        Singleton<Game>.Instance.MailDeleteOnce += S2CMailDeleteOnceSuccess;
        Singleton<Game>.Instance.OnSortTableEvent += SortTable;
        mailListPerfabs = (GameObject)GameAssetCache.LoadPrefab("Prefabs/Mail/MailList");
    }

    private void OnDestroy()
    {
        Singleton<Game>.Instance.MailNewEvent -= MailNewInfo;
        Singleton<Game>.Instance.MailDeleteOnce -= S2CMailDeleteOnceSuccess;
        Singleton<Game>.Instance.OnSortTableEvent -= SortTable;
    }

    private void OnEnable()
    {
        Singleton<Game>.Instance.MailInGroupCountEvent += GroupCountUpdate;
        Singleton<Game>.Instance.MailList += S2CMailList;
        Singleton<Game>.Instance.MailOpen += MailOpenSuccess;
        Singleton<Game>.Instance.MailSelectOpen += MailSelectOpenSuccess;
        Singleton<Game>.Instance.MailListLoadMore += S2CMailLoadMore;
        Singleton<Game>.Instance.S2CGetRewardAllEvent += getRewardAll;
    }

    private void OnDisable()
    {
        Singleton<Game>.Instance.MailInGroupCountEvent -= GroupCountUpdate;
        Singleton<Game>.Instance.MailList -= S2CMailList;
        Singleton<Game>.Instance.MailListLoadMore -= S2CMailLoadMore;
        Singleton<Game>.Instance.MailOpen -= MailOpenSuccess;
        Singleton<Game>.Instance.MailSelectOpen -= MailSelectOpenSuccess;
        Singleton<Game>.Instance.S2CGetRewardAllEvent -= getRewardAll;
    }

    public override void InitUI(params object[] paramsList)
    {
        InitMailUI();
        isLoadMoreDrag = true;
        // Invoke looks RefreshTable up by name, so renaming that method silently stops every
        // delayed relayout in this class.
        Invoke("RefreshTable", 0.15f);
    }

    private void SortTable(int groupId, long argId)
    {
        AllianceSummaryStatsSort comparer = new AllianceSummaryStatsSort();
        MInfoList.Sort(comparer.MailListCompare);
        // Names here start after the current count: with four rows they become Mail05 to Mail08,
        // because d2 pads to two digits.
        int num = MInfoList.Count + 1;
        foreach (MailList mInfo in MInfoList)
        {
            mInfo.gameObject.name = "Mail" + string.Format("{0:d2}", num);
            num++;
        }
        isLoadMoreDrag = true;
        Invoke("RefreshTable", 0.1f);
    }

    private void MailNewInfo(net_pb.S2CMaillInfo newInfo)
    {
        // Only mail for the shown group rebuilds the list; the arg id is not compared.
        if (newInfo.group == curGroupId)
        {
            InitMailUI();
            isLoadMoreDrag = true;
            Invoke("RefreshTable", 0.15f);
        }
    }

    private void MailOpenSuccess(net_pb.S2CMaillInfo ays)
    {
        LittleLoading.Close();
        foreach (MailList mInfo in MInfoList)
        {
            if (ays.id == mInfo.MailId)
            {
                // The matching row is updated in place, and then MailMgr.ClickOpenMail updates the
                // cached state.
                mInfo.MailInitStart(ays.state, ays.have_reward);
            }
        }
        Game.MailMgr.ClickOpenMail(ays);
        isLoadMoreDrag = true;
        RefreshTable();
    }

    private void MailSelectOpenSuccess(int groupId, long argId)
    {
        LittleLoading.Close();
        InitMailUI();
        isLoadMoreDrag = true;
        RefreshTable();
    }

    private void getRewardAll(List<net_pb.PBReward> rewardList)
    {
        LittleLoading.Close();
        if (rewardList != null)
        {
            Singleton<GetResAndGoosMgr>.Instance.ItemUpDate(rewardList);
        }
    }

    public void Init(int mailType, int groupId, long argId)
    {
        curMailType = mailType;
        curGroupId = groupId;
        curArgId = argId;
        // Only the open and claim lists are reset here; tempDeleteId is kept.
        if (tempAllOpenId != null && tempAllOpenId.Count > 0)
        {
            tempAllOpenId.Clear();
        }
        if (tempAllGetId != null && tempAllGetId.Count > 0)
        {
            tempAllGetId.Clear();
        }
        MailGroupTypeLab.text = ExlField_Mail.GetMailGroupName(groupId);
        sendmessage();
    }

    private void sendmessage()
    {
        // 0 means the group is not opened yet. A request is sent and the rows are built later from
        // a server event. Otherwise rows are built from the cache and the scroll resets.
        if (Game.MailMgr.GetGroupIsOpenedByType(curGroupId, curArgId) == 0)
        {
            LittleLoading.Open();
            GameSendMsg.MailGroupOpen(curGroupId, curArgId);
        }
        else
        {
            InitMailUI();
            isLoadMoreDrag = false;
            Invoke("RefreshTable", 0.15f);
        }
    }

    public void S2CMailDeleteOnceSuccess(net_pb.PBLongs ays)
    {
        LittleLoading.Close();
        if (tempDeleteId.Count > 0)
        {
            tempDeleteId.Clear();
        }
        foreach (long id in ays.ids)
        {
            DeleteMailInfo(id);
        }
        curMax = Game.MailMgr.GetGroupCountByType(curGroupId, curArgId);
        // After deletion, the next page is requested from offset MInfoList.Count. For example,
        // with 8 rows left and a total of 23, the request asks from offset 8.
        if (MInfoList.Count > 10 || MInfoList.Count < curMax)
        {
            LittleLoading.Open();
            GameSendMsg.C2SLoadMoreGroup(curGroupId, curArgId, MInfoList.Count);
        }
        isLoadMoreDrag = false;
        Invoke("RefreshTable", 0.1f);
    }

    private void GroupCountUpdate()
    {
        int num = Game.MailMgr.GetGroupCountByType(curGroupId, curArgId);
        // Once the group has no mails, it is removed from the group list and this panel closes.
        if (num <= 0)
        {
            MailGroupUI.Instance.DeleteMailInfo(curGroupId, curArgId);
            WorldUIMain.Instance.CloseLastUIPanel();
        }
    }

    private void DeleteMailInfo(long mId)
    {
        // Stops at the first match. Hiding the row returns it to the pool, since GetFreeMailList
        // reuses inactive rows.
        for (int i = 0; i < MInfoList.Count; i++)
        {
            if (MInfoList[i].MailId == mId)
            {
                MInfoList[i].gameObject.SetActive(value: false);
                MInfoList.Remove(MInfoList[i]);
                break;
            }
        }
    }

    private void ClearTransformParents()
    {
        if (MailListParents.transform.childCount > 0)
        {
            // Every child is hidden, so all rows return to the pool. totalMailList keeps them, and
            // only MInfoList is emptied.
            for (int i = 0; i < MailListParents.transform.childCount; i++)
            {
                MailListParents.transform.GetChild(i).gameObject.SetActive(value: false);
            }
        }
        LoadMoreLabel.gameObject.SetActive(value: false);
        if (MInfoList.Count > 0)
        {
            MInfoList.Clear();
        }
    }

    private void ClickLoadMore()
    {
        if (MInfoList.Count > 10 || MInfoList.Count < Game.MailMgr.GetGroupCountByType(curGroupId, curArgId))
        {
            LittleLoading.Open();
            GameSendMsg.C2SLoadMoreGroup(curGroupId, curArgId, MInfoList.Count);
        }
    }

    private void S2CMailLoadMore(net_pb.S2CGroupMail ays)
    {
        LittleLoading.Close();
        // New rows are indexed after the existing ones. After sorting, every row is renamed from
        // Mail01 in display order.
        int num = MInfoList.Count + 1;
        foreach (net_pb.S2CMaillInfo mail in ays.mails)
        {
            MailList freeMailList = GetFreeMailList();
            freeMailList.InitMailList(mail, this, num);
            MInfoList.Add(freeMailList);
            num++;
        }
        AllianceSummaryStatsSort comparer = new AllianceSummaryStatsSort();
        MInfoList.Sort(comparer.MailListCompare);
        num = 1;
        foreach (MailList mInfo in MInfoList)
        {
            mInfo.gameObject.name = "Mail" + string.Format("{0:d2}", num);
            num++;
        }
        curMax = Game.MailMgr.GetGroupCountByType(curGroupId, curArgId);
        // The load-more label shows while fewer rows than the total are present. Its extra sprite
        // shows when the group has more state-0 mails than the rows display.
        if (MInfoList.Count < curMax)
        {
            LoadMoreLabel.gameObject.SetActive(value: true);
            if (CheckLoadMoreNotCount())
            {
                LoadMoreNotSpr.gameObject.SetActive(value: true);
            }
            else
            {
                LoadMoreNotSpr.gameObject.SetActive(value: false);
            }
        }
        else
        {
            LoadMoreLabel.gameObject.SetActive(value: false);
        }
        // If the group came back empty, it is removed from the group list and the panel closes.
        if (MInfoList.Count == 0)
        {
            MailGroupUI.Instance.DeleteMailInfo(curGroupId, curArgId);
            WorldUIMain.Instance.CloseLastUIPanel();
        }
        isLoadMoreDrag = true;
        Invoke("RefreshTable", 0.1f);
    }

    private bool CheckListIdIsHave(long id)
    {
        for (int i = 0; i < MInfoList.Count; i++)
        {
            if (MInfoList[i].MailId == id)
            {
                return true;
            }
        }
        return false;
    }

    private void RefreshTable()
    {
        // Returns early if the parent is gone, because a delayed Invoke can fire after teardown.
        if (!(MailListParents != null))
        {
            return;
        }
        MailListParents.GetComponent<UITable>().repositionNow = true;
        MailListParents.GetComponent<UITable>().Reposition();
        if (isLoadMoreDrag)
        {
            return;
        }
        UIScrollView component = MailListParents.transform.parent.gameObject.GetComponent<UIScrollView>();
        if (component != null)
        {
            component.ResetPosition();
        }
    }

    private bool CheckLoadMoreNotCount()
    {
        int num = 0;
        foreach (MailList mInfo in MInfoList)
        {
            // Example: if the group reports 5 state-0 mails and the shown rows hold 3, the method
            // returns true.
            if (mInfo.MailState == 0)
            {
                num++;
            }
        }
        int groupNotCountByType = Game.MailMgr.GetGroupNotCountByType(curGroupId, curArgId);
        if (groupNotCountByType > num)
        {
            return true;
        }
        return false;
    }

    private void S2CMailList()
    {
        LittleLoading.Close();
        InitMailUI();
        isLoadMoreDrag = false;
        Invoke("RefreshTable", 0.15f);
    }

    private void InitMailUI()
    {
        ClearTransformParents();
        List<net_pb.S2CMaillInfo> list = new List<net_pb.S2CMaillInfo>();
        int num = 1;
        if (Game.MailMgr.CheckGroupListContainKey(curGroupId, curArgId))
        {
            MailGroupKey groupKey = Game.MailMgr.GetGroupKey(curGroupId, curArgId);
            int num2 = 0;
            // The loop body breaks on its first pass, so this just takes the cached mail list when
            // it is non-empty. Otherwise list stays empty and no rows are built.
            while (num2 < Game.MailMgr.MailGroupList[groupKey].GroupMail.mails.Count)
            {
                list = Game.MailMgr.MailGroupList[groupKey].GroupMail.mails;
                break;
            }
        }
        foreach (net_pb.S2CMaillInfo item in list)
        {
            // Only the first ten mails become rows; the rest arrive through ClickLoadMore.
            if (num <= 10)
            {
                MailList freeMailList = GetFreeMailList();
                freeMailList.gameObject.name = "Mail" + string.Format("{0:d2}", num);
                freeMailList.InitMailList(item, this, num);
                MInfoList.Add(freeMailList);
                num++;
            }
        }
        curMax = Game.MailMgr.GetGroupCountByType(curGroupId, curArgId);
        // The label needs both conditions: the group holds more than ten mails, and not all of
        // them are shown.
        if (MInfoList.Count < curMax && curMax > 10)
        {
            LoadMoreLabel.gameObject.SetActive(value: true);
            if (CheckLoadMoreNotCount())
            {
                LoadMoreNotSpr.gameObject.SetActive(value: true);
            }
            else
            {
                LoadMoreNotSpr.gameObject.SetActive(value: false);
            }
        }
        else
        {
            LoadMoreLabel.gameObject.SetActive(value: false);
        }
        // Resetting isClick and toggling always enters operate mode. So every rebuild ends with
        // rows in operate mode and the open and claim lists refilled from all rows.
        isClick = false;
        OnClickOperateBtn();
    }

    private MailList GetFreeMailList()
    {
        foreach (MailList totalMail in totalMailList)
        {
            // The null check skips rows whose objects were destroyed.
            if (totalMail != null && !totalMail.gameObject.activeSelf)
            {
                totalMail.gameObject.SetActive(value: true);
                return totalMail;
            }
        }
        GameObject gameObject = NGUITools.AddChild(MailListParents, mailListPerfabs);
        MailList component = gameObject.GetComponent<MailList>();
        totalMailList.Add(component);
        return component;
    }

    private void OnClickOperateBtn()
    {
        isSeleteAll = false;
        // Entering operate mode switches the rows over and pre-fills the open and claim lists.
        // Leaving it clears all three id lists, switches the rows back and tweens the bottom panel
        // from 0 to -70 over 0.2 s.
        if (!isClick)
        {
            isFristSelect = true;
            foreach (MailList mInfo in MInfoList)
            {
                if (mInfo != null)
                {
                    mInfo.OnClickMailUIOperate(true);
                }
            }
            selectAllToOpenOrGet();
            isClick = true;
            OperateOpenObj.SetActive(value: false);
            OperateCloseObj.SetActive(value: true);
            return;
        }
        isClick = false;
        if (tempDeleteId.Count > 0)
        {
            tempDeleteId.Clear();
        }
        if (tempAllOpenId.Count > 0)
        {
            tempAllOpenId.Clear();
        }
        if (tempAllGetId.Count > 0)
        {
            tempAllGetId.Clear();
        }
        foreach (MailList mInfo2 in MInfoList)
        {
            if (mInfo2 != null)
            {
                mInfo2.OnClickMailUIOperate(false);
            }
        }
        TweenPosition tweenPosition2 = TweenPosition.Begin(BottomBtnPanel, 0.2f, Vector3.zero);
        tweenPosition2.from = new Vector3(0f, 0f, 0f);
        tweenPosition2.to = new Vector3(0f, -70f, 0f);
        tweenPosition2.style = UITweener.Style.Once;
        OperateOpenObj.SetActive(value: true);
        OperateCloseObj.SetActive(value: false);
    }

    public void ClickClose()
    {
        WorldUIMain.Instance.CloseLastUIPanel();
    }

    public void CloseOptBtn()
    {
        if (isClick)
        {
            OnClickOperateBtn();
        }
    }

    public void OnClickSeleteAllBtn()
    {
        // Passing isList false keeps isFristSelect set, so select-all never clears the auto-filled
        // lists. A second press unticks every row and removes its ids.
        if (!isSeleteAll)
        {
            isSeleteAll = true;
            {
                foreach (MailList mInfo in MInfoList)
                {
                    if (mInfo != null)
                    {
                        mInfo.SetGouXuan(true);
                        SetDeleteMailIdAddList(mInfo.MailId, mInfo.MailState, mInfo.HaveReward, isList: false);
                    }
                }
                return;
            }
        }
        isSeleteAll = false;
        foreach (MailList mInfo2 in MInfoList)
        {
            if (mInfo2 != null)
            {
                mInfo2.SetGouXuan(false);
                SetDeleteMailIdRemoveList(mInfo2.MailId);
            }
        }
    }

    public void OnClickDeleteMailBtn()
    {
        // Confirmation is asked only if a ticked id belongs to a shown row with state 1. Otherwise
        // message -11215 is pushed and nothing is sent.
        if (CheckListHaveRead())
        {
            MessageCase messageCase = new MessageCase();
            messageCase.Show(ExlDataMgr.GetText(1466), WorldUIMain.Instance.CenterCityUI, ClickDelete2);
        }
        else
        {
            Singleton<MessageTotalMgr>.Instance.PushMessage(-11215);
        }
    }

    private void ClickDelete2(object obj)
    {
        if (MailGroupUI.Instance != null)
        {
            // MailGroupUI is told before the request goes out. S2CMailDeleteOnceSuccess later
            // clears tempDeleteId and removes the returned ids.
            MailGroupUI.Instance.DeleteClickAfter(curGroupId, curArgId);
        }
        LittleLoading.Open();
        GameSendMsg.MailDeleteOnce(curMailType, tempDeleteId);
    }

    private bool CheckListHaveRead()
    {
        foreach (long tempDeleteId in this.tempDeleteId)
        {
            foreach (MailList mInfo in MInfoList)
            {
                // Ids that no longer match a shown row are ignored.
                if (tempDeleteId == mInfo.MailId && mInfo.MailState == 1)
                {
                    return true;
                }
            }
        }
        return false;
    }

    public void SetDeleteMailIdAddList(long mailId, int state, bool haveReward, bool isList = true)
    {
        // The first tick after entering operate mode drops the auto-filled lists, so they then
        // hold only ticked ids.
        if (isList && isFristSelect)
        {
            isFristSelect = false;
            if (tempAllGetId != null && tempAllGetId.Count > 0)
            {
                tempAllGetId.Clear();
            }
            if (tempAllOpenId != null && tempAllOpenId.Count > 0)
            {
                tempAllOpenId.Clear();
            }
        }
        // Mails in state 0 are never added to the delete list.
        if (state != 0 && !tempDeleteId.Contains(mailId))
        {
            tempDeleteId.Add(mailId);
        }
        if (!haveReward && state != 1 && !tempAllOpenId.Contains(mailId))
        {
            tempAllOpenId.Add(mailId);
        }
        if (haveReward && state != 1 && !tempAllGetId.Contains(mailId))
        {
            tempAllGetId.Add(mailId);
        }
    }

    public void SetDeleteMailIdRemoveList(long mailId)
    {
        if (tempDeleteId.Contains(mailId))
        {
            tempDeleteId.Remove(mailId);
        }
        if (tempAllGetId.Contains(mailId))
        {
            tempAllGetId.Remove(mailId);
        }
        if (tempAllOpenId.Contains(mailId))
        {
            tempAllOpenId.Remove(mailId);
        }
        // When either list empties after an untick, both are refilled from all shown rows. For
        // example, unticking the only two rewarded mails empties the claim list, and it is
        // refilled with every rewarded row whose state is not 1.
        if (tempAllOpenId.Count <= 0 || tempAllGetId.Count <= 0)
        {
            selectAllToOpenOrGet();
        }
    }

    private void selectAllToOpenOrGet()
    {
        foreach (MailList mInfo in MInfoList)
        {
            if (mInfo != null && !mInfo.HaveReward && mInfo.MailState != 1 && !tempAllOpenId.Contains(mInfo.MailId))
            {
                tempAllOpenId.Add(mInfo.MailId);
            }
            if (mInfo != null && mInfo.HaveReward && mInfo.MailState != 1 && !tempAllGetId.Contains(mInfo.MailId))
            {
                tempAllGetId.Add(mInfo.MailId);
            }
        }
    }

    public void OnClickOpenAllBtn()
    {
        // An empty list pushes a message instead of sending a request.
        if (tempAllOpenId == null || tempAllOpenId.Count <= 0)
        {
            Singleton<MessageTotalMgr>.Instance.PushMessage(-127038);
            return;
        }
        GameSendMsg.MailAllOpen(curMailType, tempAllOpenId);
    }

    public void OnClickGetAllReward()
    {
        // Same rule for claiming: nothing is sent when no eligible id is listed.
        if (tempAllGetId == null || tempAllGetId.Count <= 0)
        {
            Singleton<MessageTotalMgr>.Instance.PushMessage(-127037);
            return;
        }
        GameSendMsg.MailAllGetReward(curMailType, tempAllGetId);
    }
}
