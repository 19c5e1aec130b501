/*
 * Tracks the player's timed queues sent by the server, keeps them sorted, and checks them each
 * frame and each second against server time. Server updates arrive through InitQueueTimeList,
 * QueueTimeUpdate and QueueTimeDelete. Each change re-schedules local notifications for type 1
 * entries and forwards events to Game. Update has to be called every frame: it adds to CountDown,
 * runs SetQueueTimeInfo each frame and runs QueueTimeCuuntDown about once a second. Type 1 entries
 * whose remaining time is at or below FreeTime (a VIP limit that is re-read on each check) are
 * copied into FinishQueueTimeList, and QueueTimeDelete clears them from it later.
 */
using System.Collections.Generic;
using System;
using net_pb;

public class QueueTimeMgr
{
	/// <summary>
	/// Real-time seconds added up by Update since StartCountDown last reset it to 0;
	/// returnCountDowm hands it out.
	/// </summary>
	public float CountDown;
	private List<PBQueueTimeInfo> _QueueTimeList=new List<PBQueueTimeInfo>();
	/// <summary>
	/// Type 1 entries whose remaining time has reached FreeTime. CheckIsExists keeps at most one
	/// entry per type and index pair here, replacing it in place when it is seen again.
	/// </summary>
	private List<PBQueueTimeInfo> _FinishQueueTimeList = new List<PBQueueTimeInfo>();
	bool Start;
	public long ItemTime;
	/// <summary>
	/// Carries the matched entry from QueueTimeUpdate into UpdateQueue, which removes that exact
	/// object from the list.
	/// </summary>
	PBQueueTimeInfo QueueTimeInfo;
	/// <summary>
	/// QueueTimeDelete resets this to false when it drops a finished entry.
	/// </summary>
	public bool IsJustFinish=false;
    /// <summary>
    /// Seconds left until the next one-second tick in Update. It starts at 0, so the first Update
    /// call ticks at once.
    /// </summary>
    double d_delta;

    /// <summary>
    /// Remaining-time threshold in the same units as endTime. It is 30 until QueueFreeTime
    /// overwrites it with the VIP FREE_TIME limit.
    /// </summary>
    int FreeTime = 30;
    /// <summary>
    ///倒计时总时间
    /// </summary>
    int AllTime;
    #region QueueTimeList
    public List<PBQueueTimeInfo> QueueTimeList
    {
        get
        {
            return _QueueTimeList;
        }
        set
        {
            _QueueTimeList = value;
        }
    }
    public List<PBQueueTimeInfo> FinishQueueTimeList
    {
        get
        {
            return _FinishQueueTimeList;
        }
        set
        {
            _FinishQueueTimeList = value;
        }
    }

	#endregion
    /// <summary>
    /// Only a PURIFYTIME update changes ItemTime, and the value is read back from Game.RoleData
    /// rather than from pbdata.
    /// </summary>
    public void RoleDataUpdateTo(PBRoleData pbdata)
	{
		if(pbdata.type == (int)RoleDataType.PURIFYTIME)
		{
			ItemTime = (int)(Game.Instance.RoleData[(int)RoleDataType.PURIFYTIME]);
            

		}
	}

	/// <summary>
	/// 返回目标队列类型的剩余时间
	/// </summary>
	/// <returns>The queue time surplus times.</returns>
	/// <param name="Type">Type.</param>
	public long GetQueueTimeSurplusTimes(QueueTimeType Type)
	{
		foreach(PBQueueTimeInfo info in QueueTimeList)
		{
			if(info.type==(int)Type)
			{
				// Remaining time is endTime minus the server time value divided by 1000. For
				// example, endTime 5000 with a server value of 4,990,000 gives 5000 - 4990 = 10.
				// The result goes negative once the end has passed. A missing type returns 0, the
				// same as an entry that ends right now.
				return info.endTime - Game.GetServerTimeSeconds()/1000;

			}
		}
		return 0;
	}



     
    /// <summary>
    /// 检查目标队列是否有建造类型
    /// </summary>
    /// <returns><c>true</c>, if building queue was checked, <c>false</c> otherwise.</returns>
	public bool CheckBuildingQueue()
	{
		if(QueueTimeList.Count<=0)
		{
			return false;
		}

		bool i_b_start=false;

		for(int i=0;i<QueueTimeList.Count;i++)
		{
            if (QueueTimeList[i].type == (int)QueueTimeType.BUILDING_QUEUE)
			{
                    // FreeTime is re-read before the comparison so that a changed VIP limit takes
                    // effect at once.
                    QueueFreeTime();
                    float t_f_lessTime = QueueTimeList[i].endTime - Game.GetServerTimeSeconds() / 1000;
                    // For example, with FreeTime 300 and 250 left, this returns true. If no
                    // building entry is within the limit, the method ends with i_b_start, which
                    // stays false.
                    if (FreeTime >= t_f_lessTime)
                    {
                        return true;
                    }
                
			}
		}
		
		return i_b_start;
	}

