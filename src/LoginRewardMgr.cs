/*
 * Holds the login-reward state from S2CContinueRewardInfo and works out, from the time elapsed
 * since beginTime, which reward is due and how long remains; the reward table's times are in hours
 * and are multiplied by 3600 to compare with that elapsed time.
 */
using System.Collections.Generic;
using net_pb;

public class LoginRewardMgr
{
    #region 字段
    int _FristRewardTime;
    int _LastRewardDay;
    bool _UnlockRewardBtn;
    /// <summary>
    /// Counts how many times InitRewardTime has run.
    /// </summary>
    public int HaveMsgCount;
    List<int> _GetRewardList = new List<int>();
    #endregion

    #region 属性
    /// <summary>
    ///第一次登录时间
    /// </summary>
    public int FristRewardTime
    {
        get { return _FristRewardTime; }
        set { _FristRewardTime = value; }
    }
    /// <summary>
    /// 最后一次领取的天数
    /// </summary>
    public int LastRewardDay
    {
        get { return _LastRewardDay; }
        set { _LastRewardDay = value; }
    }
    /// <summary>
    /// 首充 
    /// </summary>
    public bool UnlockRewardBtn
    {
        get { return _UnlockRewardBtn; }
        set { _UnlockRewardBtn = value; }
    }
    /// <summary>
    /// 已领取列表
    /// </summary>
    public List<int> GetRewardList
    {
        get { return _GetRewardList; }
        set { _GetRewardList = value; }
    }
    #endregion

    /// <summary>
    /// Hidden when LastRewardDay is 7, when not unlocked, or when no reward id is due (-1).
    /// </summary>
    public bool GetIfShow()
    {
        if (_LastRewardDay == 7)
        {
            return false;
        }
        if (!_UnlockRewardBtn)
        {
            return false;
        }
        if (ShoudGetRewardID() == -1)
        {
            return false;
        }


        return true;
    }

    public void InitRewardTime(S2CContinueRewardInfo info)
    {
        HaveMsgCount++;
        _FristRewardTime = info.beginTime;
        _LastRewardDay = info.receiveId;
        _UnlockRewardBtn = info.isUnlock;
        _GetRewardList = info.receiveList;
        GameDebug.Log("第一次 : " + _FristRewardTime + " 最后一次 : " + _LastRewardDay + " 是否解锁：" + _UnlockRewardBtn, "MyDebug=");
        Game.S2CLoginReward();
    }

    /// <summary>
    /// 目前应该领取的ID
    /// </summary>
    /// <returns></returns>
    public int ShoudGetRewardID()
    {
        // Before any reward is taken (LastRewardDay 0) reward 1 is due; afterwards elapsed time
        // becomes hours, e.g. 5400 elapsed gives 1.5, which the table maps to an id.
        if (_LastRewardDay != 0)
        {
            int time = (int)(Game.GetServerTimeSeconds() / 1000L);
            int time1 = time - _FristRewardTime;
            float time2 = (float)time1 / (float)3600;
            return ExlField_LoginReward.GetRewardIdByTime(time2);
        }
        else
        {
            return 1;
        }
    }

    /// <summary>
    /// 显示倒计时
    /// </summary>
    /// <returns></returns>
    public float GetCountDown()
    {
        if (_LastRewardDay != 0)
        {
            int ShoudId = ShoudGetRewardID();
            ExlRow sjrew = ExlDataMgr.LoginReward.GetRowById(ShoudId);
            if (sjrew != null)
            {
                int time = (int)sjrew.GetRowField(ExlField_LoginReward.EndTime);
                int time1 = (int)(Game.GetServerTimeSeconds() / 1000L);
                // EndTime hours minus elapsed, floored at 0: EndTime 24 with 80000 elapsed gives
                // 86400 - 80000 = 6400.
                float time2 = (((float)time) * (float)3600) - (float)(time1 - _FristRewardTime);
                if (time2 > 0)
                {
                    return time2;
                }
                else
                {
                    return 0;
                }
            }
        }
        return 0;
    }
    /// <summary>
    /// 获得整个领取奖励的倒计时
    /// </summary>
    /// <returns></returns>
    public float GetOverCountDown()
    {
        if (_FristRewardTime == 0)
        {
            return 0;
        }
        int AllCountTime = ExlField_LoginReward.GetRewardEndTime();
        int CurTime = (int)(Game.GetServerTimeSeconds() / 1000L);
        // Unlike GetCountDown this is not floored, so it goes negative once the whole period is
        // over; it is 0 only when no begin time is set.
        float time = ((float)AllCountTime) * 3600 - (float)(CurTime - _FristRewardTime);
        return time;
    }

    /// <summary>
    /// 倒计时结束时间
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public long GetCountDownTimeByID(int id)
    {
        if (_LastRewardDay != 0)
        {
            ExlRow sjrew = ExlDataMgr.LoginReward.GetRowById(id);
            if (sjrew != null)
            {
                int time = (int)sjrew.GetRowField(ExlField_LoginReward.CollectionTime);
                // An absolute time in milliseconds: (CollectionTime × 3600 + beginTime) × 1000.
                long time1 = (long)(((float)time) * 3600 + _FristRewardTime);
                return time1 * 1000;
            }
        }
        return 0;
    }

    public void AddGetReward(int getid)
    {
        // Appended without a duplicate check.
        _GetRewardList.Add(getid);
    }
}
