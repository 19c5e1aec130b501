/*
 * Tracks cross-server world state: whether the shown world is cross-server, the target point, the
 * unlocked map bounds from MeleeWorldUnlock and the weekly activity phase. Update counts the phase
 * countdown down and calls InitMeleeActivity when it runs out, which picks this week's
 * MeleeWorldOpen row, sets CrossState and the time to the next boundary, and notifies through
 * Game.S2CCrossActivityUpdateWorld. ChangWorldPosition switches server through ChangerWorldServer,
 * which also recomputes the phase, and then moves the role's point.
 */
using System;


using net_pb;

public class CrossServerMgr
{
	private bool _IsCrossServer=false;
	public bool IsCrossServer
	{
		set{ _IsCrossServer=value;}
		get{ return _IsCrossServer;}
	}
	
	private net_pb.PBPoint _CrossWorldpoint=new net_pb.PBPoint();
	public net_pb.PBPoint CrossWorldpoint
	{
		set{ _CrossWorldpoint=value;}
		get{ return _CrossWorldpoint;}
	}
	
	private int _CurrentWorldServer;
	
	public int CurrentWorldServer
	{
		set{ _CurrentWorldServer=value;}
		get{ return _CurrentWorldServer;}
	}
	
	private float _CountDowm;
	
	public float CountDowm
	{
		set{ _CountDowm=value;}
		get{ return _CountDowm;}
	}
	public int Xmin;
	public int Xmax;
	public int Ymin;
	public int Ymax;
	/// <summary>
	/// Id of the current MeleeWorldUnlock row; Xmin, Xmax, Ymin and Ymax hold that row's bounds.
	/// </summary>
	public int UnlockRange=1;
	public MeleeActivityEnum CrossState;
	public ExlRow CrossServerActivityline;
	public string StartTime=string.Empty;
	public bool StartChangeServer=false;
		
	public void Update()
	{
		// Once the countdown is at or below zero, every frame calls InitMeleeActivity, which
		// resets it to the time left until the next phase boundary.
		if(_CountDowm>0)
		{
			_CountDowm-=RealTime.deltaTime;
		}
		else
		{
			InitMeleeActivity();
		}
	}
	
	//推消息
	public void PushMessage()
	{
		Singleton<MessageTotalMgr>.Instance.PushMessage(-127058);
	}
	
	public void OpenCrossServerUI(bool FromLittle=false)
	{
		ComponentBase mBase=WorldUIMain.Instance.OpenCommonUIPanelBase("Prefabs/CrossServer/CrossServerUI");
		if(mBase!=null)
		{
			CrossServerUI _CrossServerUI=(CrossServerUI)mBase;
			
			_CrossServerUI.InitCrossServerUI(FromLittle);
			if(FromLittle)
			{
				WorldUIMain.Instance.SetLittleDitu(false);
			}
		}
	}
	
	
	public void ChangWorldPosition(net_pb.S2CWorldPoint info)
	{
		LittleLoading.Close();
		
		ChangerWorldServer(info.zone);
		//通过服务器指定一个世界坐标点，转换到那个点显示吧
		
		WorldUIMain.Instance.CloseAllUIPanel();
		
		_CrossWorldpoint=info.point;
		
		
		//清除原来的建筑区域，避免原来的为红色。
	 
	    if(World.Instance!=null)//如果是在世界地图，那么还应该把建筑区域删除了
		{
			// The build area is removed at the role's old point, so this has to run before the
			// point is overwritten below.
			World.Instance.RemoveBuildLandData(Singleton<Game>.Instance.ClientRoleInfo.point,true);
		}
	
		Singleton<Game>.Instance.ClientRoleInfo.point.x=info.point.x;
		Singleton<Game>.Instance.ClientRoleInfo.point.y=info.point.y;
		
		if(WorldUIMain.Instance.isInWorld)
		{
			WorldUIMain.Instance.isInWorld=false;
		}
		
		WorldUIMain.Instance.MoveCloud();
	}
	
	//设置跨服还是本服。服务器0是本服
	public void ChangerWorldServer(int serverid)
	{
		StartChangeServer=true;
		
		InitMeleeActivity();
		
		_CurrentWorldServer=serverid;
		if(serverid==0)
		{
			_IsCrossServer=false;
		}
		else
		{
			_IsCrossServer=true;
		}

		Game.S2CCrossWorld();
	}
	
	//修改跨服地图解锁范围
	public void ChangCrossServerWorldRange(int id)
	{
		// UnlockRange is set even when no row matches, and the map is refreshed only when Xmin
		// changed and a World exists.
		if(id==0)
		{
			return;
		}
		
		UnlockRange=id;
		bool rangechange=false;
		for(int i=0;i<=ExlDataMgr.MeleeWorldUnlock.GetRowCount();i++)
		{
			ExlRow _ExlRow=ExlDataMgr.MeleeWorldUnlock.GetRowByIndex(i);
			if(_ExlRow!=null)
			{
				if((int)_ExlRow.GetRowField(ExlField_MeleeWorldUnlock.ID)==id)
				{
					if(Xmin!=(int)_ExlRow.GetRowField(ExlField_MeleeWorldUnlock.Xmin))
					{
						rangechange=true;
					}
					Xmin=(int)_ExlRow.GetRowField(ExlField_MeleeWorldUnlock.Xmin);
					Xmax=(int)_ExlRow.GetRowField(ExlField_MeleeWorldUnlock.Xmax);
					Ymin=(int)_ExlRow.GetRowField(ExlField_MeleeWorldUnlock.Ymin);
					Ymax=(int)_ExlRow.GetRowField(ExlField_MeleeWorldUnlock.Ymax);
					
					if(rangechange && World.Instance!=null)
					{
						World.Instance.RefreshLockLandForRange();
					}
					
					return;
				}
			}
		}
	}
	
