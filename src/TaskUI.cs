using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The epic task list that the main screen's task button opens (Prefabs/Task/TaskUI): one row a
/// task of TaskMgr, redrawn when the server sends the list or a task; its reward button opens the
/// claim box of the group, which can claim once every task is done.
/// </summary>
public class TaskUI : ComponentBase
{
	public UIGrid Grid;

	private GameObject TaskItemPrefab;

	void Awake()
	{
		TaskItemPrefab = (GameObject)GameAssetCache.LoadPrefab(GameAssetCache.TaskItemPath);
	}

	void OnEnable()
	{
		Singleton<Game>.Instance.AllTaskEvt += Refresh;
		Singleton<Game>.Instance.UpdateOneTaskEvt += OnTaskUpdate;
		Refresh();
	}

	void OnDisable()
	{
		Singleton<Game>.Instance.AllTaskEvt -= Refresh;
		Singleton<Game>.Instance.UpdateOneTaskEvt -= OnTaskUpdate;
	}

	private void OnTaskUpdate(net_pb.S2CEpicMission info)
	{
		Refresh();
	}

	private void Refresh()
	{
		List<TaskItem> items = CloneInner<TaskItem>(Grid, Game.TaskMgr.getAllTastNum(), TaskItemPrefab);
		for (int i = 0; i < items.Count; i++)
		{
			items[i].Init(Game.TaskMgr.TaskList[i]);
		}
		Grid.Reposition();
	}

	/// <summary>
	/// The claim box reads the group from the first task, so an empty list opens none.
	/// </summary>
	public void OpenReward()
	{
		if (Game.TaskMgr.getAllTastNum() == 0)
		{
			return;
		}
		ActiveDailyReward reward = (ActiveDailyReward)WorldUIMain.Instance.OpenWindowsBase("Prefabs/ActiveDaily/ActiveDailyReward");
		reward.InitTaskReward(Game.TaskMgr.GetFinishTast() == Game.TaskMgr.getAllTastNum());
	}
}
