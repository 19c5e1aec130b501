/*
 * Builds and refreshes the countdown rows for the player's fleet formations, one slot per index.
 * GridArr[index] holds the rally, go-out and free rows. GridBttleArr[index] holds a list of
 * special marches. The three dictionaries cache one instantiated row per index and kind. Before a
 * row is reactivated, NoShowBattle hides all three, so that row is the only visible one of them.
 * Rows are cloned from two prefabs that Awake loads and the Init methods reload when the field is
 * null. InitMarch reuses a growing pool in marchList and gives the slot's battle button the march
 * that ends soonest.
 */
using System.Collections.Generic;

using UnityEngine;
using net_pb;

/// <summary>
/// 队伍倒计时
/// </summary>
public class QueueTimeCPanel : MonoBehaviour
{
    /// <summary>
    /// 战斗显示ui
    /// </summary>
    public BattlePanelUI[] battlePanel;
    /// <summary>
    /// Parent grids indexed by slot; each must carry a UITable, which is repositioned after rows
    /// are added or shown, and InitMarch hides the grid's parent object.
    /// </summary>
    public GameObject[] GridArr;
    /// <summary>
    /// Grids for the special-march rows, indexed like GridArr; InitMarch moves pooled rows under
    /// them and shows each grid's parent object.
    /// </summary>
    public GameObject[] GridBttleArr;
    /// <summary>
    /// 倒计时类
    /// </summary>
    GameObject timeBattlePrefab;
    /// <summary>
    /// 倒计时类
    /// </summary>
    GameObject TimeBattleFreePrefab;
    /// <summary>
    /// 倒计时类
    /// </summary>
    Dictionary<int, GameObject> timeBattle = new Dictionary<int, GameObject>();
    /// <summary>
    /// 倒计时类
    /// </summary>
    Dictionary<int, GameObject> timeGoUT = new Dictionary<int, GameObject>();
    /// <summary>
    /// 倒计时类
    /// </summary>
    Dictionary<int, GameObject> timeRally = new Dictionary<int, GameObject>();

    /// <summary>
    /// Pool of march rows shared by every index; it only grows, rows are moved under whichever grid
    /// InitMarch is filling, and unused rows stay inactive.
    /// </summary>
    List<GameObject> marchList = new List<GameObject>();
    /// <summary>
    /// Loads both row prefabs up front; the Init methods repeat the same null check before cloning.
    /// </summary>
    void Awake()
    {
        if (timeBattlePrefab == null)
        {
            timeBattlePrefab = (GameObject)GameAssetCache.LoadPrefab("Prefabs/QueueTimePrefab/MarchQueueTimeList", false, true, true);
        }
        if (TimeBattleFreePrefab == null)
        {
            TimeBattleFreePrefab = (GameObject)GameAssetCache.LoadPrefab("Prefabs/QueueTimePrefab/MarchFreeQueueTimeList", false, true, true);
        }
    }
    /// <summary>
    /// Row component last set up by InitFree; overwritten on every call.
    /// </summary>
    MarchFreeQueueTimeList Freetime;
    /// <summary>
    /// Row component last set up by InitRally or InitGoOut; both methods overwrite it.
    /// </summary>
    MarchQueueTimeList MarchTime;

