/*
 * Keeps the server's world boss activities and per-product cooldowns. Each list is replaced by an
 * init call or patched by update calls that notify Game. Entry times are seconds, compared with
 * GetServerTimeSeconds divided by 1000, while reminder times in milliseconds are added to it
 * undivided. When the activity list is initialised or gains a boss, one local reminder is rebuilt
 * from the WorldBoss table using an hour-of-week clock from ActivityMgr. A world-map click opens
 * the boss window with its remaining time.
 */
using System.Collections.Generic;
using net_pb;
using UnityEngine;

public class WorldBossMgr
{
	public List<PBWorldBoss> WorldBossActivityList {
		get {
			return this._WorldBossActivityList;
		}
		set {
			this._WorldBossActivityList = value;
		}
	}

	public List<PBWorldBossCD> WorldBossCDList {
		get {
			return this._WorldBossCDList;
		}
		set {
			this._WorldBossCDList = value;
		}
	}

	public void InitAllWorldBossActivity(PBAllWorldBoss info)
	{
		if (this._WorldBossActivityList.Count != 0)
		{
            this._WorldBossActivityList.Clear();
		}
		this._WorldBossActivityList.AddRange(info.worldBosses);
        Game.S2CAllWorldBossActivity();
        // The reminder is rebuilt after Game has been told about the new list.
        SetTipsWhenOffLine();
    }

	public void UpdateWorldBossActivity(PBWorldBoss info)
	{
		for (int i = 0; i < this._WorldBossActivityList.Count; i++)
		{
			// Replacing a known boss notifies Game and returns before SetTipsWhenOffLine, so the
			// reminder is only rebuilt when a new boss id arrives.
			if (this._WorldBossActivityList[i].worldBossId == info.worldBossId)
			{
				this._WorldBossActivityList.Remove(this._WorldBossActivityList[i]);
				this._WorldBossActivityList.Add(info);
                Game.S2CUpdateWorldBossActivity(info);
				return;
			}
		}
        this._WorldBossActivityList.Add(info);
        Game.S2CUpdateWorldBossActivity(info);
        SetTipsWhenOffLine();
	}

    public int HaveStartWorldBoss()
    {
        for (int i = 0; i < this._WorldBossActivityList.Count; i++)
        {
            // Returns seconds left for the first boss with state 0: negative once its end time has
            // passed, 0 when no such boss exists.
            if (this._WorldBossActivityList[i].state == 0)
            {
                return this._WorldBossActivityList[i].endTime - (int)(Game.GetServerTimeSeconds() / 1000);
            }
        }

        return 0;
    }

