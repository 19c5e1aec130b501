using System.Collections.Generic;
using net_pb;

/// <summary>
/// The daily activity: each task's points (ScoreList, key the BehaviorAndScore id), the chests of
/// the points bar (BoxList, key the PointsCorrespondingReward id, value 1 once claimed) and the
/// time left until the day's reset. The player's score is the sum of the tasks' points.
/// </summary>
public class ActiveDailyMgr
{
	private List<PBIntKeyValue> _ScoreList = new List<PBIntKeyValue>();
	private List<PBIntKeyValue> _BoxList = new List<PBIntKeyValue>();

	/// <summary>
	/// Server time (milliseconds) of the next reset.
	/// </summary>
	private long _RefreshTime;

	public List<PBIntKeyValue> ScoreList
	{
		get { return _ScoreList; }
	}

	public List<PBIntKeyValue> BoxList
	{
		get { return _BoxList; }
	}

	/// <summary>
	/// Seconds left until the reset, never below 0.
	/// </summary>
	public float CountDown
	{
		get
		{
			long left = _RefreshTime - Game.GetServerTimeSeconds();
			if (left < 0)
			{
				return 0f;
			}
			return left / 1000f;
		}
	}

	public void InitActiveDaily(S2CAnimateInfo info)
	{
		_ScoreList.Clear();
		_ScoreList.AddRange(info.scores);
		_BoxList.Clear();
		_BoxList.AddRange(info.boxes);
		_RefreshTime = Game.GetServerTimeSeconds() + info.lef_time * 1000L;
		Game.S2CActiveDailyScore();
	}

	/// <summary>
	/// The server granted a chest: it is marked claimed.
	/// </summary>
	public void AddActiveDailyBox(int boxId)
	{
		for (int i = 0; i < _BoxList.Count; i++)
		{
			if (_BoxList[i].key == boxId)
			{
				_BoxList[i].value = 1;
				Game.S2CActiveDailyBox();
				return;
			}
		}
		PBIntKeyValue box = new PBIntKeyValue();
		box.key = boxId;
		box.value = 1;
		_BoxList.Add(box);
		Game.S2CActiveDailyBox();
	}

	/// <summary>
	/// One task's points changed; a task not yet in the list is added.
	/// </summary>
	public void ChangeScoreList(PBIntKeyValue score)
	{
		bool found = false;
		for (int i = 0; i < _ScoreList.Count; i++)
		{
			if (_ScoreList[i].key == score.key)
			{
				_ScoreList[i].value = score.value;
				found = true;
				break;
			}
		}
		if (!found)
		{
			_ScoreList.Add(score);
		}
		Game.S2CActiveDailyScore();
	}

	private int GetMyScore()
	{
		int score = 0;
		for (int i = 0; i < _ScoreList.Count; i++)
		{
			score += _ScoreList[i].value;
		}
		return score;
	}

	/// <summary>
	/// True when a chest not yet claimed has its Target_1 reached by the score.
	/// </summary>
	public bool IfCanGetReward()
	{
		int score = GetMyScore();
		for (int i = 0; i < _BoxList.Count; i++)
		{
			if (_BoxList[i].value == 1)
			{
				continue;
			}
			ExlRow line = ExlDataMgr.PointsCorrespondingReward.GetRowById(_BoxList[i].key);
			if (line != null && score >= int.Parse(line.GetRowField(ExlField_PointsCorrespondingReward.Target_1).ToString()))
			{
				return true;
			}
		}
		return false;
	}
}
