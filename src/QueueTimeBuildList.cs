using System;
using System.Collections.Generic;
using UnityEngine;
using net_pb;

/// <summary>
/// The time bar at the bottom of a building panel: the queue running there (an upgrade, a
/// research) or a march, with its time left and progress, and the button that opens the speed-up
/// window for a queue.
/// </summary>
public class QueueTimeBuildList : MonoBehaviour
{
	public UILabel TimeLabel;
	public UISlider TimeSlider;
	public GameObject SpeedUpBtn;

	private PBQueueTimeInfo _QueueInfo;
	private PBMarchInfo _MarchInfo;
	private float _NextTime;

	void Awake()
	{
		UIEventListener.Get(SpeedUpBtn).onClick = OnClickSpeedUp;
	}

	/// <summary>
	/// Shows a queue.
	/// </summary>
	public void QueueTimeInfo(PBQueueTimeInfo info)
	{
		_QueueInfo = info;
		_MarchInfo = null;
		SpeedUpBtn.SetActive(true);
		gameObject.SetActive(true);
		RefreshTime();
	}

	/// <summary>
	/// Shows the queue of a type whose third argument is arg (the skill of a research); closes when
	/// there is none.
	/// </summary>
	public void InitQueueTimeBottomUI(QueueTimeType type, int arg)
	{
		List<PBQueueTimeInfo> queues = Game.QueTimeMgr.GetBuildingTimeInfo(type);
		foreach (PBQueueTimeInfo info in queues)
		{
			if (info.args != null && info.args.values.Count > 2 && info.args.values[2] == arg.ToString())
			{
				QueueTimeInfo(info);
				return;
			}
		}
		Close();
	}

	/// <summary>
	/// Shows a march until it reaches its target (targetTime, counted from curTime).
	/// </summary>
	public void InitMarchTimeBottomUI(PBMarchInfo march)
	{
		_MarchInfo = march;
		_QueueInfo = null;
		SpeedUpBtn.SetActive(false);
		gameObject.SetActive(true);
		RefreshTime();
	}

	public void Close()
	{
		_QueueInfo = null;
		_MarchInfo = null;
		gameObject.SetActive(false);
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
		long now = Game.GetServerTimeSeconds() / 1000;
		long left;
		long total;
		if (_QueueInfo != null)
		{
			left = _QueueInfo.endTime - now;
			total = _QueueInfo.endTime - _QueueInfo.beginTime;
		}
		else if (_MarchInfo != null)
		{
			left = _MarchInfo.targetTime - now;
			total = _MarchInfo.targetTime - _MarchInfo.curTime;
		}
		else
		{
			return;
		}
		if (left < 0)
		{
			left = 0;
		}
		TimeLabel.text = DateTimeExtend.ToSmartTimeFormatString(left);
		if (TimeSlider != null)
		{
			TimeSlider.value = total > 0 ? 1f - (float)left / total : 1f;
		}
	}

	void OnClickSpeedUp(GameObject go)
	{
		if (_QueueInfo == null || WorldUIMain.Instance == null)
		{
			return;
		}
		ComponentBase window = WorldUIMain.Instance.OpenUIWindowBase(GameAssetCache.QueueTimeSpeedPerfabStr);
		if (window == null)
		{
			return;
		}
		int arg = 0;
		if (_QueueInfo.args != null && _QueueInfo.args.values.Count > 2)
		{
			int.TryParse(_QueueInfo.args.values[2], out arg);
		}
		((QueueTimeSpeedUp)window).InitQueueSpeedUp(_QueueInfo.type, _QueueInfo.index, arg);
	}
}