	/// <summary>
	/// This only checks that a HEALING_QUEUE entry is present; it does not look at time.
	/// </summary>
	public bool CheckHealingQueue()
	{
		if(QueueTimeList.Count<=0)
		{
			return false;
		}
		
		bool i_b_start=false;

		for(int i=0;i<QueueTimeList.Count;i++)
		{
			if(QueueTimeList[i].type == (int)QueueTimeType.HEALING_QUEUE)
			{
				return true;
			}
		}
		
		return i_b_start;

	}

	/// <summary>
	/// 根据类型取得时间数据
	/// </summary>
	/// <returns>The queue time info.</returns>
	/// <param name="Type">Type.</param>
	public PBQueueTimeInfo GetQueueTimeInfo(QueueTimeType Type,int ags=-1)
	{
		foreach(PBQueueTimeInfo info in QueueTimeList)
		{
            // When ags > 0, BUILDING_QUEUE entries are matched on args[3] and
            // MATERIAL_FACTORY_QUEUE entries on args[2], and entries of any other type never
            // match. When ags <= 0, the first entry of Type in sorted order is returned. int.Parse
            // throws if that arg is missing or not numeric.
            if (ags > 0)
            {
                if (info.type == (int)QueueTimeType.BUILDING_QUEUE)
                {
                    if (info.type == (int)Type && ags == int.Parse(info.args.values[3]))
                    {
                        return info;
                    }
                }
                else if (info.type == (int)QueueTimeType.MATERIAL_FACTORY_QUEUE)
                {
                    if (info.type == (int)Type && ags == int.Parse(info.args.values[2]))
                    {
                        return info;
                    }
                }
            }
            else
            {
                if (info.type == (int)Type)
                {
                    return info;
                }
            }
		}
		return null;
	}
	/// <summary>
	/// 获取建造队列
	/// </summary>
	/// <returns>The building time info.</returns>
	public List<PBQueueTimeInfo> GetBuildingTimeInfo(QueueTimeType Type)
	{
		// Collects every entry of the given Type in list order, not only building entries. Returns
		// an empty list when none match.
		List<PBQueueTimeInfo> list = new List<PBQueueTimeInfo> ();
		foreach(PBQueueTimeInfo info in QueueTimeList)
		{
			if (info.type == (int)Type)
			{
				list.Add(info);
			}
		}
		return list;
	}
	/// <summary>
	/// 判断目标队列是不是有建造类型的队列
	/// </summary>
	/// <returns><c>true</c>, if building queue was checked, <c>false</c> otherwise.</returns>
	public bool HaveBuildingQueue()
	{
		
		for(int i=0;i<QueueTimeList.Count;i++)
		{
            if (QueueTimeList[i].type == (int)QueueTimeType.BUILDING_QUEUE)
            {
                return true;
            }
		}
		return false;
	}

	/// <summary>
	/// 只有建造 船舶工厂 和 雷达站的队列 不包含改装的队列
	/// </summary>
	public bool HaveBuildingQueueForDockOrRadar()
	{
		
		for(int i=0;i<QueueTimeList.Count;i++)
		{
			if (QueueTimeList[i].type == (int)QueueTimeType.BUILDING_QUEUE)
			{
				// Each building entry must carry at least two args. Only the values 2 or 4 in
				// args[1] count here.
				int b = int.Parse(QueueTimeList[i].args.values[1]);
				if(b == 2 || b == 4)
				{
					return true;
				}
			}
		}

		return false;
	}








