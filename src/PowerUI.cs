/*
 * Shows the player's power values and ranks in five categories, and sends the player to a building
 * that can raise each one. Each time the panel is enabled it opens a loading indicator and asks
 * the server for the role's ranking. The ranking event closes the indicator, and init copies
 * values from RoleData and ranks from RankingMgr into the labels. Keys 35 to 39 feed the building,
 * technology, ship, carrier and plane rows in that order. The click handlers close the last panel
 * and hand a quest or building ID to AjustQuest.
 */
using UnityEngine;

public class PowerUI : ComponentBase
{
	public UILabel buildingPower;
	public UILabel buildingPowerRanking;
	public UILabel technologyPower;
	public UILabel technologyPowerRanking;
	public UILabel shipPower;
	public UILabel shipPowerRanking;
	public UILabel carrierPower;
	public UILabel carrierPowerRanking;
	public UILabel planePower;
	public UILabel planePowerRanking;

 
	/// <summary>
	/// Rank indexes start at -1 and keep their last value when the ranking map lacks a key, so a
	/// category that is never reported shows as 10000+.
	/// </summary>
	private int buildingPowerRankingNUM = -1;
	private int technologyPowerRankingNUM = -1;
	private int shipPowerRankingNUM = -1;
	private int carrierPowerRankingNUM = -1;
	private int planePowerRankingNUM = -1;

	/// <summary>
	/// The handler is added here and removed in OnDestroy, so each instance receives ranking
	/// events while it exists.
	/// </summary>
	void Awake()
	{
		Singleton<Game>.Instance.OnS2CUserRankingEvt += new Game.OnS2CUserRankingDel (Instance_OnS2CUserRankingEvt);

		GameObject power = (GameObject)GameAssetCache.LoadPrefab("Prefabs/CommonPrefab/CommonUITitle");
		GameObject obj = NGUITools.AddChild (this.gameObject, power);
		CommonUITitle t_title = obj.GetComponent<CommonUITitle> ();
		t_title.InitPowerUI ();
	}

	void OnDestroy()
	{
		// A new delegate over the same target and method compares equal, so this removes the
		// handler added in Awake.
		Singleton<Game>.Instance.OnS2CUserRankingEvt -= new Game.OnS2CUserRankingDel (Instance_OnS2CUserRankingEvt);
	}

    void OnEnable()
    {
        // The matching Close call is in Instance_OnS2CUserRankingEvt, which runs when the ranking
        // reply event fires.
        LittleLoading.Open(10f);
        GameSendMsg.C2SSendUserRanking(Singleton<Game>.Instance.ClientRoleInfo.role_id);
    }

	void Instance_OnS2CUserRankingEvt ()
	{
        LittleLoading.Close();
		init ();
	}
	/// <summary>
	/// Power values are written only for keys present in RoleData, so a missing key leaves that
	/// label's current text.
	/// </summary>
	private void init(){

		if (Singleton<Game>.Instance.RoleData.ContainsKey (35)) {
			buildingPower.text = GameCoinUtil.ToQianFenHaoString (Singleton<Game>.Instance.RoleData [35]);
		}
		if (Singleton<Game>.Instance.RoleData.ContainsKey (36)) {
			technologyPower.text = GameCoinUtil.ToQianFenHaoString (Singleton<Game>.Instance.RoleData [36]);
		}
		if (Singleton<Game>.Instance.RoleData.ContainsKey (37)) {
			shipPower.text = GameCoinUtil.ToQianFenHaoString (Singleton<Game>.Instance.RoleData [37]);
		}
		if (Singleton<Game>.Instance.RoleData.ContainsKey (38)) {
			carrierPower.text = GameCoinUtil.ToQianFenHaoString (Singleton<Game>.Instance.RoleData [38]);
		}
		if (Singleton<Game>.Instance.RoleData.ContainsKey (39)) {
			planePower.text = GameCoinUtil.ToQianFenHaoString (Singleton<Game>.Instance.RoleData [39]);
		}
		if (Game.RankingMgr.userRanking.ContainsKey(35)) {
			buildingPowerRankingNUM = Game.RankingMgr.userRanking[35];
		}
		if (Game.RankingMgr.userRanking.ContainsKey(36)) {
			technologyPowerRankingNUM = Game.RankingMgr.userRanking[36];
			
		}
		if (Game.RankingMgr.userRanking.ContainsKey(37)) {
			shipPowerRankingNUM = Game.RankingMgr.userRanking[37];
		}
		if (Game.RankingMgr.userRanking.ContainsKey(38)) {
			carrierPowerRankingNUM = Game.RankingMgr.userRanking[38];
		}
		if (Game.RankingMgr.userRanking.ContainsKey(39)) {
			planePowerRankingNUM = Game.RankingMgr.userRanking[39];
		}
        setRanking(buildingPowerRankingNUM, buildingPowerRanking);
        setRanking(technologyPowerRankingNUM, technologyPowerRanking);
        setRanking(shipPowerRankingNUM, shipPowerRanking);
        setRanking(carrierPowerRankingNUM, carrierPowerRanking);
        setRanking(planePowerRankingNUM, planePowerRanking);

	}

