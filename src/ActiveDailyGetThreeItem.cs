/*
 * Shows one row of up to three daily score entries by reusing a fixed array of ActiveDailyGetItem
 * slots. SetFree hides every slot, and each later InitDailyGetItems call fills the first hidden
 * one, so entries appear in call order.
 */
using UnityEngine;

public class ActiveDailyGetThreeItem : MonoBehaviour {

	public ActiveDailyGetItem[] DailyGetItems;

	private int DailyGetItemIndex;
	
	public void SetFree()
	{
		for(int i = 0; i < DailyGetItems.Length; i++)
		{
			DailyGetItems[i].gameObject.SetActive(false);		
		}
	}

	public void InitDailyGetItems(net_pb.PBIntKeyValue info, int index = -1)
	{
		// -1 keeps the stored start index. Only a row's first entry passes a real index.
		if(index != -1)
		{
			DailyGetItemIndex = index;
		}
		for(int i = 0; i < DailyGetItems.Length; i++)
		{
			if(!DailyGetItems[i].gameObject.activeSelf)
			{
				DailyGetItems[i].gameObject.SetActive(true);
				DailyGetItems[i].InitGetItem(info);
				break;
			}			
		}	
	}

	public void RefreshByIndex()
	{
		SetFree();
		for(int i = 0; i < DailyGetItems.Length; i++)
		{
			// Slot i shows the ScoreList entry at the stored start index plus i. A row starting at
			// 3 shows entries 3, 4 and 5 where they exist.
			if(!DailyGetItems[i].gameObject.activeSelf && Game.ActiveDailyMgr.ScoreList.Count > DailyGetItemIndex + i)
			{
				DailyGetItems[i].gameObject.SetActive(true);			
				DailyGetItems[i].InitGetItem(Game.ActiveDailyMgr.ScoreList[DailyGetItemIndex + i]);
			}
		}
	}
}
