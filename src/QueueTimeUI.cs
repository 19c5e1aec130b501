using System.Collections.Generic;
using UnityEngine;
using net_pb;

/// <summary>
/// The city's queue column: the formation buttons (queueTimeBattleUi) and the panels of the build,
/// research, quest, ship and march queues that open from it; it also remembers which of the two
/// build queues may be finished for free.
/// </summary>
public class QueueTimeUI : MonoBehaviour
{
	public static QueueTimeUI Instance;

	public QueueTimeBattleUI queueTimeBattleUi;

	/// <summary>
	/// The queue panels that open from the column; AllClose hides them.
	/// </summary>
	public GameObject[] QueuePanels;

	/// <summary>
	/// Set when an item is used, so the VIP state is read again.
	/// </summary>
	[HideInInspector]
	public bool isVipActive;
	/// <summary>
	/// Build queue slot 1 (freeBtone) or 2 (freeBttwo) is inside its free-finish window.
	/// </summary>
	[HideInInspector]
	public bool freeBtone;
	[HideInInspector]
	public bool freeBttwo;

	void Awake()
	{
		Instance = this;
		Singleton<Game>.Instance.FinishTimeUpdate += OnFinishTimeUpdate;
	}

	void OnDestroy()
	{
		Singleton<Game>.Instance.FinishTimeUpdate -= OnFinishTimeUpdate;
		if (Instance == this)
		{
			Instance = null;
		}
	}

	public void AllClose()
	{
		if (QueuePanels == null)
		{
			return;
		}
		for (int i = 0; i < QueuePanels.Length; i++)
		{
			if (QueuePanels[i] != null && QueuePanels[i].activeSelf)
			{
				QueuePanels[i].SetActive(false);
			}
		}
	}

	/// <summary>
	/// The build queues in the free window are marked by their slot (args[3]).
	/// </summary>
	private void OnFinishTimeUpdate()
	{
		foreach (PBQueueTimeInfo info in Game.QueTimeMgr.FinishQueueTimeList)
		{
			if (info.args == null || info.args.values.Count < 4)
			{
				continue;
			}
			if (info.args.values[3] == "1")
			{
				freeBtone = true;
			}
			else if (info.args.values[3] == "2")
			{
				freeBttwo = true;
			}
		}
	}

	/// <summary>
	/// True while a research of the skill runs (its id is the research queue's args[2]).
	/// </summary>
	public static bool QueueTimeAcademyState(int skillId)
	{
		List<PBQueueTimeInfo> queues = Game.QueTimeMgr.GetBuildingTimeInfo(QueueTimeType.QUEUE_SCIENCE);
		foreach (PBQueueTimeInfo info in queues)
		{
			if (info.args != null && info.args.values.Count > 2 && info.args.values[2] == skillId.ToString())
			{
				return true;
			}
		}
		return false;
	}
}
