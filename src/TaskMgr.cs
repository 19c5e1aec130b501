/*
 * Keeps the client's list of epic missions. AllTask replaces the list wholesale and UpdateOneTask
 * patches one entry; each then re-sorts by the EpicQuest table's Sort field and notifies Game.
 * When a new full list arrives while an old one is held, the EpicGroup of the old first mission
 * chooses which reward group is shown locally, and only then is the list cleared. The count
 * methods read the same list.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using net_pb;

public class TaskMgr
{
	public List<net_pb.S2CEpicMission> TaskList {
		get {
			return _TaskList;
		}
		set {
			_TaskList = value;
		}
	}

	public int GetFinishTast()
	{
		int finishedCount = 0;
		for (int i = 0; i < this._TaskList.Count; i++)
		{
			// A state of 1 counts as finished; any other value does not.
			if (this._TaskList[i].state == 1)
			{
				finishedCount++;
			}
		}
		return finishedCount;
	}

	public int getAllTastNum()
	{
		return this._TaskList.Count;
	}

	public void Test()
	{
		// Fills the list with six sample missions only when it is empty: ids 1 to 6, states
		// alternating 0,1,0,1,0,1, progress 1.
		if (this._TaskList.Count != 0)
		{
			return;
		}
		for (int i = 0; i < 6; i++)
		{
			S2CEpicMission mission = new S2CEpicMission();
			mission.missionId = i + 1;
			mission.state = i % 2;
			mission.progress = 1;
			this._TaskList.Add(mission);
		}
	}

	public void AllTask(S2CEpicMissions info)
	{
		if (this._TaskList.Count != 0)
		{
			// Only the first entry's quest row is read, so the reward group comes from whichever
			// mission sorted first.
			ExlRow questRow = ExlDataMgr.EpicQuest.GetRowById(this.TaskList[0].missionId);
			if (questRow != null)
			{
				int rewardGroupId = (int)questRow.GetRowField(ExlField_EpicQuest.EpicGroup);
				this.GetRewards(rewardGroupId);
			}
			// The clear must come after the reward lookup, which reads the old first entry.
			this._TaskList.Clear();
		}
		this._TaskList.AddRange(info.mission);
		this._TaskList.Sort(new Comparison<S2CEpicMission>(this.SortByOrder));
		Game.AllTask();
		LittleLoading.Close();
	}

	private void GetRewards(int GroupID)
	{
		if (TaskBtn.Instance != null)
		{
			TaskBtn.Instance.CloseTaskUI();
		}
		ExlRow groupRow = ExlDataMgr.EpicGroup.GetRowById(GroupID);
		if (groupRow != null)
		{
			string rewardIds = groupRow.GetRowField(ExlField_EpicGroup.Reward_ID).ToString();
			string rewardNums = groupRow.GetRowField(ExlField_EpicGroup.Reward_NUM).ToString();
			List<PBReward> list = new List<PBReward>();
			string[] idArray = rewardIds.Split(new char[]
			{
				'|'
			});
			string[] numArray = rewardNums.Split(new char[]
			{
				'|'
			});
			// Ids and counts are paired by position, and ids beyond the count list are skipped;
			// e.g. "5|6|7" with "2|3" gives item 5 x2 and item 6 x3. A piece that is not an
			// integer makes int.Parse throw.
			for (int index = 0; index < idArray.Length; index++)
			{
				if (index < numArray.Length)
				{
					int itemId = int.Parse(idArray[index]);
					// Item 10001 is never put in the reward list.
					if (itemId != 10001)
					{
						PBReward reward = new PBReward();
						reward.type = 7;
						reward.arg1 = itemId;
						reward.arg2 = int.Parse(numArray[index]);
						list.Add(reward);
					}
				}
			}
			// The update call is made only when at least one reward remains.
			if (list.Count > 0)
			{
				Singleton<GetResAndGoosMgr>.Instance.ItemUpDate(list);
			}
		}
	}

	public void UpdateOneTask(S2CEpicMission info)
	{
		for (int i = 0; i < this._TaskList.Count; i++)
		{
			if (this._TaskList[i].missionId == info.missionId)
			{
				// The replacement is appended at the end, and the sort below restores order. If no
				// entry has the same id, nothing is added, but the sort and the Game notification
				// still run.
				this._TaskList.Remove(this._TaskList[i]);
				this._TaskList.Add(info);
				break;
			}
		}
		this._TaskList.Sort(new Comparison<S2CEpicMission>(this.SortByOrder));
		Game.UpdateOneTask(info);
	}

	private int SortByOrder(S2CEpicMission a, S2CEpicMission b)
	{
		ExlRow rowA = ExlDataMgr.EpicQuest.GetRowById(a.missionId);
		ExlRow rowB = ExlDataMgr.EpicQuest.GetRowById(b.missionId);
		// If either mission has no quest row, the pair compares as equal, so such missions have no
		// defined place in the unstable List.Sort.
		if (rowA != null && rowB != null)
		{
			int sortA = (int)rowA.GetRowField(ExlField_EpicQuest.Sort);
			int sortB = (int)rowB.GetRowField(ExlField_EpicQuest.Sort);
			if (sortA < sortB)
			{
				return -1;
			}
			if (sortB < sortA)
			{
				return 1;
			}
			return 0;
		}
		else
		{
			return 0;
		}
	}

	private List<S2CEpicMission> _TaskList = new List<S2CEpicMission>();
}
