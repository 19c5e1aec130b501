/*
 * One score-box marker on the progress row. It shows a target score and a chest whose State is 1
 * when claimed, 2 when claimable and 3 when locked. InitScoreItem sets it from a box key/value
 * pair. RefreshBox updates it from a passed state and the manager's BoxList. A click opens the
 * reward window with the can-get and already-got flags that State implies.
 */
using UnityEngine;

public class ActiveDailyScoreItem : MonoBehaviour {
	
	public UILabel ScoreLab;
	public UITexture Box;
	public GameObject Effect;
	public GameObject UPSpr;
	
	[HideInInspector]
	public int TargetScore;	
	
	private bool IsBox = false;
	private int BoxID = 0;
	private ExlRow ScroeLine = null;
	
	[HideInInspector]
	public int State;
	
	string OpendBox = "Textures/NewCommonIcons/TY-dakaibaoxiang";
	string ClosedBox = "Textures/NewCommonIcons/DB-baoxiang-gold";
	
	public void InitEmptyBox()
	{
		Box.gameObject.SetActive(false);
		UPSpr.SetActive(false);
		ScoreLab.text = "0";
	}
	
	public void InitScoreItem(net_pb.PBIntKeyValue kv)
	{		
		BoxID = kv.key;
		// A key with no PointsCorrespondingReward row leaves the marker's labels and textures
		// unchanged.
		ScroeLine = ExlDataMgr.PointsCorrespondingReward.GetRowById(BoxID);
		
		if(ScroeLine == null)
		{
			
			return;
		}
		
		IsBox = true;
		
		TargetScore = int.Parse(ScroeLine.GetRowField(ExlField_PointsCorrespondingReward.Target_1).ToString());
		ScoreLab.text = GameCoinUtil.ToQianFenHaoString(TargetScore);
		
		Effect.SetActive(false);
		
		// A value of 1 marks the box claimed, with the opened texture. Any other value starts it
		// locked, with the closed texture.
		if(kv.value == 1)
		{
			State = 1;
			Box.mainTexture = GameAssetCache.LoadTexture(OpendBox);
		}
		else
		{
			State = 3;
			Box.mainTexture = GameAssetCache.LoadTexture(ClosedBox);
		}
		
		Box.color = Color.black;
	}
	
	public void RefreshBox(int state)
	{
		GameDebug.Log ("初始化进度: " + state, "MyDebug=");
		// A claimed box never changes. Otherwise a BoxList value of 1 for this BoxID marks it
		// claimed before the passed state is used.
		if(State == 1)
		{
			return;
		}
		
		for(int i = 0; i < Game.ActiveDailyMgr.BoxList.Count; i++)
		{
			if(Game.ActiveDailyMgr.BoxList[i].key == BoxID)
			{
				if(Game.ActiveDailyMgr.BoxList[i].value == 1)
				{
					State = 1;
					Box.mainTexture = GameAssetCache.LoadTexture(OpendBox);
					Box.color = Color.black;
					Effect.SetActive(false);
					return;
				}
				break;
			}
		}
		
		if(state == 2) //可以领取
		{
			State = 2;
			Box.color = Color.white;
			Effect.SetActive(true);
		}
		else
		{
			State = 3;
			Box.color = Color.black;
			Effect.SetActive(false);
		}
	}
	
	void OnClick()
	{
		// A marker never given a table row, such as the empty starting marker, keeps IsBox false
		// and ignores clicks.
		if(!IsBox)
		{
			return;
		}
		if(State == 1)
		{
			ComponentBase com = WorldUIMain.Instance.OpenWindowsBase("Prefabs/ActiveDaily/ActiveDailyReward");
			(com as ActiveDailyReward).InitActiveDailyReward(false, ScroeLine, true);			
		}
		else
		{
			ComponentBase com = WorldUIMain.Instance.OpenWindowsBase("Prefabs/ActiveDaily/ActiveDailyReward");
			if(State == 2)
			{
				(com as ActiveDailyReward).InitActiveDailyReward(true, ScroeLine);
			}
			else
			{
				(com as ActiveDailyReward).InitActiveDailyReward(false, ScroeLine);
			}
		}
	}
}