    /// <summary>
    /// Finds marches of the current role that belong to this formation and whose state and march
    /// type are in the rally sets. For each match it hides the slot's rows, shows or creates the
    /// rally row for index and fills it. With several matches, the march processed last is the one
    /// the row shows.
    /// </summary>
    public void InitRally(S2CWarShipFormation warShipFormation, int index = 0)
    {
        foreach (var item in Game.MyMarchListMgr.MyBattleMarchInfoList)
        {
            if (item.Value.roleId == Singleton<Game>.Instance.ClientRoleInfo.role_id && warShipFormation.formationId == item.Value.formationId)
            {
                // Both the state and the march type must be in their listed sets; a march failing
                // either is skipped and the rows stay as they were.
                if (item.Value.state == 7
                    || item.Value.state == 6 || item.Value.state == 1
                    || item.Value.state == 9 || item.Value.state == 12)
                {
                    if (item.Value.marchType == 6
                    || item.Value.marchType == 7
                    || item.Value.marchType == 8
                    || item.Value.marchType == 9
                        || item.Value.marchType == 21)
                    {
                        NoShowBattle(index);

                        // Reuses the cached row for this index, so repeated refreshes do not stack
                        // clones under the grid.
                        if (timeRally.ContainsKey(index))
                        {
                            timeRally[index].gameObject.SetActive(true);
                            MarchTime = timeRally[index].GetComponent<MarchQueueTimeList>();
                        }
                        else
                        {
                            if (timeBattlePrefab == null)
                            {
                                timeBattlePrefab = (GameObject)GameAssetCache.LoadPrefab("Prefabs/QueueTimePrefab/MarchQueueTimeList", false, true, true);

                            }
                            //行军
                            MarchTime = NGUITools.AddChild(GridArr[index], timeBattlePrefab).GetComponent<MarchQueueTimeList>();
                            // The state is written as two digits, e.g. state 7 gives "Jijie_07";
                            // the name is set only at creation, so later refreshes keep the first
                            // state.
                            MarchTime.name = "Jijie_" + string.Format("{0:d2}", item.Value.state);
                            // Caching by index is what lets NoShowBattle find and hide this row
                            // later.
                            timeRally.Add(index, MarchTime.gameObject);
                        }

                        if (warShipFormation!=null)
                        {
                             MarchTime.InitQueueTimeMarchInfo(item.Key, item.Value, QueueTimeBattleButtonUI.QueueType.Rally, index, warShipFormation);
                        }
                    }
                }
            }
        }
        // Runs even when nothing matched, so the grid layout is refreshed after every call.
        GridArr[index].GetComponent<UITable>().RepositionLate();
    }
    /// <summary>
    /// 不显示其他队伍状态
    /// </summary>
    /// <param name="index"></param>
    void NoShowBattle(int index)
    {
        //战斗其他状态先隐藏
        if (timeGoUT.ContainsKey(index))
        {
            timeGoUT[index].SetActive(false);
        }
        if (timeRally.ContainsKey(index))
        {
            timeRally[index].SetActive(false);
        }
        if (timeBattle.ContainsKey(index))
        {
            timeBattle[index].SetActive(false);
        }
    }

