/*
 * Drives one expandable row of the role attribute screen for a single resource kind. The index
 * passed to InitRecource selects the kind: 0 for electric, 1 for oil, 2 for uranium. It picks the
 * building table row, the boost ids and the icons. InitRecource fills the labels, then
 * GetRecourceBoots computes rate, bonus, cap and protected amount. Along the way GetRecourceSpeed
 * stores tempBuildingList, which ShowRecource needs next, so that call order must be kept. While
 * the component is enabled, a boosts-update event refreshes the numbers using the last index.
 */
using System.Collections.Generic;
using UnityEngine;
using net_pb;

public class RoleRecourceList : MonoBehaviour
{

    public UISprite OpenSprite;
    public UIPlayTween OpenPlayTween;
    public UILabel RecourceName;
    public UILabel RecourcesNum;
    public UISprite RecourceSpr;
    public UILabel RecourceSpeedLab;
    public UILabel SpeedBootsLab;
    public UILabel TopLimitLab;
    public UILabel ProtectNum;
    public GameObject StatParents;
    public UISprite TypeIcon1;
    public UISprite TypeIcon2;

    /// <summary>
    /// Set by GetRecourceBoots; GetRecourceSpeed reads its Upgrade field to find the per-level
    /// table.
    /// </summary>
    private ExlRow line;
    private bool isOpen;
    private RoleAttrbute roleAttrbuteObj;
    /// <summary>
    /// Stays -1 until InitRecource runs; an update arriving earlier matches no switch case and
    /// changes nothing.
    /// </summary>
    private int curIndex = -1;

    void OnEnable()
    {
        // Subscribing here and unsubscribing in OnDisable means only an active row reacts to boost
        // changes.
        Singleton<Game>.Instance.RoleBoostsUpdateTo += ResourceUpdate;
    }

    void OnDisable()
    {
        Singleton<Game>.Instance.RoleBoostsUpdateTo -= ResourceUpdate;
    }

    private void ResourceUpdate()
    {
        GetRecourceBoots(curIndex);
    }

    public void InitRecource(string RecourceLab, string name, string recourname, ExlData exldata, string recDesc, int index, RoleAttrbute parent = null)
    {
        curIndex = index;
        RecourceName.text = recourname;
        RecourcesNum.text = RecourceLab;
        RecourceSpr.spriteName = name;
        roleAttrbuteObj = parent;
        GetRecourceBoots(index);

        // Any index other than 0, 1 or 2 leaves both type icons unchanged.
        if (index == 1)
        {
            TypeIcon1.spriteName = "ZY-oil";
            TypeIcon2.spriteName = "ZY-oil";
        }
        else if (index == 0)
        {
            TypeIcon1.spriteName = "ZY-electric";
            TypeIcon2.spriteName = "ZY-electric";
        }
        else if (index == 2)
        {
            TypeIcon1.spriteName = "ZY-uranium";
            TypeIcon2.spriteName = "ZY-uranium";
        }

        ShowRecource(exldata, recDesc);
        // If the row was open, this toggle closes it, so re-initialising always leaves the row
        // collapsed.
        if (isOpen)
        {
            OnClickOpenSprite();
        }
    }

    /// <summary>
    /// 获取资源加速和上限
    /// </summary>
    /// <param name="index"></param>
    private void GetRecourceBoots(int index)
    {
        // Each case takes the total rate from CommonBufferBoosts and shows the bonus as that total
        // minus the summed base output of the matching buildings. Any other index updates nothing.
        switch (index)
        {
            case 1:
                line = ExlDataMgr.Building.GetRowById(11);
                int oil = Game.RoleBoostsBufferMgr.CommonBufferBoosts(38);
                RecourceSpeedLab.text = " " + GameCoinUtil.ToQianFenHaoString(oil) + " " + ExlDataMgr.GetText(2000198);

                long temp = GetRecourceSpeed(BuildingType.OilRig);
                // For example, a total rate of 1,500 with a base building output of 1,200 shows
                // "+300".
                SpeedBootsLab.text = "+" + GameCoinUtil.ToQianFenHaoString(oil - temp) + ExlDataMgr.GetText(2000198);

                TopLimitLab.text = GameCoinUtil.ToQianFenHaoString(Game.RoleBoostsBufferMgr.CommonBufferBoosts(39));

                ProtectNum.text = GameCoinUtil.ToQianFenHaoString(Game.RoleBoostsBufferMgr.CommonBufferBoosts(53));

                break;
            case 0:
                line = ExlDataMgr.Building.GetRowById(12);
                int buleelectr = Game.RoleBoostsBufferMgr.CommonBufferBoosts(40);
                RecourceSpeedLab.text = " " + GameCoinUtil.ToQianFenHaoString(buleelectr) + " " + ExlDataMgr.GetText(2000198);

                long temp1 = GetRecourceSpeed(BuildingType.PowerPlant);
                SpeedBootsLab.text = "+" + GameCoinUtil.ToQianFenHaoString(buleelectr - temp1) + ExlDataMgr.GetText(2000198);

                TopLimitLab.text = GameCoinUtil.ToQianFenHaoString(Game.RoleBoostsBufferMgr.CommonBufferBoosts(41));

                ProtectNum.text = GameCoinUtil.ToQianFenHaoString(Game.RoleBoostsBufferMgr.CommonBufferBoosts(53));

                break;
            case 2:
                line = ExlDataMgr.Building.GetRowById(10);

                int speed = Game.RoleBoostsBufferMgr.CommonBufferBoosts(32);
                RecourceSpeedLab.text = " " + GameCoinUtil.ToQianFenHaoString(speed) + " " + ExlDataMgr.GetText(2000198);

                long temp2 = GetRecourceSpeed(BuildingType.NuclearReactor);
                SpeedBootsLab.text = "+" + GameCoinUtil.ToQianFenHaoString(speed - temp2) + ExlDataMgr.GetText(2000198);

                TopLimitLab.text = GameCoinUtil.ToQianFenHaoString(Game.RoleBoostsBufferMgr.CommonBufferBoosts(33));

                // Uranium protection shows 0 until the Storehouse level reaches Arg1 of config row
                // 11. int.Parse throws if that value is not numeric.
                int storeLevel = Game.CityMgr.BuildLevel(BuildingType.Storehouse);
                string storeArg1 = ExlField_GameConfig.GetArg1(11);
                if (storeLevel < int.Parse(storeArg1))
                {
                    ProtectNum.text = "0";
                }
                else
                {
                    // Integer division truncates, so 25,999 shows as 25.
                    int num2 = Game.RoleBoostsBufferMgr.CommonBufferBoosts(53) / 1000;
                    ProtectNum.text = GameCoinUtil.ToQianFenHaoString(num2);
                }
                break;
        }
    }