	/// <summary>
	/// 初始化队列信息
	/// </summary>
	/// <param name="info">Info.</param>
	public void InitQueueTimeList(List<PBQueueTimeInfo> info)
	{
        QueueTimeList = new List<PBQueueTimeInfo>();
        // Keeps the caller's list object itself, so later Add and Remove calls here also change
        // that list.
        QueueTimeList = info;
        QueueTimeListSort();
        // Both building push keys are cleared before re-scheduling, so entries that are no longer
        // present lose their notifications.
        RemoveAllPushData();
        QueueTimeList.ForEach((item) =>
        {
            CheckIfPush(item);
        });
        // This runs last so that a Push value of 0 in config row 164 removes whatever CheckIfPush
        // just scheduled.
        CheckIfOpenLocalPush();
    }
    /// <summary>
    /// 队列更新或增加
    /// </summary>
    /// <param name="ays">Ays.</param>
    public void QueueTimeUpdate(PBQueueTimeInfo ays)
	{
        // Runs before the lookup so that an incoming entry close to finishing reaches
        // FinishQueueTimeList whether it is new or an update.
        CheckIsExists(ays);
        foreach (PBQueueTimeInfo info in QueueTimeList)
		{
            // Entries are identified by type plus index, not by object identity.
            if (info.type == ays.type && info.index == ays.index)
            {
                QueueTimeInfo = info;
                UpdateQueue(ays);
                QueueTimeList.ForEach((item) =>
                {
                    CheckIfPush(item);
                });
				

				// Returning right after UpdateQueue changed the list is required: carrying on with
				// the foreach over a modified List would throw InvalidOperationException.
				return;
			}

		}

        // A new pair is appended and then sorted into place. Only this path also calls
        // Game.ShipFactory.
        QueueTimeList.Add(ays);
        QueueTimeListSort();
        QueueTimeList.ForEach((item) =>
        {
            CheckIfPush(item);
        });
		Game.S2CQueueTimeUpdate (ays);
		Game.ShipFactory();

	}

	private void UpdateQueue(PBQueueTimeInfo ays)
	{
		// The replacement goes to the end of the list; QueueTimeUpdate does not sort after this
		// step.
		QueueTimeList.Remove(QueueTimeInfo);
		QueueTimeList.Add(ays);
		Game.S2CQueueTimeUpdate (ays);
	}

	/// <summary>
	/// 队列数据删除
	/// </summary>
	/// <param name="ays">Ays.</param>
	public void QueueTimeDelete(PBQueueTimeInfo ays)
	{
		// Matching finished entries are dropped first, even when the main list turns out to be
		// empty.
		if(FinishQueueTimeList.Count >0 )
		{
			for(int i=0;i<FinishQueueTimeList.Count;i++)
			{
				if(FinishQueueTimeList[i].type == ays.type && FinishQueueTimeList[i].index == ays.index)
				{
					FinishQueueTimeList.RemoveAt(i);
					IsJustFinish = false;
				}
			}
		}

		if (QueueTimeList == null || QueueTimeList.Count <= 0)
		{
			// An empty or null list returns here, before the Game finish notifications below.
			return;
		}

		foreach(PBQueueTimeInfo info in QueueTimeList)
		{
			if(info.type == ays.type && info.index == ays.index)
			{
                // DeleteTime removes from the list being enumerated, so the loop must break after
                // the first match.
                DeleteTime(info);

                // Type 1 deletions get an extra notification that carries the removed entry.
                if (ays.type == 1)
				{
					Game.S2CQueueTimeFinshInMgr((QueueTimeType)ays.type,ays.index,info);
				}
                // For an EQUIPSHIPS entry with args[0] equal to 1, the pending cancelChipItem on
                // an open AirPlaneUI.CB is reset only when it equals args[1].
                if (ays.type == (int)QueueTimeType.EQUIPSHIPS && int.Parse(info.args.values[0]) == 1 && AirPlaneUI.CB != null && int.Parse(info.args.values[1]) == AirPlaneUI.CB.cancelChipItem)
                {
                    AirPlaneUI.CB.cancelChipItem = 0;
                }
                break;
            }
        }

		// Reached for every deletion that passes the empty-list check, even when no entry matched.
		Game.S2CQueueTimeFinish((QueueTimeType)ays.type);
		Game.ShipFactory();
	}

