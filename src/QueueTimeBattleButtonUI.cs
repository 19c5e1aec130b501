using System;
using UnityEngine;
using net_pb;

/// <summary>
/// A formation's button on the left of the city: its number, an icon of what its fleet does and
/// the time left of that march.
/// </summary>
public class QueueTimeBattleButtonUI : MonoBehaviour
{
	/// <summary>
	/// What the march of the button is: gathering for a rally, out on a march, or a special march
	/// (scouting, support, transport).
	/// </summary>
	public enum QueueType
	{
		Rally = 1,
		GoOut = 2,
		Special = 3,
	}

	public UILabel _FormationText;
	public UISprite SpriteIcon;
	public UILabel TimeLabel;

	private bool _IsShow;
	private PBMarchInfo _March;
	private float _NextTime;

	public bool IsShow
	{
		get { return _IsShow; }
		set
		{
			_IsShow = value;
			gameObject.SetActive(value);
		}
	}

	public void SetTime(PBMarchInfo march, QueueType type)
	{
		_March = march;
		RefreshTime();
	}

	/// <summary>
	/// Seconds until the march reaches its target; 0 once there or with no march.
	/// </summary>
	public long GetLeftTime()
	{
		if (_March == null)
		{
			return 0;
		}
		long left = _March.targetTime - Game.GetServerTimeSeconds() / 1000;
		return left > 0 ? left : 0;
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
		if (TimeLabel != null)
		{
			TimeLabel.text = _March == null ? string.Empty : DateTimeExtend.ToSmartTimeFormatString(GetLeftTime());
		}
	}
}