    /// <summary>
    /// Follows the same flow as InitRally, with the go-out state and type sets. It also updates the
    /// battle button that QueueTimeBattleUI maps to this formation: it marks the button shown and
    /// sets its timer, its formation label and an icon chosen from the march type and target
    /// resource type.
    /// </summary>
    public void InitGoOut(S2CWarShipFormation warShipFormation, int index = 0)
    {
        if (timeBattlePrefab == null)
        {
            timeBattlePrefab = (GameObject)GameAssetCache.LoadPrefab("Prefabs/QueueTimePrefab/MarchQueueTimeList", false, true, true);
        }
        foreach (var item in Game.MyMarchListMgr.MyBattleMarchInfoList)
        {
            if (item.Value.roleId == Singleton<Game>.Instance.ClientRoleInfo.role_id && warShipFormation.formationId == item.Value.formationId)
            {
                if (item.Value.state == 1 || item.Value.state == 6 ||
                    item.Value.state == 9 || item.Value.state == 2 ||
                    item.Value.state == 3 || item.Value.state == 4 ||
                    item.Value.state == 5)
                {
                    if (item.Value.marchType == 3
                        || item.Value.marchType == 5
                        || item.Value.marchType == 4
                        || item.Value.marchType == 1
                        || item.Value.marchType == 2
                        || item.Value.marchType == 20
                        || item.Value.marchType == 8
                        || item.Value.marchType == 25)
                    {
                        NoShowBattle(index);
                        if (timeGoUT.ContainsKey(index))
                        {
                            timeGoUT[index].SetActive(true);
                            MarchTime = timeGoUT[index].GetComponent<MarchQueueTimeList>();
                        }
                        else
                        {
                            if (timeBattlePrefab == null)
                            {
                                timeBattlePrefab = (GameObject)GameAssetCache.LoadPrefab("Prefabs/QueueTimePrefab/MarchQueueTimeList", false, true, true);

                            }
                            //行军
                            MarchTime = NGUITools.AddChild(GridArr[index], timeBattlePrefab).GetComponent<MarchQueueTimeList>();
                            // E.g. state 3 gives "waichu03"; as with the rally row, the name is
                            // fixed when the row is created.
                            MarchTime.name = "waichu" + string.Format("{0:d2}", item.Value.state);
                            timeGoUT.Add(index, MarchTime.gameObject);
                        }

                        if (warShipFormation != null)
                        {
                            MarchTime.InitQueueTimeMarchInfo(item.Key, item.Value, QueueTimeBattleButtonUI.QueueType.GoOut, index, warShipFormation);

                            if (QueueTimeBattleUI.Instance != null)
                            {
                                // The button index comes from GetOrderByShipFormation, so
                                // BattleButtonUIList must hold an entry at that order.
                                QueueTimeBattleUI.Instance.BattleButtonUIList[QueueTimeBattleUI.GetOrderByShipFormation(warShipFormation)].IsShow = true;
                                QueueTimeBattleUI.Instance.BattleButtonUIList[QueueTimeBattleUI.GetOrderByShipFormation(warShipFormation)].SetTime(item.Value, QueueTimeBattleButtonUI.QueueType.GoOut);
                            }
                            // Default icon; only march types 2 and 5 switch it, and only for
                            // targetRssType 7, 8 or 9, while other resource types keep the
                            // default.
                            string icon = "DL-waichu";
                            if (item.Value.marchType == 2
                            || item.Value.marchType == 5)
                            {
                                if (item.Value.targetRssType == 7)
                                {
                                    icon = "DL-dianli";
                                }
                                else if (item.Value.targetRssType == 8)
                                {
                                    icon = "DL-shiyou";
                                }
                                else if (item.Value.targetRssType == 9)
                                {
                                    icon = "DL-he";
                                }
                            }
                            if (QueueTimeBattleUI.Instance != null)
                            {
                                GameDebug.Log("------------------设置编号","MyDebug=");    
                                // Text entry 6052 is used as a format string whose only argument
                                // is the formation id.
                                QueueTimeBattleUI.Instance.BattleButtonUIList[QueueTimeBattleUI.GetOrderByShipFormation(warShipFormation)]._FormationText.text = string.Format(ExlDataMgr.GetText(6052), warShipFormation.formationId);
                                QueueTimeBattleUI.Instance.BattleButtonUIList[QueueTimeBattleUI.GetOrderByShipFormation(warShipFormation)].SpriteIcon.spriteName = icon;
                            }


                        }
                    }
                }
            }
            GridArr[index].GetComponent<UITable>().RepositionLate();
        }
        GridArr[index].GetComponent<UITable>().RepositionLate();
    }
    /// <summary>
    /// Shows the free row for index, creating and caching it on first use, then hands the formation
    /// to it; unlike the other two kinds it does not read the march list.
    /// </summary>
    public void InitFree(S2CWarShipFormation warShipFormation, int index = 0)
    {

        NoShowBattle(index);
        if (timeBattle.ContainsKey(index))
        {
            timeBattle[index].SetActive(true);
            Freetime = timeBattle[index].GetComponent<MarchFreeQueueTimeList>();
            GridArr[index].GetComponent<UITable>().RepositionLate();
        }
        else
        {
            if (TimeBattleFreePrefab == null)
            {
                TimeBattleFreePrefab = (GameObject)GameAssetCache.LoadPrefab("Prefabs/QueueTimePrefab/MarchFreeQueueTimeList", false, true, true);
            }


            //战争
            GameObject time = NGUITools.AddChild(GridArr[index], TimeBattleFreePrefab);
            GridArr[index].GetComponent<UITable>().RepositionLate();

            Freetime = time.GetComponent<MarchFreeQueueTimeList>();

            timeBattle.Add(index, time);

        }
        // Freetime is null only when the prefab has no MarchFreeQueueTimeList component, and then
        // Init is skipped.
        if (Freetime != null)
        {
            Freetime.Init(warShipFormation);
        }
        // Also lays out the special-march grid at the same index.
        GridBttleArr[index].GetComponent<UITable>().RepositionLate();
    }
    /// <summary>
    /// Fills the shared pool with one row per march and moves the used rows under
    /// GridBttleArr[index]. It then sets the battle button's timer and icon from the march that
    /// ends soonest. Last, it swaps the slot from its formation grid to its march grid.
    /// </summary>
    public void InitMarch(List<PBMarchInfo> march, int index)
    {
        if (timeBattlePrefab == null)
        {
            timeBattlePrefab = (GameObject)GameAssetCache.LoadPrefab("Prefabs/QueueTimePrefab/MarchQueueTimeList", false, true, true);
        }
        int num = 0;
        // Only the shortfall is cloned: 5 marches with 3 pooled rows add 2 rows; fewer marches
        // than rows add none, and the extra rows stay hidden.
        num = march.Count - marchList.Count;
        if (num > 0)
        {
            for (int i = 0; i < num; i++)
            {
                GameObject time = NGUITools.AddChild(GridBttleArr[index], timeBattlePrefab);
                // New rows start inactive, so NoShowMarchList and the loop below decide what is
                // visible.
                time.SetActive(false);
                time.transform.localPosition = Vector3.zero;
                marchList.Add(time);
                GridBttleArr[index].GetComponent<UITable>().RepositionLate();
            }
        }
        // Hides every pooled row first, including rows used earlier for another index, so only the
        // rows for this list end up active.
        NoShowMarchList();
        //触发数
        int order = 0;
        foreach (var pbmarch in march)
        {

            // Reparenting is needed because a pooled row may still sit under another index's grid.
            marchList[order].transform.parent = GridBttleArr[index].transform;
            marchList[order].SetActive(true);
            // Names count down from 1000, e.g. orders 0, 1 and 2 become "1000", "999" and "998".
            marchList[order].name = (1000 - order) + string.Empty;
            MarchQueueTimeList data = marchList[order].GetComponent<MarchQueueTimeList>();
            // The position in the list is passed both as the key and as the index argument.
            data.InitQueueTimeMarchInfo(order, pbmarch, QueueTimeBattleButtonUI.QueueType.Special, order);
            order++;
        }

        if (QueueTimeUI.Instance != null)
        {
            // The button at index gets the march with the least remaining time, as picked by
            // SrotMarch.
            QueueTimeUI.Instance.queueTimeBattleUi.BattleButtonUIList[index].SetTime(SrotMarch(march), QueueTimeBattleButtonUI.QueueType.Special);
        }

        // At most one of these icon rules can match, because each tests different march types; a
        // march that matches none leaves the button's current icon unchanged.
        if (SrotMarch(march).state == 1 || SrotMarch(march).state == 6 || SrotMarch(march).state == 2)
        {
            if (SrotMarch(march).marchType == 11)
            {
                if (QueueTimeUI.Instance != null)
                    QueueTimeUI.Instance.queueTimeBattleUi.BattleButtonUIList[index].SpriteIcon.spriteName = "DL-zhencha";
            }
        }

        if (SrotMarch(march).state == 1 || SrotMarch(march).state == 6 ||
            SrotMarch(march).state == 8 || SrotMarch(march).state == 4
            || SrotMarch(march).state == 5)
        {
            //yuanjun
            if (SrotMarch(march).marchType == 12)
            {
                if (QueueTimeUI.Instance != null)
                    QueueTimeUI.Instance.queueTimeBattleUi.BattleButtonUIList[index].SpriteIcon.spriteName = "DL-zhiyuan";
            }
        }

        if (SrotMarch(march).state == 1 || SrotMarch(march).state == 6 || SrotMarch(march).state == 3)
        {
            //yunshu
            if (SrotMarch(march).marchType == 10)
            {
                if (QueueTimeUI.Instance != null)
                    QueueTimeUI.Instance.queueTimeBattleUi.BattleButtonUIList[index].SpriteIcon.spriteName = "DL-yunshu";
            }
        }

        // Types 7 and 22 set the icon whatever the state.
        if (SrotMarch(march).marchType == 7 || SrotMarch(march).marchType == 22)
        {
            //jijie
            if (QueueTimeUI.Instance != null)
                QueueTimeUI.Instance.queueTimeBattleUi.BattleButtonUIList[index].SpriteIcon.spriteName = "DL-zhiyuan";
        }

        if (SrotMarch(march).state == 1 || SrotMarch(march).state == 6
            || SrotMarch(march).state == 3 || SrotMarch(march).state == 13)
        {
            //yunshu
            if (SrotMarch(march).marchType == 23)
            {
                if (QueueTimeUI.Instance != null)
                    QueueTimeUI.Instance.queueTimeBattleUi.BattleButtonUIList[index].SpriteIcon.spriteName = "DL-yunshu";
            }
        }

        GridBttleArr[index].GetComponent<UITable>().RepositionLate();
        // Hides the parent of the formation grid and shows the parent of the march grid, so at
        // this index the special list replaces the rally, go-out and free rows.
        if (GridArr[index].GetComponent<UITable>().transform.parent.gameObject.activeSelf)
        {
            GridArr[index].GetComponent<UITable>().transform.parent.gameObject.SetActive(false);
        }
        if (!GridBttleArr[index].GetComponent<UITable>().gameObject.transform.parent.gameObject.activeSelf)
        {
            GridBttleArr[index].GetComponent<UITable>().gameObject.transform.parent.gameObject.SetActive(true);
        }
    }
    /// <summary>
    /// 不显示初始队伍
    /// </summary>
    public void NoShowMarchList()
    {
        if (marchList != null)
        {
            for (int i = 0; i < marchList.Count; i++)
            {
                marchList[i].SetActive(false);
            }
        }
    }
    /// <summary>
    /// Returns the march with the smallest remaining time, targetTime minus curTime; a one-element
    /// list is returned directly. On a tie the later march wins, because the current pick is kept
    /// only when strictly smaller: remaining times 30, 10, 10 pick the third.
    /// </summary>
    PBMarchInfo SrotMarch(List<PBMarchInfo> MarchPb)
    {
        PBMarchInfo PbMarch = MarchPb[0];
        if (MarchPb.Count == 1)
        {
            return PbMarch;
        }
        else
        {
            foreach (PBMarchInfo info in MarchPb)
            {
                PbMarch = PbMarch.targetTime - PbMarch.curTime < info.targetTime - info.curTime ? PbMarch : info;

            }
        }
        return PbMarch;
    }
}
