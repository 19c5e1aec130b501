/*
 * Holds the main city data received from the server and answers queries on its building list by
 * linear scan, taking the first entry whose type matches. Only BuildLevel and GetBuildingInfoById
 * check for missing data. The other queries read MainCityInfo.building_info directly, so
 * MainCityInfo must be set before they are called and must not be called after Clear. GoToBuilding
 * closes the world UI and moves the view to a building.
 */
using System.Collections.Generic;
using net_pb;
/// <summary>
/// 主城建筑数据管理
/// </summary>
public class CityMgr
{
    /// <summary>
    /// 主城数据
    /// </summary>
    S2CMainCityInfo mainCityInfo;
    public S2CMainCityInfo MainCityInfo
    {
        get
        {
            return mainCityInfo;
        }
        set
        {
            mainCityInfo = value;
        }
    }

    /// <summary>
    /// 存档清理
    /// </summary>
    public void Clear()
    {
        mainCityInfo = null;
    }

    /// <summary>
    /// 获取建筑状态
    /// </summary>
    public int BuildState(BuildingType type)
    {
        // Returns the first matching entry's state and logs it; returns 0 when no entry has the
        // type.
        foreach (var item in MainCityInfo.building_info)
        {
            if (item.type == (int)type)
            {
                GameDebug.Log(type + " 建筑状态： " + item.state, "MyDebug=");
                return item.state;
            }
        }
        return 0;
    }

    /// <summary>
    /// 获取建筑等级
    /// </summary>
    public int BuildLevel(BuildingType type)
    {
        // Missing or empty data gives 0, the same value as a type with no entry.
        if (MainCityInfo == null || MainCityInfo.building_info == null || MainCityInfo.building_info.Count == 0)
        {
            return 0;
        }
        foreach (var item in MainCityInfo.building_info)
        {
            if (item.type == (int)type)
            {
                return item.level;
               
            }
        }
        return 0;
    }
    /// <summary>
    /// 是否解锁
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    public bool  IfUnlock( BuildingType type)
    {
        foreach (var item in MainCityInfo.building_info)
        {
            if (item.type == (int)type)
            {
                // Any unlock value other than 0 counts as unlocked, and only the first entry of
                // the type is checked.
                if (item.unlock == 0)
                {
                    return false;
                }
                else
                {
                    return true;
                }
               
            }
        }
        return false;
    }
    /// <summary>
    /// 返回列表中所有类型建筑
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    public List<S2CBuildingInfo> BuildingInfoWithType(BuildingType type)
    {
        List<S2CBuildingInfo> list = new List<S2CBuildingInfo>();
        // Collects every entry of the type in list order into a new list, which is empty when
        // nothing matches.
        foreach (var item in MainCityInfo.building_info)
        {
            if (item.type == (int)type)
            {
                list.Add(item);
            }
        }
        return list;
    }

    /// <summary>
    /// 根据ID返回对应的的建筑物
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public S2CBuildingInfo GetBuildingInfoById(int id)
    {
        if (MainCityInfo == null || MainCityInfo.building_info == null)
        {
            return null;
        }

        foreach (var item in MainCityInfo.building_info)
        {
            // The argument is compared with each entry's type field and the first match is
            // returned, or null when none match.
            if (item.type == (int)id)
            {
                return item;
            }
        }

        return null;
    }

    /// <summary>
    /// 取观察塔等级
    /// </summary>
    /// <returns></returns>
    public int GetWatchTowerLevel()
    {
        foreach (var item in MainCityInfo.building_info)
        {
            // Uses the entry whose type is 4, and returns -1 rather than 0 when it is absent, so a
            // missing entry differs from level 0.
            if (item.type == 4)
            {
                return item.level;
            }
        }
        return -1;
    }

    public bool ChechUnlockByType(BuildingType type)
    {
        foreach (S2CBuildingInfo item in MainCityInfo.building_info)
        {
            // Stricter than IfUnlock: only an unlock value of exactly 1 counts, and the scan goes
            // on past locked entries of the same type. For an entry with unlock 2, IfUnlock
            // returns true and this returns false.
            if (item.type == (int)type && item.unlock == 1)
            {
                return true;
            }
        }
        return false;
    }

   /// <summary>
   /// 添加的快速定位相应建筑功能(点击任务和快捷入口)
   /// </summary>
   /// <param name="landID"></param>
	public void  GoToBuilding(int landID){
		         // landID 1 only closes the open panels. Any other id also closes the guide
		         // message box when a guide exists, moves the view to the building and shows the
		         // quest pointer.
		         if(landID==1) {  WorldUIMain.Instance.CloseAllUIPanel();return; }
		        WorldUIMain.Instance.CloseAllUIPanel();
                if (UIGuideMgr.Instance != null)
                {
                    UIGuideMgr.Instance.CloseMessageBox();
                }
                
				WorldUIMain.Instance.MoveToBuilding(landID);
				if(AjustQuest.Instance!=null){
				AjustQuest.Instance.ShowThisFinger();
				}
	}
}
