using UnityEngine;

/// <summary>
/// The task button of the main screen; it shows in the city only.
/// </summary>
public class TaskBtn : MonoBehaviour
{
	public static TaskBtn Instance;

	public GameObject Btn;

	/// <summary>
	/// The epic task list the button opens, and the finished/all count shown on the button.
	/// </summary>
	public GameObject TaskUI;
	public UILabel NumLabel;

	void Awake()
	{
		Instance = this;
	}

	void OnEnable()
	{
		Singleton<Game>.Instance.AllTaskEvt += RefreshNum;
		Singleton<Game>.Instance.UpdateOneTaskEvt += OnTaskUpdate;
		RefreshNum();
	}

	void OnDisable()
	{
		Singleton<Game>.Instance.AllTaskEvt -= RefreshNum;
		Singleton<Game>.Instance.UpdateOneTaskEvt -= OnTaskUpdate;
	}

	private void OnTaskUpdate(net_pb.S2CEpicMission info)
	{
		RefreshNum();
	}

	private void RefreshNum()
	{
		if (NumLabel != null)
		{
			NumLabel.text = Game.TaskMgr.GetFinishTast() + "/" + Game.TaskMgr.getAllTastNum();
		}
	}

	void OnClick()
	{
		if (TaskUI != null)
		{
			TaskUI.SetActive(!TaskUI.activeSelf);
		}
	}

	public void CloseTaskUI()
	{
		if (TaskUI != null)
		{
			TaskUI.SetActive(false);
		}
	}

	void OnDestroy()
	{
		if (Instance == this)
		{
			Instance = null;
		}
	}

	public void JudgeBtnWhenChangeScence()
	{
		Btn.SetActive(WorldUIMain.Instance != null && !WorldUIMain.Instance.isInWorld);
	}
}
