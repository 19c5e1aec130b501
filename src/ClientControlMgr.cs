/*
 * Runs some timed queues on the client: it builds PBQueueTimeInfo entries with negative indexes,
 * passes them to Game.QueTimeMgr, shortens or removes them, and can mark the current tutorial
 * quest done by building a mission message locally. IsSelfControlByLv and IsSelfControlByQueueType
 * decide whether the client handles a queue, and the Find methods look entries up in
 * Game.QueTimeMgr.QueueTimeList. Each add, update and delete, and each quest finish that is not
 * skipped, ends by closing LittleLoading.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

public class ClientControlMgr
{


    /// <summary>
    /// Starts at 0 and AddQueue decrements it before each use, so client-made entries get -1, -2,
    /// -3 and so on; FindSelfQueueByTypeAndArg treats only index &lt; 0 as client-made.
    /// </summary>
    private int index;
	
	// =====================以下为客户端自己控制的一些数据

    public ClientControlMgr()
    {
       
    }

    // 判断是否需要自己控制时间队列
    public bool IsSelfControlByLv()
    {
        // True while the CVBase level is below Arg1 of GameConfig row 104; that value is turned
        // into a string and parsed, so a non-numeric value throws FormatException.
        if (Game.CityMgr.BuildLevel(BuildingType.CVBase) < int.Parse(Convert.ToString(ExlField_GameConfig.GetArg1(104))))
        {
            return true;
        }

        return false;
    }

    public bool IsSelfControlByQueueType(int type)
    {
        // These are the types that AddBuildingQueue (1) and AddMakeShipsQueue (7, 11, 12) create.
        if (type == 1 || type == 7 || type == 11 || type == 12)
        {
            return true;
        }

        return false;
    }

    public net_pb.PBQueueTimeInfo FindSelfQueueByTypeAndArg(int type, int arg = -1)
    {
        foreach (net_pb.PBQueueTimeInfo pb in Game.QueTimeMgr.QueueTimeList)
        {
            // For type 1, args.values[0] is compared with arg; in entries built by
            // AddBuildingQueue that first value is the land id, and arg -1 accepts any. The first
            // value must be a numeric string or int.Parse throws.
            if (type == 1)
            {
                ///升级的类别 参数是建筑的ID 防止其他建筑升级的时候也触发清楚升级队列
                if (pb.type == type && pb.index < 0)
                {
                    if (int.Parse(pb.args.values[0]) == arg || arg == -1)
                    {
                        return pb;
                    }
                }

            }
            else
            {
                ///其他类别
                if (pb.type == type && pb.index < 0)
                {
                    return pb;
                }
            }
        }

        return null;
    }

    public net_pb.PBQueueTimeInfo FindSelfQueueByIndex(int index)
    {
        foreach (net_pb.PBQueueTimeInfo pb in Game.QueTimeMgr.QueueTimeList)
        {
            if (pb.index == index)
            {
                return pb;
            }
        }

        return null;
    }

   
    /// <summary>
    /// 客户端自己增加建筑队列
    /// </summary>
    /// <param name="usetime">所需时间</param>
    /// <param name="landid">地皮ID</param>
    /// <param name="buildingid">建筑ID</param>
    /// <param name="level">建筑将要增加为的等级</param>
    public void AddBuildingQueue(int usetime, int landid, int buildingid, int level)
    {
        GameDebug.Log("自己增加时间队列", "MyDebug=");

        // queue becomes 2 when any type 1 entry, client-made or not, already exists, otherwise 1;
        // it is stored as the fourth argument.
        int queue = 1;
        foreach (net_pb.PBQueueTimeInfo pb in Game.QueTimeMgr.QueueTimeList)
        {
            if (pb.type == 1)
            {
                queue = 2;
                break;
            }
        }

        AddQueue(1, usetime, landid.ToString(), buildingid.ToString(), level.ToString(), queue.ToString());
    }

    public void AddMakeShipsQueue(int usetime, int ShipId, int ShipNum)
    {
        int thistype = 0;
        // ShipId 5 gives remainder 2 and type 11, ShipId 6 gives 0 and type 12. A negative ShipId
        // gives a negative remainder, no case matches and the type stays 0.
        switch (ShipId % 3)
        {
            case 0:
                thistype = 12;
                break;
            case 1:
                thistype = 7;
                break;
            case 2:
                thistype = 11;
                break;
        }

        AddQueue(thistype, usetime, "2", ShipId.ToString(), ShipNum.ToString(), string.Empty);
    }

    /// <summary>
    /// 客户端自己增加时间队列
    /// </summary>
    /// <param name="type"></param>
    /// <param name="usetime"></param>
    /// <param name="arg1"></param>
    /// <param name="arg2"></param>
    private void AddQueue(int type, int usetime, string arg1 = "", string arg2 = "", string arg3 = "", string arg4 = "")
    {
        net_pb.PBQueueTimeInfo qti = new net_pb.PBQueueTimeInfo();


        qti.type = type;
        qti.subType = 0;
        index--;
        qti.index = index;
        qti.is_helped = 1;
        qti.info = string.Empty;

        // The server clock is divided by 1000 and usetime added as is: a clock of 5,000,000 and
        // usetime 60 give beginTime 5000 and endTime and finalTime 5060.
        qti.beginTime = (int)(Game.GetServerTimeSeconds() / 1000);
        qti.endTime = (int)(Game.GetServerTimeSeconds() / 1000) + usetime;
        qti.finalTime = (int)(Game.GetServerTimeSeconds() / 1000) + usetime;

        qti.clientTime = 0;

        qti.extend = string.Empty;

        List<string> arg = new List<string>();
        // Empty arguments are dropped, so later ones move up: AddMakeShipsQueue passes an empty
        // fourth argument and gets three values.
        if (arg1 != string.Empty)
        {
            arg.Add(arg1);
        }
        if (arg2 != string.Empty)
        {
            arg.Add(arg2);
        }
        if (arg3 != string.Empty)
        {
            arg.Add(arg3);
        }
        if (arg4 != string.Empty)
        {
            arg.Add(arg4);
        }

        net_pb.PBStrings pbs = new net_pb.PBStrings();
        pbs.values.AddRange(arg);

        qti.args = pbs;

        Game.QueTimeMgr.QueueTimeUpdate(qti);

        LittleLoading.Close();
    }

    public void UpdateQueue(net_pb.PBQueueTimeInfo ays, int Speedtime = 0)
    {
        // Speedtime 0, or one that covers the time left, deletes the entry; otherwise only endTime
        // moves. With endTime 5060 at time 5000, Speedtime 30 gives 5030 and Speedtime 60 deletes
        // it. finalTime is never changed.
        if (Speedtime >= ays.endTime - Game.GetServerTimeSeconds() / 1000 || Speedtime == 0)
        {
            DeleteQueue(ays);
        }
        else
        {
            ays.endTime -= Speedtime;
            Game.QueTimeMgr.QueueTimeUpdate(ays);

            GameDebug.Log("自己控制时间队列", "MyDebug=");

            LittleLoading.Close();
        }
    }

    public void DeleteQueue(net_pb.PBQueueTimeInfo ays)
    {
        Game.QueTimeMgr.QueueTimeDelete(ays);

        GameDebug.Log("自己删除时间队列", "MyDebug=");

        LittleLoading.Close();
    }

    /// <summary>
    /// 当前引导需要完成的任务如果可自动完成则自动完成
    /// </summary>
    public void FinishGuideQuest()
    {
        if (UIGuideMgr.Instance != null)//存在引导
        {            
            // Only guide ids 1 to 9 are handled; when the row's touch type is finishQuest,
            // TouchParam_1 is parsed as the quest id.
            if (UIGuideMgr.Instance.GuideId > 0 && UIGuideMgr.Instance.GuideId < 10)//新手指引
            {
                GameDebug.Log("当前引导："+ UIGuideMgr.Instance.GuideId, "MyDebug=");

                ExlRow rowGuide = ExlDataMgr.Guide.GetRowById(UIGuideMgr.Instance.GuideId);
                if (rowGuide!=null)
                {
                    if ((int)rowGuide.GetRowField(ExlField_Guide.TouchType) == (int)TouchType.finishQuest)
                    {
                        FinshQuest(int.Parse(rowGuide.GetRowField(ExlField_Guide.TouchParam_1).ToString()));
                    }
                }                
            }
        }
    }

    /// <summary>
    /// 完成任务
    /// </summary>
    /// <param name="id">任务id</param>
    /// <param name="state">增加状态 1代表可领取，2代表增加状态</param>
    private void FinshQuest(int id, int state = 1)
    {
        GameDebug.Log("完成任务：" + id, "MyDebug=");

        if (ExlField_GameConfig.IsNotAutoFinishQuest(id))
        {
            return;
        }

        net_pb.S2CMissionInfo info = new net_pb.S2CMissionInfo();
        info.id = id;

        // Quests matched by IsNotInFinishQuest get state 2 whatever state was passed; the
        // filled-in message then goes to Game.MonitorMissionResp.
        if (ExlField_GameConfig.IsNotInFinishQuest(id))
        {
            info.state = 2;
        }
        else
        {

            info.state = state;
        }
        info.group = ExlField_EmpireQuest.GetGroup(id);

        Game.MonitorMissionResp(info);

        LittleLoading.Close();
    }

}
