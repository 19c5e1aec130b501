using System;
using UnityEngine;
using net_pb;

/// <summary>
/// The march a march item is used on, shown at the top of the item window: its commander and the
/// time until it reaches its target.
/// </summary>
public class QueueTimeMarchInItem : MonoBehaviour
{
	public UILabel NameLabel;
	public UILabel TimeLabel;
	public UISlider TimeSlider;

	private PBMarchInfo _March;
	private float _NextTime;

	public void InitPBMarchInfo(PBMarchInfo march)
	{
		_March = march;
		NameLabel.text = march.heroName;
		RefreshTime();
	}

	void Update()
	{
		if (_March == null || Time.realtimeSinceStartup < _NextTime)
		{
			return;
		}
		_NextTime = Time.realtimeSinceStartup + 0.5f;
		RefreshTime();
	}

	private void RefreshTime()
	{
		long left = _March.targetTime - Game.GetServerTimeSeconds() / 1000;
		if (left < 0)
		{
			left = 0;
		}
		TimeLabel.text = DateTimeExtend.ToSmartTimeFormatString(left);
		long total = _March.targetTime - _March.curTime;
		TimeSlider.value = total > 0 ? 1f - (float)left / total : 1f;
	}
}
