/*
 * Shows a world wonder's titles and their holders. Awake adds a small header bar. OnEnable and
 * OnDisable hook and unhook Game's GetTitleInfo event, and Start shows a loading indicator and
 * requests the titles. InitRoleTitlePanel builds one WorldWonderItem per Title table row inside a
 * scrollable table. The server reply fills the header from the entry with title 1 and updates
 * every item whose TitleId matches. Items built after the reply has arrived keep only their table
 * data.
 */
using UnityEngine;
using System.Collections.Generic;

public class WorldWonder : ComponentBase {

	public UnityEngine.GameObject RoleTitleListParents;
	public UILabel RoleName;
	public UILabel RuleLab;
	public UITexture RoleTex;

	private UnityEngine.GameObject RoleOtherAttrbuteObj;
	private List<GameObject> TitleList = new List<GameObject> ();
	/// <summary>
	/// Set from outside. It is appended to the rule label when title 1 is found.
	/// </summary>
	public string AllianceName = "";

	void Awake()
	{
		UnityEngine.GameObject go = (UnityEngine.GameObject)GameAssetCache.LoadPrefab("Prefabs/CommonPrefab/CommonUITitleSmall", false, true, true);
		GameObject goTitle = NGUITools.AddChild (this.gameObject, go);
		goTitle.GetComponent<CommonUITitleSmall> ().Init (ExlDataMgr.GetText (1575), ExlField_StrategyId.GetUIToStrategyId ("WorldWonderUI"), true);
	}

	// Use this for initialization
	void OnEnable () 
	{
		// Hooked only while enabled, so replies that arrive while the panel is disabled are not
		// handled.
		Singleton<Game>.Instance.GetTitleInfo += S2CGetTitleInfo;

	}

	void OnDisable()
	{
		Singleton<Game>.Instance.GetTitleInfo -= S2CGetTitleInfo;
	}

	void Start () 
	{
		// Closed again in S2CGetTitleInfo when the reply arrives.
		LittleLoading.Open(10f);
		GameSendMsg.C2SGetTitles ();
	}

	// Update is called once per frame
	void Update () {
	
	}

	public void InitRoleTitlePanel(GameObject attrbuteObj)
	{
		RoleOtherAttrbuteObj = attrbuteObj;

		if (TitleList.Count > 0) {
			// A new list means the reply only matches items built by this call.
			TitleList = new List<GameObject> ();
		}
		GameObject prefab = (GameObject)GameAssetCache.LoadPrefab ("Prefabs/WorldUI/WorldWonderItem", false, true, true);
		for (int i = 0; i <= ExlDataMgr.Title.GetRowCount(); ++i) {
			
			// Indices with no row give null and are skipped.
			ExlRow row = ExlDataMgr.Title.GetRowByIndex(i);
			if (row != null)
			{
				GameObject go = NGUITools.AddChild(RoleTitleListParents,prefab);
				TitleList.Add(go);
				int titleId = (int)row.GetRowField(ExlField_Title.TitleID );
				// Dragging an item scrolls the UIScrollView above the table.
				go.GetComponent<UIDragScrollView>().scrollView = RoleTitleListParents.transform.parent.GetComponent<UIScrollView>();
				WorldWonderItem item = go.GetComponent<WorldWonderItem>();
				item.InitTitlePanelList(titleId);
			}
		}
		// The table and then the scroll view re-lay out once all children have been added.
		RoleTitleListParents.GetComponent<UITable>().RepositionLate();
		RoleTitleListParents.transform.parent.GetComponent<UIScrollView>().RepositionLate();
	}


	#region S2C
	void S2CGetTitleInfo(net_pb.S2CTitles titleInfo)
	{
		LittleLoading.Close();
		// These "--" placeholders stay if no entry carries title 1.
		RoleName.text = "--";
		RuleLab.text = ExlDataMgr.GetText (1580) + "--";
		foreach (net_pb.PBTitle Tinfo in titleInfo.titles) 
		{
			if(Tinfo.title == 1)
			{
				RoleName.text = "(" + Tinfo.allianceTag + ")" + Tinfo.roleName;
				RuleLab.text = ExlDataMgr.GetText (1580) + AllianceName;
				string path = "Textures/HeadIcons/"+Tinfo.avatar;
				// The texture is first loaded from the avatar path. HeadImageDownAndLoadMgr then
				// receives avatarCustom and may replace it.
				RoleTex.mainTexture = GameAssetCache.LoadTexture(path,true,true,true,true,true);
				GameDebug.Log("===WorldWonder =tInfo.avatarCustom==="+Tinfo.avatarCustom,"MyDebug=");
				Game.HeadImageDownAndLoadMgr.SetImage(RoleTex,path,Tinfo.avatarCustom,null);
			}
			// Each reply entry is checked against every item, so several items with the same
			// TitleId are all updated.
			foreach (GameObject go in TitleList) {
				int titleId = go.GetComponent<WorldWonderItem>().TitleId;
				if(Tinfo.title == titleId)
				{
					go.GetComponent<WorldWonderItem>().InitTitleChange(Tinfo);
				}
			}
		}
	}
	#endregion



	void OnInformation()
	{
		CommonMoreInfoUI.OpenCommonMoreInfoUI(ExlDataMgr.GetText(1577), ExlDataMgr.GetText(1064));
	}

}