    private void SetTipsWhenOffLine()
    {
        if (LocalPushManager.instance != null)
        {
            // The old reminder is removed first, so if no row qualifies below, no world boss
            // reminder is left.
            LocalPushManager.instance.RemovePushMsg(LocalPushManager.PushMsgKey.WorldBossBeFall);
            long pushTime = 0;
            int hour = Game.ActivityMgr.GetTime(1);
            int min = Game.ActivityMgr.GetTime(2);
            int sec = Game.ActivityMgr.GetTime(3);
            // Combines the three parts into fractional hours; e.g. 50, 30, 0 gives 50.5. The 168
            // used below is the number of hours in a week.
            float weekhour = hour + min / 60f + sec / 3600f;
            for (int i = 0; i <= ExlDataMgr.WorldBoss.GetRowCount(); i++)
            {
                ExlRow row = ExlDataMgr.WorldBoss.GetRowByIndex(i);
                if (row != null)
                {
                    string name = ExlDataMgr.GetTranslation(row.GetRowField(ExlField_WorldBoss.BossName).ToString());
                    int showTime = (int)row.GetRowField(ExlField_WorldBoss.ShowTime);
                    int startTime = (int)row.GetRowField(ExlField_WorldBoss.StartTime);
                    // A show hour after the start hour means the start falls in the next week.
                    // E.g. show 160, start 2, weekhour 165 gives 2 - 165 + 168 = 5 hours. Between
                    // start and show, this row sets nothing.
                    if (showTime > startTime)
                    {
                        if (weekhour > showTime)
                        {
                            float remain =  startTime - weekhour + 168f;
                            pushTime = (long)(remain * 3600 * 1000);
                            // Reminders are set only for starts more than five minutes away, and
                            // they fire five minutes early; 5 hours is 18,000,000 ms, less
                            // 300,000, giving 17,700,000.
                            if (pushTime > 5 * 60 * 1000)
                            {
                                pushTime -= 5 * 60 * 1000;
                                if (pushTime > 0)
                                {
                                    pushTime += Game.GetServerTimeSeconds();
                                    LocalPushManager.instance.AddPushMsg((int)LocalPushManager.PushMsgKey.WorldBossBeFall, (int)TextForMatType.TEXT_TYPE_WORLD_BOSS, pushTime, true, name);
                                    // The first row that qualifies wins, and later rows are not
                                    // checked.
                                    return;
                                }
                            }
                        }
                        else if (weekhour < startTime)
                        {
                            float remain = startTime - weekhour;
                            pushTime = (long)(remain * 3600 * 1000);
                            if (pushTime > 5 * 60 * 1000)
                            {
                                pushTime -= 5 * 60 * 1000;
                                if (pushTime > 0)
                                {
                                    pushTime += Game.GetServerTimeSeconds();
                                    LocalPushManager.instance.AddPushMsg((int)LocalPushManager.PushMsgKey.WorldBossBeFall, (int)TextForMatType.TEXT_TYPE_WORLD_BOSS, pushTime, true, name);
                                    return;
                                }
                            }
                        }
                    }
                    else if (weekhour >= showTime && weekhour < startTime)
                    {
                        float remain = startTime - weekhour;
                        pushTime = (long)(remain * 3600 * 1000);
                        if (pushTime > 5 * 60 * 1000)
                        {
                            pushTime -= 5 * 60 * 1000;
                            if (pushTime > 0)
                            {
                                pushTime += Game.GetServerTimeSeconds();
                                LocalPushManager.instance.AddPushMsg((int)LocalPushManager.PushMsgKey.WorldBossBeFall, (int)TextForMatType.TEXT_TYPE_WORLD_BOSS, pushTime, true, name);
                                return;
                            }
                        }
                    }
                }
            }
        }
    }

    public void RemoveWorldBossActivity(int worldbossid)
    {
        for (int i = 0; i < this._WorldBossActivityList.Count; i++)
        {
            if (this._WorldBossActivityList[i].worldBossId == worldbossid)
            {
                this._WorldBossActivityList.Remove(this._WorldBossActivityList[i]);
                break;
            }
        }
        // Game is notified even when no entry matched.
        Game.S2CAllWorldBossActivity();
    }

	public void InitAllWorldBossCDS(S2CWorldBossCDs infos)
	{
        if (this._WorldBossCDList.Count != 0)
		{
            this._WorldBossCDList.Clear();
		}
        this._WorldBossCDList.AddRange(infos.worldBossCDs);
	}

	public void UpdateOneWorldBossCD(PBWorldBossCD info)
	{
		for (int i = 0; i < this._WorldBossCDList.Count; i++)
		{
			// Entries are keyed by product id and boss id together. A match is removed and the new
			// value appended, and a pair not yet present is simply added.
			if (this._WorldBossCDList[i].productId == info.productId && this._WorldBossCDList[i].worldBossId == info.worldBossId)
			{
                this._WorldBossCDList.Remove(this._WorldBossCDList[i]);
				break;
			}
		}
        this._WorldBossCDList.Add(info);
        Game.S2CUpdateWorldBossCD(info);
	}

	public int GetWorldBossCDTime(int ACProduceID,int worldbossid)
	{
		for (int i = 0; i < this._WorldBossCDList.Count; i++)
		{
			if (this._WorldBossCDList[i].productId == ACProduceID && this._WorldBossCDList[i].worldBossId == worldbossid)
			{
                // Seconds of cooldown left are lastCD plus config 155's second argument minus now;
                // e.g. lastCD 1000, 600 and now 1300 give 300. The result goes negative once the
                // cooldown has passed, and -1 means no entry.
                return (int)(this.WorldBossCDList[i].lastCD + int.Parse(ExlField_GameConfig.GetArg2(155)) - Game.GetServerTimeSeconds() / 1000);
			}
		}
		return -1;
	}

