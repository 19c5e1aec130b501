using System;
using System.Collections.Generic;
using UnityEngine;
using net_pb;

/// <summary>
/// The timer over a city plot: the queue running on it (an upgrade, research, a ship or plane
/// build, a repair) with its time left and progress, counted down from the server's end time.
/// </summary>
public class ComBuildingTimeList : MonoBehaviour
{
	public UILabel TimeLabel;
	public UISlider TimeSlider;

	/// <summary>
	/// The queues this plot has shown, one entry per type and index.
	/// </summary>
	[HideInInspector]
	public List<PBQueueTimeInfo> TotalInfoList = new List<PBQueueTimeInfo>();

	private PBQueueTimeInfo _Info;
	private float _NextTime;

	public void InitTimeInfo(PBQueueTimeInfo info)
	{
		bool found = false;
		for (int i = 0; i < TotalInfoList.Count; i++)
		{
			if (TotalInfoList[i].type == info.type && TotalInfoList[i].index == info.index)
			{
				TotalInfoList[i] = info;
				found = true;
				break;
			}
		}
		if (!found)
		{
			TotalInfoList.Add(info);
		}
		_Info = info;
		RefreshTime();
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

	/// <summary>
	/// Time left in seconds of the shown queue, 0 once it is over.
	/// </summary>
	public long GetLeftTime()
	{
		if (_Info == null)
		{
			return 0;
		}
		long left = _Info.endTime - Game.GetServerTimeSeconds() / 1000;
		return left > 0 ? left : 0;
	}

	private void RefreshTime()
	{
		if (_Info == null)
		{
			return;
		}
		long left = GetLeftTime();
		if (TimeLabel != null)
		{
			TimeLabel.text = DateTimeExtend.ToSmartTimeFormatString(left);
		}
		if (TimeSlider != null)
		{
			long total = _Info.endTime - _Info.beginTime;
			TimeSlider.value = total > 0 ? 1f - (float)left / total : 1f;
		}
	}
}
