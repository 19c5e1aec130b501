/*
 * Builds the scrollable power-up list and carries out the jumps its items request. Start creates
 * one item per PowerUp table row and registers OnClickClose with the Android back-button manager.
 * Item buttons target this object, so their clicks arrive in the click methods here. Those methods
 * act only in the city scene: they bring the view back from the world map, wait, then guide to a
 * building and destroy the panel.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class PowerUpUI : ComponentBase
{
	public UIScrollView ScrollView;
	public UITable Table;
	
	private GameObject _ItemPrefab;
	
	private List<PowerUpItemUI> _ItemList;
	
	// Use this for initialization
	void Start () {
		InitList ();
	}
	
	// Update is called once per frame
	void Update () {	
	}

	private void InitList()
	{
	
	 
		int tLen = ExlDataMgr.PowerUp.GetRowCount();
		ExlRow tLine = null;
		
		for(int i = 0; i < tLen; ++i)
		{
			tLine = ExlDataMgr.PowerUp.GetRowByIndex(i);
			if(tLine == null)
				continue;

			PowerUpItemUI tItemUI = GetFreeItem();
			tItemUI.Init(tLine);
			tItemUI.GetComponent<UIDragScrollView>().scrollView = this.ScrollView;
		}
		ScrollView.RepositionLate ();
		Table.RepositionLate();

        if (Game.AndroidBackBtnMgr != null)
            Game.AndroidBackBtnMgr.PushUI(this, OnClickClose);
	}
	
	/// <summary>
	/// Returns the first inactive pooled item. If there is none, it instantiates the prefab under
	/// Table, loading it once and caching it, and adds the new item to the pool.
	/// </summary>
	private PowerUpItemUI GetFreeItem()
	{
		if(_ItemList != null) 
		{
			for(int i = 0; i < _ItemList.Count; i++) 
			{
				if(_ItemList[i].gameObject.activeSelf)
					continue;
				return _ItemList[i];
            	} 

		}
        
                if( _ItemPrefab == null )
                        _ItemPrefab = GameAssetCache.LoadPrefab("Prefabs/PowerUp/PowerUpItemUI") as GameObject;      

                GameObject tItemObj = NGUITools.AddChild(this.Table.gameObject, _ItemPrefab);
		// Sends the item's button messages to this panel, where the handler names set by
		// PowerUpItemUI are defined.
		tItemObj.GetComponent<UIButtonMessage>().target = this.gameObject;
		PowerUpItemUI tItemUI = tItemObj.GetComponent<PowerUpItemUI>();
		
		if( _ItemList == null )
			_ItemList = new List<PowerUpItemUI>();

		_ItemList.Add(tItemUI);
		return tItemUI;
	}
	
	public void OnClickClose()
	{	
        gameObject.SetActive(false);
        // Destroys the panel at once, which is why Guide calls this as its last step.
        DestroyImmediate(this.gameObject);
        if (Game.AndroidBackBtnMgr != null)
            Game.AndroidBackBtnMgr.PopUI();
	}

	public void clickTechnologyBtn(){
        if (!Singleton<Game>.Instance.IsCityScene)
            return;
        // toCity runs twice, and each run re-reads isInWorld, so the second run acts on whatever
        // state the first one left.
        toCity();
        toCity();
		StartCoroutine(Guide(6));
	}


	public void clickShipBtn(){
        if (!Singleton<Game>.Instance.IsCityScene)
            return;
        toCity();
        toCity();
        if (Game.QueTimeMgr.GetBuildingTimeInfo(QueueTimeType.QUEUE_BBSHIP).Count == 0)
        {
            StartCoroutine(Guide(31));
        }
        else if (Game.QueTimeMgr.GetBuildingTimeInfo(QueueTimeType.QUEUE_CCSHIP).Count == 0)
        {
            StartCoroutine(Guide(32));
        }
        else if (Game.QueTimeMgr.GetBuildingTimeInfo(QueueTimeType.QUEUE_DDSHIP).Count == 0)
        {
            StartCoroutine(Guide(33));
        }
        else
        {
            StartCoroutine(Guide(31));
        }
	}

	public void clickCarrierBtn(){
        if (!Singleton<Game>.Instance.IsCityScene)
            return;
        // The carrier jump only closes the panels and this list; when off the world map it first
        // calls MoveCloud twice.
        if (!WorldUIMain.Instance.isInWorld)
        {
            WorldUIMain.Instance.MoveCloud();
            WorldUIMain.Instance.MoveCloud();
            WorldUIMain.Instance.CloseAllUIPanel();
            OnClickClose();
            return;
        }
        WorldUIMain.Instance.CloseAllUIPanel();
        OnClickClose();
	}

	public void clickPlaneBtn(){
        if (!Singleton<Game>.Instance.IsCityScene)
            return;
        
        toCity();
        toCity();
		StartCoroutine(Guide(9));
	}

	public void toCity(){
        if (WorldUIMain.Instance.isInWorld)
        {
            WorldUIMain.Instance.MoveCloud();
        }
        else
        {
            WorldUIMain.Instance.CloseAllUIPanel();
        }
	}

	/// <summary>
	/// Yields one frame at a time while the view is on the world map, so the building jump runs
	/// only after the return to the city. findTarget must come before OnClickClose because closing
	/// destroys this object.
	/// </summary>
	IEnumerator Guide(int id){
        while (WorldUIMain.Instance.isInWorld)
        {
            yield return 0;
        }
        findTarget(id);
        OnClickClose();
        yield return null;
	}

	private void findTarget(int bulidingID){
		AjustQuest.Instance.CloseQuestFinger();
        AjustQuest.Instance.HideThisFinger(0);
		AjustQuest.Instance.GotoBuilding(bulidingID);
	}
}