    private void DeleteTime(PBQueueTimeInfo DeleTimeInfo)
    {
        QueueTimeList.Remove(DeleTimeInfo);

        // Deleting a building entry cancels the local push keyed by args[3], either 1 or 2; other
        // values leave pushes alone.
        if (DeleTimeInfo.type == (int)QueueTimeType.BUILDING_QUEUE)
        {
            if (int.Parse(DeleTimeInfo.args.values[3]) == 1)
            {
                RemovePushData(LocalPushManager.PushMsgKey.BuildingFinish1);
            }
            else if (int.Parse(DeleTimeInfo.args.values[3]) == 2)
            {
                RemovePushData(LocalPushManager.PushMsgKey.BuildingFinish2);
            }
        }
    }

    /// <summary>
    /// 队列排序
    /// </summary>
    public void QueueTimeListSort()
    {
        if (QueueTimeList.Count > 0)
        {
            AllianceSummaryStatsSort member = new AllianceSummaryStatsSort();
            QueueTimeList.Sort(member.QueueTimeCompare);
        }
    }
    /// <summary>
    /// 返回倒计时
    /// </summary>
    /// <returns>The cown dowm.</returns>
    public float returnCountDowm()
    {
        return CountDown;
    }
    public void StartCountDown()
    {
        // Sets Start and restarts the CountDown stopwatch from 0.
        Start = true;
        CountDown = 0.0f;
    }
    public void Update()
    {
        CountDown += RealTime.deltaTime;
        // d_delta is reset to 1 rather than carrying over the overshoot, so ticks follow frame
        // time. With 0.4 s frames: d_delta goes from 0 to -0.4 (tick), then 0.6, 0.2, -0.2 (tick),
        // so ticks come every 1.2 s.
        d_delta -= RealTime.deltaTime;

        if (d_delta <= 0)
        {
            d_delta = 1;
            QueueTimeCuuntDown();
        }
        SetQueueTimeInfo();
    }

    /// <summary>
    /// Runs every frame. Each type 1 entry within FreeTime goes through CheckIsExists, which fires
    /// the finish event only the first time a pair is added.
    /// </summary>
    public void SetQueueTimeInfo()
    { 
        if(QueueTimeList != null && QueueTimeList.Count > 0)
		{
		  
			for(int i=0;i<QueueTimeList.Count;i++)
			{
                if (QueueTimeList[i].type == 1)
                {
                    QueueFreeTime();
                    float t_f_lessTime;
                    t_f_lessTime = QueueTimeList[i].endTime - Game.GetServerTimeSeconds() / 1000;
                    AllTime = QueueTimeList[i].finalTime - QueueTimeList[i].beginTime;
                    if (t_f_lessTime <= FreeTime)
                    {
                        CheckIsExists(QueueTimeList[i]);
                    }
                    t_f_lessTime = t_f_lessTime - UnityEngine.Time.deltaTime;

                }
			}
		}
    }