	//计算这是哪一周跨服玩法了
	public void InitMeleeActivity()
	{		
		int weeks=getWeeksOfYear();
		
		// Four rows rotate by week: week 9 gives row 1 and last week 0; week 8 gives row 0 and
		// last week wraps to 3.
		int currentweek=weeks%4;
		int lastweek=currentweek-1;
		
		if(lastweek<0)
		{
			lastweek=3;
		}
		
		CrossServerActivityline=ExlField_MeleeWorldOpen.GetMeleeActivityLine(currentweek);
		
		if(CrossServerActivityline!=null)
		{
			int Show=(int)CrossServerActivityline.GetRowField(ExlField_MeleeWorldOpen.Show);
			int Start=(int)CrossServerActivityline.GetRowField(ExlField_MeleeWorldOpen.Start);
			int End=(int)CrossServerActivityline.GetRowField(ExlField_MeleeWorldOpen.End);
			int EndShow=(int)CrossServerActivityline.GetRowField(ExlField_MeleeWorldOpen.EndShow);
		
			int currenttime=Game.ActivityMgr.GetTime(1);


            // When Start + End + EndShow exceeds 168 and the current time is before both the
            // excess and Start, the previous week's row is shown as ended. E.g. Start 150, End 10,
            // EndShow 20 sum to 180, excess 12; at time 5 the state is End and the countdown is
            // (12 - GetThisTime()) * 3600, taken from this week's values.
            if (Start + End + EndShow > 168 && currenttime < Start + End + EndShow-168 && currenttime < Start)
			{
				//上一周，计算这周时间
				CrossServerActivityline=ExlField_MeleeWorldOpen.GetMeleeActivityLine(lastweek);
				CrossState=MeleeActivityEnum.End;
				_CountDowm=(Start+End+EndShow-168-Game.ActivityMgr.GetThisTime())*3600;
			}
			else
			{
				if(currenttime<Show)
				{
					///还未到展示期
					CrossState=MeleeActivityEnum.Unshow;
					_CountDowm=(Show-Game.ActivityMgr.GetThisTime())*3600;
				}
				else if(currenttime<Start)
				{
					CrossState=MeleeActivityEnum.show;
					_CountDowm=(Start-Game.ActivityMgr.GetThisTime())*3600;
				}
				else if(currenttime<Start+End)
				{
					CrossState=MeleeActivityEnum.Start;
					_CountDowm=(Start+End-Game.ActivityMgr.GetThisTime())*3600;
				}
				else if(currenttime<Start+End+EndShow)
				{
					// CrossState still holds its previous value here, so message 1062 is pushed
					// only on the step from Start to End. At or past Start + End + EndShow no
					// branch changes CrossState or the countdown.
					if(CrossState==MeleeActivityEnum.Start)
					{
						Singleton<MessageTotalMgr>.Instance.PushMessage(1062);
					}
					
					CrossState=MeleeActivityEnum.End;
					
					_CountDowm=(Start+End+EndShow-Game.ActivityMgr.GetThisTime())*3600;
				}
				
				// The server clock is moved back by ((GetThisTime() - Start) * 3600 - 10) * 1000,
				// formatted, then cut at the first ':' and padded, so 13:47:05 becomes 13:00:00.
				StartTime=Game.FormatTime((Game.GetServerTimeSeconds()-(long)((Game.ActivityMgr.GetThisTime()-Start)*3600-10)*1000),"yyyy-MM-dd HH:mm:ss");
				string[] times=StartTime.Split(':');
				if(times.Length>=2)
				{
					StartTime=times[0]+":00:00";//取整点，因为服务器只是刚开始，时间误差过大,十分钟到一个小时没有问题
				}
			}
			
			
		}
		
		// Servers for which StartCrossServer is false end up Unshow whatever phase was computed;
		// the countdown is kept.
		if(!ExlField_MeleeWorldNum.StartCrossServer(Singleton<Game>.Instance.ClientRoleInfo.serverId))
		{
			//限制活动开始时的最大服务器数量 策划0是默认服务器	
			CrossState=MeleeActivityEnum.Unshow;
		}
		
		Game.S2CCrossActivityUpdateWorld();
	}
	
	public int GetCrossServerActivityId()
	{
		if(CrossServerActivityline!=null)
		{
			return (int)CrossServerActivityline.GetRowField(ExlField_MeleeWorldOpen.ID);
		}
		return -1;
	}
	
    public int getWeeksOfYear()
    {
    	int dayOfYear=Game.FormationDayOfYear(Game.GetServerTimeSeconds());
    	// This is one way of getting the week of year.  It's not
        // a strict reading of the ISO 8601 standard.
       
        int weeks = (dayOfYear - 1) / 7;
        weeks++;
    
        // Calculate if the first day is in week 53
        int firstDayOfWeek = Game.GetFirstDayOfWeek(Game.GetServerTimeSeconds());
        
        if (firstDayOfWeek == 7)
        {
            if ((dayOfYear - 1) % 7 == 0 && weeks > 1)
                weeks -= 1;  // adjust for being on first day of that week
    
            return weeks;
        }
        
        // For all others, calculate based on day of the week AND day of year
        // (Days at the beginning of the year can be part of the last week of
        // the previous year and vice versa.)
        int adaptedDayOfYear = (dayOfYear % 7);
        adaptedDayOfYear += (firstDayOfWeek-1);

        if (adaptedDayOfYear > 7)
        {
            weeks++;
        }
    
        return weeks;
    }
}
