/*
 * Tracks VIP status by comparing the role's expiry time in seconds with server time divided by
 * 1000. VIPTime seeds a countdown that Update lowers by real frame time. VIP limits use level 0
 * whenever VIP is not active.
 */
using UnityEngine;

public class VIPMgr
{
	public double CountDown;
	
	public VIPMgr()
	{
	}

	public void Update()
	{
		if (CountDown > 0)
        {
            CountDown -= RealTime.deltaTime;
        }
        // CountDown is clamped to 0 here and in VIPTime, so the end message is sent once, on the
        // frame it drops below zero.
        if (CountDown < 0)
        {
            GameSendMsg.C2SVIPTimeEnd();
            CountDown = 0;
        }

	}

	public int GetVIPLimit(VIPEnum type)
	{
		int num = 0;
        bool IsActive = false;
        long i = (Singleton<Game>.Instance.ClientRoleInfo.vip_expire_time - (Game.GetServerTimeSeconds() / 1000));
        // An expiry equal to the current second counts as inactive.
        if (i <= 0)
        {
            IsActive = false;
        }
        else
            IsActive = true;
        if (IsActive)
		{
            num = ExlField_VIPLimit.GetVIPLimit(Singleton<Game>.Instance.ClientRoleInfo.vip_level, type);
		}
		else
		{
            num = ExlField_VIPLimit.GetVIPLimit(0, type);
		}
		return num;
	}

	public bool GetifActive()
	{
        bool IsActive = false;
        long i = (Singleton<Game>.Instance.ClientRoleInfo.vip_expire_time - (Game.GetServerTimeSeconds() / 1000));
        if (i <= 0)
        {
            IsActive = false;
        }
        else
            IsActive = true;
		return IsActive;
	}

	public void VIPTime()
	{
		CountDown = Singleton<Game>.Instance.ClientRoleInfo.vip_expire_time - (Game.GetServerTimeSeconds() / 1000);
		if (CountDown < 0)
		{
			CountDown = 0;
		}
	}
}
