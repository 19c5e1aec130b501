/*
 * Counts down the time left before the player may chat again and shows it on EndTimeLab; when the
 * count passes zero, the role's gag value is reset and the panel hides.
 */
using System;
using UnityEngine;

public class GagPanel : MonoBehaviour {

    public UILabel EndTimeLab;
    private float time;

	void OnEnable()
	{
        UpdateTime();
	}

	void Start () {      
	}

    void Update()
    {
        // Nothing updates when the remaining time starts at zero or below.
        if (time > 0)
        {
            time -= RealTime.deltaTime;
            if (time < 0)
            {
                time = 0;
                CloseGag();
            }

            if (EndTimeLab != null)
            {
                EndTimeLab.text = DateTimeExtend.ToSmartTimeFormatString((int)time);
            } 
        }
    }

    private void UpdateTime()
    {
        time = Singleton<Game>.Instance.ClientRoleInfo.next_talking_time - (Game.GetServerTimeSeconds() / 1000);
    }

    private void CloseGag()
    {
        Singleton<Game>.Instance.RoleInfoGagUpdate(0);
		gameObject.SetActive (false);
    }
}
