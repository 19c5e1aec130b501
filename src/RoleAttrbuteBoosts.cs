/*
 * Builds a standalone boosts list. Awake adds the small common title. Start loads the shared row
 * prefab, adds one row under BoostsParents for each RoleBoosts row whose If_Show is 1, then lays
 * out the table.
 */
using UnityEngine;

public class RoleAttrbuteBoosts : MonoBehaviour {
	
	public GameObject BoostsParents;

    void Awake()
    {
		GameObject title = (GameObject)GameAssetCache.LoadPrefab("Prefabs/CommonPrefab/CommonUITitleSmall", false, true, true);
		NGUITools.AddChild(gameObject,title).GetComponent<CommonUITitleSmall>().Init(ExlDataMgr.GetText(1556),0,false);
	}
	
    void Start()
    {
		InitRoleAttrbuteBoosts();
    }

    void Update()
    {
    }

    private void InitRoleAttrbuteBoosts()
    {
		
		GameObject obj = (GameObject)GameAssetCache.LoadPrefab("Prefabs/RoleAttrbutePrefab/RoleAttrbuteList", false, true, true);

        // id counts shown rows from 1 and serves as both name suffix and row index, so the third
        // shown row of type 4 is Boosts403.
        int id = 1;
		
		for (int j = 0; j <= ExlDataMgr.RoleBoosts.GetRowCount(); j++)
		{
			ExlRow row = ExlDataMgr.RoleBoosts.GetRowByIndex(j);
			if (row != null)
			{
				int showStyle = (int)row.GetRowField(ExlField_RoleBoosts.If_Show);
				if (showStyle == 1)
				{
					int type = (int)row.GetRowField(ExlField_RoleBoosts.BoostType);
					GameObject tob = NGUITools.AddChild(BoostsParents, obj);
					tob.name = "Boosts" + type.ToString() + string.Format("{0:d2}", id);
					UIDragScrollView uidragScrollView = tob.GetComponent<UIDragScrollView>();
					// Dragging a row scrolls the UIScrollView on the parent of BoostsParents, so
					// that parent must carry one.
					uidragScrollView.scrollView = this.BoostsParents.transform.parent.gameObject.GetComponent<UIScrollView>();
					RoleAttrbuteList attrbuteList = tob.GetComponent<RoleAttrbuteList>();
					attrbuteList.InitRoleAttrbuteList(row,id,(int)RoleAttrbuteList.AttListType.BOOSTS);
					id++;
				}
			}
		}
		
        BoostsParents.gameObject.GetComponent<UITable>().Reposition();
    }



}
