using System;
using UnityEngine;
using net_pb;

/// <summary>
/// One march row of the queue column: the formation it belongs to, its state and the time until
/// it reaches its target.
/// </summary>
public class MarchQueueTimeList : MonoBehaviour
{
	public UILabel NameLabel;
	public UILabel StateLabel;
	public UILabel TimeLabel;
	public UISlider TimeSlider;

	private PBMarchInfo _March;
	private float _NextTime;

	/// <summary>
	/// key is the march's key in MyMarchListMgr, type what the march does and index the formation
	/// slot of the row; the row shows the march and, when it has one, its formation.
	/// </summary>
	public void InitQueueTimeMarchInfo(int key, PBMarchInfo march, QueueTimeBattleButtonUI.QueueType type, int index, S2CWarShipFormation formation = null)
	{
		_March = march;
		if (formation != null)
		{
			NameLabel.text = string.Format(ExlDataMgr.GetText(6052), formation.formationId);
			Game.DockMgr.GetState(formation.state, formation.formationId, StateLabel);
		}
		else
		{
			NameLabel.text = march.heroName;
			StateLabel.text = string.Empty;
		}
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
		if (TimeSlider != null)
		{
			long total = _March.targetTime - _March.curTime;
			TimeSlider.value = total > 0 ? 1f - (float)left / total : 1f;
		}
	}
}