    public PBWorldBoss GetActivityBossByID(int id)
    {
        for (int i = 0; i < this.WorldBossActivityList.Count; i++)
        {
            // Matches on gdId, unlike GetWorldBossActivity, which matches worldBossId.
            if (this._WorldBossActivityList[i].gdId == id)
            {
                return this._WorldBossActivityList[i];
            }
        }
        return null;
    }

	public int GetGDId(int Bossid)
	{
		for (int i = 0; i < this._WorldBossActivityList.Count; i++)
		{
			if (this._WorldBossActivityList[i].worldBossId == Bossid)
			{
				return this._WorldBossActivityList[i].gdId;
			}
		}
		// Returns 0 when no activity has that boss id.
		return 0;
	}

    public PBWorldBoss GetWorldBossActivity(int Bossid)
    {
        for (int i = 0; i < this._WorldBossActivityList.Count; i++)
        {
            if (this._WorldBossActivityList[i].worldBossId == Bossid)
            {
                return this._WorldBossActivityList[i];
            }
        }
        return null;
    }

    public void ClickWorldBossFromWorld(int BossGdID,PBPoint point)
    {
        // BossGdID serves both as the WorldBoss table row id and as the activity's gdId.
        ExlRow line = ExlDataMgr.WorldBoss.GetRowById(BossGdID);
        if (line == null)
        {
            return;
        }

        PBWorldBoss serverWorldBoss = Game.WorldBossMgr.GetActivityBossByID(BossGdID);
        if (serverWorldBoss == null)
        {
            return;
        }

        BossState bossState = (BossState)serverWorldBoss.state;
        float time = 0f;
        if (bossState == BossState.BossState_open)
        {
            // An open boss uses the hours left until the server's endTime.
            time = (serverWorldBoss.endTime - (int)(Game.GetServerTimeSeconds() / 1000)) / 3600.0f;
        }
        else
        {
            int hour = Game.ActivityMgr.GetTime(1);
            int min = Game.ActivityMgr.GetTime(2);
            int sec = Game.ActivityMgr.GetTime(3);
            float weekhour = hour + min / 60f + sec / 3600f;
            int endtime = (int)line.GetRowField(ExlField_WorldBoss.EndTime);
            int addlasttime = (int)line.GetRowField(ExlField_WorldBoss.AddTime);
            // Otherwise the table end hour plus AddTime seconds, as hours, is compared with the
            // current hour of the week. E.g. end 20 and 1800 s give 20.5; at hour 22 that is -1.5,
            // wrapped to 166.5.
            float gdweekhour = endtime + addlasttime / 3600f;
            time = gdweekhour - weekhour;
            if (time < 0)
            {
                time += 168f;
            }
        }
        ComponentBase obj = WorldUIMain.Instance.OpenWindowsBase("Prefabs/WorldBoss/WorldBossUI", false);
        WorldBossUI window = (WorldBossUI)obj;
        // The window receives the time converted back to seconds.
        window.InitWorldBossUI(line, bossState, serverWorldBoss, time * 3600f, point);
    }

	public bool CanAttackWorldBoss()
	{
		int myCenter_level = Game.CityMgr.BuildLevel(BuildingType.CVBase);
		// Config 155 also supplies the cooldown length, through its second argument rather than
		// this first one.
		int leveldata = int.Parse(ExlField_GameConfig.GetArg1(155));
        if (myCenter_level < leveldata)
        {
			// The failure message carries the required level.
			Singleton<MessageTotalMgr>.Instance.PushMessage((int)TextForMatType.TEXT_TYPE_ClickWorldBossLevelNull, false, leveldata);
			return false;
        }
		return true;
	}

	private List<PBWorldBoss> _WorldBossActivityList = new List<PBWorldBoss>();
    private List<PBWorldBossCD> _WorldBossCDList = new List<PBWorldBossCD>();
}
