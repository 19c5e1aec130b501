/*
 * Popup that lists the rewards of one score box, one epic task group or one promote-pay rank, and
 * sends the matching claim request when its button is pressed. Each Init method hides every pooled
 * ActiveDailyRewardItem, then reactivates or instantiates one per reward, and sets the button, red
 * light and title from the can-get flag. The flags IsTaskPanel and isPromotePay are cleared in
 * OnEnable and choose which request GetReward sends. The Init call must therefore come after the
 * window is enabled and before the click. GetReward closes the window after sending.
 */
using UnityEngine;
using System.Collections.Generic;

public class ActiveDailyReward : ComponentBase {
	
	public UILabel Title;
	public UIScrollView SV;
	public UITable table;
	public UIButton GetBtn;	
	public UILabel GetBtnLabel;
	public GameObject RedLight;
	
	/// <summary>
	/// Loaded once in Awake. A copy is instantiated under the table whenever the pool has no hidden
	/// item.
	/// </summary>
	private GameObject ActiveDailyRewardItemPrefab;
	
	/// <summary>
	/// Pool of reward items. Hidden entries are free for reuse, and the list only grows.
	/// </summary>
	private	List<ActiveDailyRewardItem> ItemList = new List<ActiveDailyRewardItem> ();
	
	
	/// <summary>
	/// Row ID of the last shown entry, sent by GetReward for a score-box claim.
	/// </summary>
	private int ScoreBoxID;
	
	private bool IsTaskPanel = false;

	private bool isPromotePay = false;
	private int curPromotePayId = 0;
	private int curId = 0;
	
	void Awake () 
	{
		ActiveDailyRewardItemPrefab = (GameObject) GameAssetCache.LoadPrefab ("Prefabs/ActiveDaily/ActiveDailyRewardItem");
	}
	
	void OnEnable()
	{
		// Clearing both flags on each open makes GetReward fall back to the score-box request
		// unless a later Init sets one.
		IsTaskPanel = false;
		isPromotePay = false;
	}
	
	public void InitActiveDailyReward(bool CanGet, ExlRow line, bool alreadyGot = false)
	{
		if(line == null)
		{
			return;
		}
		// Both fields hold '|'-separated lists read in parallel, IDs from Arg1_1 and counts from
		// Arg1_2. For example, "101|102" with "5|1" gives item 101 x5 and item 102 x1.
		string temp1 = line.GetRowField (ExlField_PointsCorrespondingReward.Arg1_1).ToString();
		string temp2 = line.GetRowField (ExlField_PointsCorrespondingReward.Arg1_2).ToString();
		string[] temp1arr = temp1.Split ('|');
		string[] temp2arr = temp2.Split ('|');
		
		
		
		GameObject go = null;
		int item_id = -1;
		int item_num = -1;
		for(int i = 0; i < ItemList.Count; i++)
		{
			ItemList[i].gameObject.SetActive (false);
		}
		
		for(int i = 0; i < temp1arr.Length; i++)
		{
			
			// An ID without a matching count is skipped. int.Parse throws on any non-numeric
			// entry.
			if(i < temp2arr.Length)
			{
				item_id = int.Parse(temp1arr[i]);
				item_num = int.Parse(temp2arr[i]);
																												
				// A literal -1 in either list drops that pair.
				if(item_id != -1 && item_num != -1)
				{
					bool has_free_item = false;
					// Reuse the first hidden item. A new one is instantiated under the table only
					// when every pooled item is visible.
					for(int j = 0; j < ItemList.Count; j++)
					{
						if(!ItemList[j].gameObject.activeSelf)
						{
							has_free_item = true;
							
							ItemList[j].gameObject.SetActive (true);
							ItemList[j].InitActiveDailyRewardItem (item_id, item_num);
							break;
						}
					}
					
					if(!has_free_item)
					{
						go = NGUITools.AddChild(table.gameObject, ActiveDailyRewardItemPrefab);
						ActiveDailyRewardItem adri = go.GetComponent<ActiveDailyRewardItem>();	
						ItemList.Add (adri);	
						if(adri != null)
						{
							adri.InitActiveDailyRewardItem (item_id, item_num);			
						}
					}
				}
			}
		}
		
		GetBtn.isEnabled = CanGet;
		RedLight.SetActive(CanGet);
		
		
		ScoreBoxID = (int)line.GetRowField(ExlField_PointsCorrespondingReward.ID);
		// alreadyGot changes only the button text. Enabling still follows CanGet.
		if(alreadyGot)
			GetBtnLabel.text = ExlDataMgr.GetText(4812);
		else
			GetBtnLabel.text = ExlDataMgr.GetText(2000239);
		
		if(CanGet)
		{
			Title.text = ExlDataMgr.GetText(2000238);
		}
		else
		{
			Title.text = ExlDataMgr.GetText(2000240);
		}

		// Let the table and scroll view lay out the changed children again.
		table.RepositionLate ();
		SV.RepositionLate ();
	}
	
