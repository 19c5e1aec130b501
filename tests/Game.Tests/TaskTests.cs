/*
 * Pushes two epic tasks from the server, opens their list from the task button, pushes an update
 * to one task, then claims the reward from the box and checks that the claim request is sent.
 */
using net_pb;
using UnityEngine;
using Xunit;

[Collection("Engine")]
public class TaskTests
{
	[Fact]
	public void TheTaskButtonListsTheTasksAndTheDoneGroupIsClaimedInItsBox()
	{
		using (GameRun run = new GameRun())
		{
			Engine.Exceptions.Clear();
			// Cleared first so that tasks kept from an earlier run in this process don't join the
			// two pushed here.
			Game.TaskMgr.TaskList.Clear();
			S2CEpicMissions all = new S2CEpicMissions();
			all.mission.Add(RoleTests.Mission(1, 1, 10));
			all.mission.Add(RoleTests.Mission(2, 0, 3));
			run.Push(S2C_ActionEnumEnum.S2C_EPIC_MISSIONS, all);
			UICamera.Click(TaskBtn.Instance.gameObject);
			TaskUI list = TaskBtn.Instance.TaskUI.GetComponent<TaskUI>();
			TaskItem[] items = list.Grid.GetComponentsInChildren<TaskItem>();
			// By the table's Sort: task 2 first.
			Assert.Equal("Epic task 2", items[0].NameLabel.text);
			Assert.Equal("3", items[0].ProgressLabel.text);
			Assert.Equal("Epic task 1", items[1].NameLabel.text);

			// The rows aren't fetched again, so task 2's row redraws in place, from 3 to 5.
			run.Push(S2C_ActionEnumEnum.S2C_EPIC_MISSIONS_UP, RoleTests.Mission(2, 1, 5));
			Assert.Equal("5", items[0].ProgressLabel.text);
			UICamera.Click(list.transform.Find("RewardBtn").gameObject);
			ActiveDailyReward box = CvJobs.Find<ActiveDailyReward>();
			Assert.True(box.GetBtn.isEnabled);
			UICamera.Click(box.GetBtn.gameObject);
			Assert.True(run.RunUntil(() => run.Sent(C2S_ActionEnumEnum.C2S_EPIC_MISSION_REWARD)));
			Assert.Empty(Engine.Exceptions);
		}
	}
}