    /// <summary>
    /// 获取资源加速
    /// </summary>
    /// <param name="resourceType"></param>
    /// <returns></returns>
    List<S2CBuildingInfo> tempBuildingList;
    /// <summary>
    /// Loads the upgrade table named by line's Upgrade field and initialises its field indices. For
    /// each unlocked building of the type with a level above 0, it adds BoostsNum_1 from that
    /// level's row. The result is 0 when there is no such building. It also stores the building
    /// list in the tempBuildingList field, which ShowRecource reads afterwards.
    /// </summary>
    private long GetRecourceSpeed(BuildingType resourceType)
    {
        string tableStr = line.GetRowField(ExlField_Building.Upgrade).ToString();
        ExlData data = ExlDataMgr.GetDataByName(tableStr);
        ExlRow line2 = null;
        ExlField_BuildingUpgradeCommon.Init(tableStr);
        tempBuildingList = Game.CityMgr.BuildingInfoWithType(resourceType);
        long res = 0;
        foreach (var temp in tempBuildingList)
        {
            if (temp.unlock == 1 && temp.level > 0)
            {
                line2 = data.GetRowById(temp.level);
                res += (int)line2.GetRowField(ExlField_BuildingUpgradeCommon.BoostsNum_1);
            }
        }
        return res;
    }


    /// <summary>
    /// 显示资源
    /// </summary>
    /// <param name="exldata"></param>
    /// <param name="recDesc"></param>
    private void ShowRecource(ExlData exldata, string recDesc)
    {
        // Rebuilds the stat list from scratch so repeated calls do not stack rows.
        NGUITools.ClearChildren(StatParents.transform, true);
        GameObject item = (GameObject)GameAssetCache.LoadPrefab("Prefabs/RoleAttrbutePrefab/RecourceAttrbutrList", false, true, true);

        int count = 1;
        // A building whose level has no row in exldata is skipped. count numbers only the rows
        // actually created, while the object name uses i. If i=1 is skipped, the rows are named
        // Stats00 and Stats02 and numbered 1 and 2.
        for (int i = 0; i < tempBuildingList.Count; i++)
        {
            ExlRow tempLine = exldata.GetRowById(tempBuildingList[i].level);
            if (tempLine != null)
            {
                GameObject go = NGUITools.AddChild(StatParents, item);
                go.name = "Stats" + string.Format("{0:d2}", i);
                RoleAttrbuteList attrbute = go.GetComponent<RoleAttrbuteList>();
                attrbute.IntiRolePlayer(tempLine, count, recDesc);
                count++;
            }
        }
        // RepositionLate defers the table layout until the newly added children can be measured.
        StatParents.gameObject.GetComponent<UITable>().RepositionLate();
    }

    /// <summary>
    /// Flips isOpen, swaps the arrow sprite name between its two states and plays the tween.
    /// </summary>
    public void OnClickOpenSprite()
    {
        if (!isOpen)
        {
            isOpen = true;
            OpenSprite.spriteName = "TY-ANxiala_shang";
            OpenPlayTween.Play(true);
        }
        else
        {
            isOpen = false;
            OpenSprite.spriteName = "TY-ANxiala_xia";
            OpenPlayTween.Play(true);
        }

    }

    public void PlayTweenFinish()
    {
        // roleAttrbuteObj is null when InitRecource was called without a parent, and then no
        // reposition happens.
        if (roleAttrbuteObj != null)
        {
            roleAttrbuteObj.BaseGridRepositon();
        }
    }
}