    private void QueueFreeTime()
    {
        // Pulls the current VIP FREE_TIME limit into FreeTime; every remaining-time check here
        // calls this first.
        FreeTime = Game.VIPMgr.GetVIPLimit(VIPEnum.FREE_TIME);
    }
    /// <summary>
    ///每一秒倒计时
    /// </summary>
    private void QueueTimeCuuntDown()
    {
        // Each expired entry is reported on every tick until a server deletion removes it from the
        // list. A type 1 entry with args sends args[0]; every other entry sends "0". Both send the
        // current UTC ticks.
        for(int i=0;i<QueueTimeList.Count;i++)
        {
            if (QueueTimeList[i] != null)
            {
                float t_f_lessTime;
                t_f_lessTime = QueueTimeList[i].endTime - Game.GetServerTimeSeconds() / 1000;
                if (t_f_lessTime <= 0)
                {
                    if (QueueTimeList[i].type == 1 && QueueTimeList[i].args != null)
                    {
                        GameSendMsg.C2SQueueTimeOver(QueueTimeList[i].type, QueueTimeList[i].index, DateTime.UtcNow.Ticks, QueueTimeList[i].args.values[0]);
                    }
                    else
                    {
                        GameSendMsg.C2SQueueTimeOver(QueueTimeList[i].type, QueueTimeList[i].index, DateTime.UtcNow.Ticks, "0");
                    }
                }
            }
            

        }
       
       
                                     
     
  } 

   private void RemovePushData(LocalPushManager.PushMsgKey key)
   {
       // Does nothing when no LocalPushManager instance exists.
       if (LocalPushManager.instance != null)
           LocalPushManager.instance.RemovePushMsg(key);
   }

   private void RemoveAllPushData()
   {
       RemovePushData(LocalPushManager.PushMsgKey.BuildingFinish1);
       RemovePushData(LocalPushManager.PushMsgKey.BuildingFinish2);
   }

   private void CheckIfOpenLocalPush()
   {
       // If row 164 is present and its Push field is 0, both building push keys are removed.
       ExlRow line_sys = ExlDataMgr.Cue.GetRowById(164);
       if (line_sys != null)
       {
           int i_type = (int)line_sys.GetRowField(ExlField_Cue.Push);
           if (i_type == 0)
           {
               LocalPushManager.instance.RemovePushMsg(LocalPushManager.PushMsgKey.BuildingFinish1);
               LocalPushManager.instance.RemovePushMsg(LocalPushManager.PushMsgKey.BuildingFinish2);
           }
       }
   }

   private void CheckIfPush(PBQueueTimeInfo info)
   {
       bool is_push = false;
       // Only type 1 entries with more than FreeTime left get a notification; an entry already
       // inside the window gets none.
       if (info.type == 1)
       {
           QueueFreeTime();
           float t_f_lessTime = info.endTime - Game.GetServerTimeSeconds() / 1000;
           is_push = t_f_lessTime > FreeTime;
       }

       if (is_push)
       {
           int id = 0;
           long endTime;
           // args[3] equal to 1 schedules id 6 and 2 schedules id 7, firing at (endTime -
           // FreeTime) * 1000. For example, endTime 5000 with FreeTime 30 gives 4,970,000. Other
           // args[3] values schedule nothing.
           if (int.Parse(info.args.values[3]) == 1)
           {
               id = 6;
               endTime = info.endTime;
               LocalPushManager.instance.AddPushMsg(id, (endTime - FreeTime) * 1000, true);
           }
           else if (int.Parse(info.args.values[3]) == 2)
           {
               id = 7;
               endTime = info.endTime;
               LocalPushManager.instance.AddPushMsg(id, (endTime - FreeTime) * 1000, true);
           }
           
       }
   }

   /// <summary>
   /// Inserts or replaces a type 1 entry in FinishQueueTimeList once its remaining time is at or
   /// below FreeTime. Matches are replaced in place with no event; a new pair is appended and
   /// raises OnFinishTimeUpdateEvt.
   /// </summary>
   private void CheckIsExists(PBQueueTimeInfo info)
   {
       if (info.type == 1)
       {
           QueueFreeTime();
           float t_f_lessTime = info.endTime - Game.GetServerTimeSeconds() / 1000;
           if (t_f_lessTime <= FreeTime)
           {
               bool added = false;
               for (int i = 0; i < FinishQueueTimeList.Count; i++)
               {
                   if (FinishQueueTimeList[i].type == info.type && FinishQueueTimeList[i].index == info.index)
                   {
                    added = true;
                    FinishQueueTimeList[i] = info;
                }
            }
               if (!added)
               {
                   FinishQueueTimeList.Add(info);
                   Game.OnFinishTimeUpdateEvt();
               }
           }
       }
   }
}
