using System;
using UnityEngine;
using net_pb;

/// <summary>
/// The speed-up window of one queue: its time left and the gold that finishes it now
/// (GameSendMsg.C2SQueueTimeSpeedUp); it closes itself when the queue ends.
/// </summary>
public class QueueTimeSpeedUp : ComponentBase
{
	public UILabel TimeLabel;
	public UILabel GoldLabel;
	public GameObject GoldBtn;

	private int _Type;
	private int _Index;
	private float _NextTime;

	void Awake()
	{
		UIEventListener.Get(GoldBtn).onClick = OnClickGold;
		Singleton<Game>.Instance.QueueTimeFinish += OnQueueTimeFinish;
	}

	void OnDestroy()
	{
		Singleton<Game>.Instance.QueueTimeFinish -= OnQueueTimeFinish;
	}

	/// <summary>
	/// The queue by its type and index; arg is the queue's own argument (the research skill), which
	/// the speed-up does not need.
	/// </summary>
	public void InitQueueSpeedUp(int type, int index, int arg)
	{
		_Type = type;
		_Index = index;
		RefreshTime();
	}

	public long GetLeftTime()
	{
		foreach (PBQueueTimeInfo info in Game.QueTimeMgr.QueueTimeList)
		{
			if (info.type == _Type && info.index == _Index)
			{
				long left = info.endTime - Game.GetServerTimeSeconds() / 1000;
				return left > 0 ? left : 0;
			}
		}
		return 0;
	}

	void Update()
	{
		if (Time.realtimeSinceStartup < _NextTime)
		{
			return;
		}
		_NextTime = Time.realtimeSinceStartup + 0.5f;
		RefreshTime();
	}

	private void RefreshTime()
	{
		long left = GetLeftTime();
		TimeLabel.text = DateTimeExtend.ToSmartTimeFormatString(left);
		GoldLabel.text = GameCoinUtil.ToQianFenHaoString(ExlField_ItemInstantCost.GetCostGold(CostTypes.TIME, left));
	}

	void OnClickGold(GameObject go)
	{
		long left = GetLeftTime();
		if (left <= 0 || Game.Instance.ClientRoleInfo.gold < ExlField_ItemInstantCost.GetCostGold(CostTypes.TIME, left))
		{
			return;
		}
		GameSendMsg.C2SQueueTimeSpeedUp(_Type, _Index);
		LittleLoading.Open(5f);
	}

	void OnQueueTimeFinish(QueueTimeType type)
	{
		if ((int)type == _Type && GetLeftTime() <= 0 && WorldUIMain.Instance != null)
		{
			WorldUIMain.Instance.CloseUIWindow();
		}
	}
}
