/*
 * Tracks the online-reward countdown and the rewards waiting to be claimed. Update counts
 * CountDown down by RealTime.deltaTime, and once it reaches zero with nothing claimable it sends
 * C2SOnlineRewardEnd a single time; isSend blocks repeats until the next server info.
 * OnlineRewardInfo either loads deliverable rewards with a zero countdown or stores the time left,
 * then forwards the info to Game.
 */
using System.Collections.Generic;
using net_pb;

public class RewardMgr
{
	public int IsMoreGet;

	public float CountDown;

	public bool CanGetReward;

	public bool isStop;

	private List<PBReward> _RewardInfo = new List<PBReward>();

	private bool isSend;

	public List<PBReward> RewardInfo
	{
		get
		{
			return _RewardInfo;
		}
		set
		{
			_RewardInfo = value;
		}
	}

	public void Update()
	{
		// This branch also covers a countdown that was already zero, such as info that reported
		// lef_time 0.
		if (CountDown <= 0f && !CanGetReward && !isSend)
		{
			isSend = true;
			GameSendMsg.C2SOnlineRewardEnd();
			CountDown = 0f;
		}
		else if (CountDown > 0f)
		{
			CountDown -= RealTime.deltaTime;
			if (CountDown <= 0f && !CanGetReward && !isSend)
			{
				isSend = true;
				GameSendMsg.C2SOnlineRewardEnd();
				CountDown = 0f;
			}
		}
	}

	public void InitReward(S2COnlineRewardInfo info)
	{
		OnlineRewardInfo(info);
	}

	public void OnlineRewardInfo(S2COnlineRewardInfo info)
	{
		if (info.can_deliver)
		{
			isSend = false;
			CanGetReward = info.can_deliver;
			CountDown = 0f;
			_RewardInfo.Clear();
			_RewardInfo.AddRange(info.rewards.reward);
		}
		else
		{
			CanGetReward = false;
			CountDown = info.lef_time;
			isSend = false;
		}
		Game.S2COnlineRewardInfo(info);
	}

	public void OnlineRewardDeliverResp(PBRewardList info)
	{
		_RewardInfo.Clear();
		_RewardInfo.AddRange(info.reward);
		Game.S2COnlineRewardDeliverResp(info);
	}
}