    /// <summary>
    /// Ranks are zero-based: the label shows rankNUM + 1 and uses a smaller font as the number
    /// grows. For example, 0 gives size 30 and "1", 150 gives size 22 and "151", and 9999 gives
    /// size 20 and "10000+". A negative rank fails the first test and falls into the under-99
    /// branch, so -1 gets size 26 with the text "10000+".
    /// </summary>
    private void setRanking(int rankNUM, UILabel label)
    {
        if(rankNUM < 9 && rankNUM >= 0)
        {
            label.fontSize = 30;
        }
        else if(rankNUM < 99)
        {
            label.fontSize = 26;
        }
        else if(rankNUM < 999)
        {
            label.fontSize = 22;
        }
        else
        {
            label.fontSize = 20;
        }
        if(rankNUM < 0 || rankNUM >= 9999)
        {
            label.text = "10000+";
        }
        else
        {
            label.text = (rankNUM + 1).ToString();
        }
    }

	public void clickBuildingBtn(){
        WorldUIMain.Instance.CloseLastUIPanel(ClosePanelEnum.CLOSE_EFFECT);

        // A positive quest ID starts guidance to that quest; otherwise message -127003 is pushed.
        int questid = Game.QuestMgr.GetBuildingRecommonedQuestId();
        if (questid > 0)
        {

            WorldUIMain.ClickGotoLand = true;
            AjustQuest.Instance.Guide(questid);
        }
        else
        {
            Singleton<MessageTotalMgr>.Instance.PushMessage(-127003, false);
        }
	}

	public void clickTechnologyBtn(){
        WorldUIMain.Instance.CloseLastUIPanel(ClosePanelEnum.CLOSE_EFFECT);
        findTarget(6);
	}


	public void clickShipBtn(){
        // Picks the first empty queue among BB, CC and DD and goes to building 31, 32 or 33 for
        // it. When all three queues are busy it falls back to 31.
        if (Game.QueTimeMgr.GetBuildingTimeInfo(QueueTimeType.QUEUE_BBSHIP).Count == 0)
        {
            WorldUIMain.Instance.CloseLastUIPanel(ClosePanelEnum.CLOSE_EFFECT);
            findTarget(31);
        }
        else if (Game.QueTimeMgr.GetBuildingTimeInfo(QueueTimeType.QUEUE_CCSHIP).Count == 0)
        {
            WorldUIMain.Instance.CloseLastUIPanel(ClosePanelEnum.CLOSE_EFFECT);
            findTarget(32);
        }
        else if (Game.QueTimeMgr.GetBuildingTimeInfo(QueueTimeType.QUEUE_DDSHIP).Count == 0)
        {
            WorldUIMain.Instance.CloseLastUIPanel(ClosePanelEnum.CLOSE_EFFECT);
            findTarget(33);
        }
        else
        {
            WorldUIMain.Instance.CloseLastUIPanel(ClosePanelEnum.CLOSE_EFFECT);
            findTarget(31);
        }
       
	}



	public void clickCarrierBtn(){
        WorldUIMain.Instance.CloseLastUIPanel(ClosePanelEnum.CLOSE_EFFECT);
        findTarget(1);
	}

	public void clickPlaneBtn(){
        WorldUIMain.Instance.CloseLastUIPanel(ClosePanelEnum.CLOSE_EFFECT);
		findTarget(9);
	}

	public void test_Update_GD(){
		clickPlaneBtn ();
	}

	/// <summary>
	/// Sets ClickGotoLand and clears the quest finger guides before moving to the building.
	/// </summary>
	private void findTarget(int bulidingID){
		WorldUIMain.ClickGotoLand = true;
		AjustQuest.Instance.CloseQuestFinger();
        AjustQuest.Instance.HideThisFinger(0);
		AjustQuest.Instance.GotoBuilding(bulidingID);
	}

}
