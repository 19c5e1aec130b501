using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The seven-day login reward panel: one LoginRewardItem tile a row of the LoginReward table, the
/// due day's tile with its claim button, and the time left until the whole event ends. It is
/// rebuilt whenever LoginRewardResp fires (new info, or a claim answered).
/// </summary>
public class LoginRewardUI : ComponentBase
{
	/// <summary>
	/// Set by the first tile that shows the next day's countdown, so only one tile shows it.
	/// </summary>
	public static bool ShowCountDown;

	/// <summary>
	/// Set by the tile whose reward can be claimed now.
	/// </summary>
	public static bool CanGet;

	public UIGrid ItemParent;
	public UILabel OverCountDownLabel;

	private GameObject ItemPrefab;
	private List<LoginRewardItem> ItemList = new List<LoginRewardItem>();
	private float OverCountDown;

	void Awake()
	{
		ItemPrefab = (GameObject)GameAssetCache.LoadPrefab("Prefabs/LoginReward/LoginRewardItem");
	}

	void OnEnable()
	{
		Game.Instance.LoginRewardResp += InitLoginRewardUI;
	}

	void OnDisable()
	{
		Game.Instance.LoginRewardResp -= InitLoginRewardUI;
	}

	void Update()
	{
		if (OverCountDown > 0)
		{
			OverCountDown -= RealTime.deltaTime;
			OverCountDownLabel.text = DateTimeExtend.ToSmartTimeFormatString((int)OverCountDown);
		}
	}

	public void InitLoginRewardUI()
	{
		ShowCountDown = false;
		CanGet = false;
		int lastId = Game.LoginRewardMgr.LastRewardDay;
		int shouldGetId = Game.LoginRewardMgr.ShoudGetRewardID();
		int count = ExlDataMgr.LoginReward.GetRowCount();
		for (int i = 0; i < count; i++)
		{
			ExlRow line = ExlDataMgr.LoginReward.GetRowByIndex(i);
			if (line == null)
			{
				continue;
			}
			LoginRewardItem item;
			if (i < ItemList.Count)
			{
				item = ItemList[i];
			}
			else
			{
				item = NGUITools.AddChild(ItemParent.gameObject, ItemPrefab).GetComponent<LoginRewardItem>();
				ItemList.Add(item);
			}
			item.InitLoginRewardItem(line);
			item.InitIfCanGetReward(lastId, shouldGetId);
		}
		ItemParent.Reposition();
		OverCountDown = Game.LoginRewardMgr.GetOverCountDown();
		OverCountDownLabel.text = DateTimeExtend.ToSmartTimeFormatString((int)OverCountDown);
	}

	public void Close()
	{
		WorldUIMain.Instance.CloseLastUIPanel();
	}
}
