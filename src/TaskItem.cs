using UnityEngine;

/// <summary>
/// One row of the epic task list (Prefabs/Task/TaskItem): the task's name from its EpicQuest row
/// and its progress.
/// </summary>
public class TaskItem : MonoBehaviour
{
	public UILabel NameLabel;
	public UILabel ProgressLabel;

	public void Init(net_pb.S2CEpicMission info)
	{
		ExlRow row = ExlDataMgr.EpicQuest.GetRowById(info.missionId);
		if (row != null)
		{
			NameLabel.text = ExlDataMgr.GetTranslation(row.GetRowField(ExlField_EpicQuest.Name).ToString());
		}
		ProgressLabel.text = info.progress.ToString();
	}
}