	public void InitTaskReward(bool CanGet)
	{
		GetBtn.isEnabled = CanGet;
		RedLight.SetActive(CanGet);
		Title.text = ExlDataMgr.GetText(2000340);
		GetBtnLabel.text = ExlDataMgr.GetText(2000239);
		
		IsTaskPanel = true;
		
		for(int i = 0; i < ItemList.Count; i++)
		{
			ItemList[i].gameObject.SetActive (false);
		}
		
		// Rewards follow a chain of lookups. The first TaskList entry's missionId picks the
		// EpicQuest row, and its EpicGroup picks the EpicGroup row that holds the '|'-separated
		// reward lists. TaskList must not be empty here.
		ExlRow epicline = ExlDataMgr.EpicQuest.GetRowById(Game.TaskMgr.TaskList[0].missionId);
		if(epicline != null)
		{
			int epicgroup = (int)epicline.GetRowField(ExlField_EpicQuest.EpicGroup);
			ExlRow line = ExlDataMgr.EpicGroup.GetRowById(epicgroup);
			if(line != null)
			{
				string temp1 = line.GetRowField (ExlField_EpicGroup.Reward_ID).ToString();
				string temp2 = line.GetRowField (ExlField_EpicGroup.Reward_NUM).ToString();
				
				string[] temp1arr = temp1.Split ('|');
				string[] temp2arr = temp2.Split ('|');
				for(int i = 0; i < temp1arr.Length; i++)
				{
					if(i >= temp2arr.Length)
						continue;
					
					// Reward i goes straight into pool slot i, since every slot was just hidden. A
					// new item is added only past the end of the pool.
					if(i < ItemList.Count)
					{
						ItemList[i].gameObject.SetActive (true);
						ItemList[i].InitActiveDailyRewardItem(int.Parse(temp1arr[i]), int.Parse(temp2arr[i]));
					}
					else
					{
						GameObject go = NGUITools.AddChild(table.gameObject, ActiveDailyRewardItemPrefab);
						ActiveDailyRewardItem adri = go.GetComponent<ActiveDailyRewardItem>();	
						ItemList.Add (adri);	
						if(adri != null)
						{
							adri.InitActiveDailyRewardItem(int.Parse(temp1arr[i]), int.Parse(temp2arr[i]));			
						}
					}
				}
			
				table.RepositionLate ();
				SV.RepositionLate ();
			}
		}
	}

	public void InitPromotePayReward(bool CanGet, ExlRow line, bool alreadyGot = false) {
		isPromotePay = true;
		if(line == null) {
			return;
		}
		// Both IDs are kept for the promote-pay request sent by GetReward.
		curPromotePayId = (int)line.GetRowField(ExlField_CostRank.PromotePayID);
		curId = (int)line.GetRowField(ExlField_CostRank.ID);
		for(int i = 0; i < ItemList.Count; i++) {
			ItemList[i].gameObject.SetActive (false);
		}
		int item_id = (int)line.GetRowField(ExlField_CostRank.RewardID_1);
		// Each of the three reward columns is shown only when its ID is neither 0 nor -1.
		if(item_id != 0 && item_id != -1) {
			int item_num = (int)line.GetRowField(ExlField_CostRank.RewardNUM_1);
			ActiveDailyRewardItem rewardItem = GetFreeRewardItem();
			if(null != rewardItem) {
				rewardItem.InitActiveDailyRewardItem(item_id, item_num);
			}
		}
		item_id = (int)line.GetRowField(ExlField_CostRank.RewardID_2);
		if(item_id != 0 && item_id != -1) {
			int item_num = (int)line.GetRowField(ExlField_CostRank.RewardNUM_2);
			ActiveDailyRewardItem rewardItem = GetFreeRewardItem();
			if(null != rewardItem) {
				rewardItem.InitActiveDailyRewardItem(item_id, item_num);
			}
		}
		item_id = (int)line.GetRowField(ExlField_CostRank.RewardID_3);
		if(item_id != 0 && item_id != -1) {
			int item_num = (int)line.GetRowField(ExlField_CostRank.RewardNUM_3);
			ActiveDailyRewardItem rewardItem = GetFreeRewardItem();
			if(null != rewardItem) {
				rewardItem.InitActiveDailyRewardItem(item_id, item_num);
			}
		}
		table.Reposition();
		GetBtn.isEnabled = CanGet;
		RedLight.SetActive(CanGet);
		ScoreBoxID = (int)line.GetRowField(ExlField_PointsCorrespondingReward.ID);
		if(alreadyGot)
			GetBtnLabel.text = ExlDataMgr.GetText(4812);
		else
			GetBtnLabel.text = ExlDataMgr.GetText(2000239);		
		if(CanGet) {
			Title.text = ExlDataMgr.GetText(2000238);
		} else {
			Title.text = ExlDataMgr.GetText(2000240);
		}
		table.RepositionLate ();
		SV.RepositionLate ();
	}

	/// <summary>
	/// Returns the first hidden pooled item after activating it. If none is hidden, instantiates a
	/// new one under the table and adds it to the pool.
	/// </summary>
	private ActiveDailyRewardItem GetFreeRewardItem() {
		for(int i = 0; i < ItemList.Count; i++) {
			if(!ItemList[i].gameObject.activeSelf) {
				ItemList[i].gameObject.SetActive(true);
				return ItemList[i];
			}
		}		
		GameObject go = NGUITools.AddChild(table.gameObject, ActiveDailyRewardItemPrefab);
		ActiveDailyRewardItem rewardItem = go.GetComponent<ActiveDailyRewardItem>();
		ItemList.Add(rewardItem);
		return rewardItem;
	}
	
	public void Close()
	{
		WorldUIMain.Instance.CloseWindowsBase(null);
	}
	
	public void GetReward()
	{
		// IsTaskPanel is checked before isPromotePay, and the score-box request is the fallback.
		// Only the task request opens LittleLoading first.
		if(IsTaskPanel)
		{
			LittleLoading.Open(3f);
			GameSendMsg.GetTaskReward();
		}
		else if(isPromotePay) {
			GameSendMsg.C2SGetPromoteReward(curPromotePayId, curId);
		}else
		{
			GameSendMsg.C2SActiveDailyBox(ScoreBoxID);
		}
		Close();
	}
}
