using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The bottom bar of the main screen: the quest view (shown in the city), the land coordinates
/// the world camera looks at (shown on the world map), and the unread mail count.
/// </summary>
public class WorldBottomCity : MonoBehaviour
{
	public static WorldBottomCity Instance;

	public GameObject QuestView;
	public GameObject WorldPosition;
	public UILabel WorldPositionLabel;
	public GameObject MailTip;
	public UILabel MailCountLabel;

	void Awake()
	{
		Instance = this;
	}

	void OnDestroy()
	{
		if (Instance == this)
		{
			Instance = null;
		}
	}

	public void AjustQuestView(bool show)
	{
		QuestView.SetActive(show);
	}

	public void SetWorldPositionState(bool show)
	{
		WorldPosition.SetActive(show);
	}

	/// <summary>
	/// The land point the world camera looks at, as "X:12 Y:34".
	/// </summary>
	public void SetWorldPosition(int x, int y)
	{
		WorldPositionLabel.text = "X:" + x + " Y:" + y;
	}

	/// <summary>
	/// Shows the number of unread mails over the mail button; nothing when all are read.
	/// </summary>
	public void MailCount()
	{
		int count = 0;
		foreach (KeyValuePair<MailGroupKey, MailGroupInfo> group in Game.MailMgr.MailGroupList)
		{
			count += group.Value.NotCount;
		}
		MailTip.SetActive(count > 0);
		MailCountLabel.text = count.ToString();
	}
}
