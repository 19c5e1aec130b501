/*
 * Displays one reward as an icon, name, count, optional corner label and quality frame, all looked
 * up from the item tables by ID, and opens a description tip when clicked.
 * InitActiveDailyRewardItem caches two texts that OnClick later chooses between for the tip's
 * content and height. namedes is the translated description formatted with the player's owned
 * count. Dec is the same description unformatted.
 */
using UnityEngine;

public class ActiveDailyRewardItem : MonoBehaviour {
	public UITexture IconSpr;
	public UILabel Goldpackage_DescLabel;
	public UILabel GoldPackage_Count;	
	public GameObject fangkuang;	
	public UISprite QualityBg;
	public UILabel ItemNameLab;
	
	/// <summary>
	/// Description with the owned count filled in. It keeps its previous value when the item row is
	/// missing or formatting throws.
	/// </summary>
	private string namedes = string.Empty;
	private string Dec = string.Empty;
	
    public void InitActiveDailyRewardItem(int itemID = 0, int count = 0)
    {
		var line = ExlDataMgr.Item.GetRowById( itemID );
		if(line != null)
		{			
			// string.Format throws on a malformed template. The catch only logs, so the icon and
			// labels are still set.
			try
			{
				namedes = string.Format (ExlDataMgr.GetTranslation(line.GetRowField(ExlField_Item.ItemDescription).ToString()),GameCoinUtil.ToQianFenHaoString( Game.ItemsMgr.ItemOwnCount(itemID)));
			}
			catch
			{
				GameDebug.Log ("有异常了     ItemId: " + itemID, "MyDebug=");
			}
			
			Dec = ExlDataMgr.GetTranslation(line.GetRowField(ExlField_Item.ItemDescription).ToString());
			// A translated description of "0" counts as none.
			if(Dec == "0")
			{
				Dec = string.Empty;
			}
		}
        string icon = ExlField_Item.GetItemRes( itemID );
        IconSpr.mainTexture = GameAssetCache.LoadTexture(icon);
        // When GetItemTypeState is true, the count goes into the name and the count label reads
        // x1. Otherwise the name gets 0 and the count label shows the count, e.g. x5.
        if (ExlField_Item.GetItemTypeState(itemID))  //判断是否为货币
        {
            Goldpackage_DescLabel.text = ExlField_Item.GetItemName(itemID, count);
            GoldPackage_Count.text = string.Format("x{0}", 1);

        }
        else
        {
            Goldpackage_DescLabel.text = ExlField_Item.GetItemName(itemID, 0);
            GoldPackage_Count.text = string.Format("x{0}", count);
        }


        // "-1" hides the corner label. A numeric value is formatted with
        // GameCoinUtil.ToQianFenHaoString, and any other text is shown as is.
        string text_num = ExlField_Item.GetItemShowNum(itemID);
        if (text_num == "-1")
        {
            ItemNameLab.gameObject.SetActive(false);
        }
        else 
        {
            int Num = -1;
            SetItemNameLabPosition(ExlField_Item.GetItemFormat(itemID));
            ItemNameLab.gameObject.SetActive(true);
            if (int.TryParse(text_num, out Num))
            {
                ItemNameLab.text = GameCoinUtil.ToQianFenHaoString(Num);
            }
            else
            {
                ItemNameLab.text = text_num;
            }    
        }

        if (QualityBg != null)
        {
            QualityBg.spriteName = GetQuality(itemID);
        }
    }

    /// <summary>
    /// Maps quality 1 to 5 to a frame sprite name. -1 and any other value give an empty name.
    /// </summary>
    string GetQuality(int itemID)
    {
        string qualuty = string.Empty;
        switch (ExlField_Item.GetItemQua(itemID))
        {
            case -1: break;
            case 1: qualuty = "FJ-tongyong_bai"; break;
            case 2: qualuty = "FJ-tongyong_lv"; break;
            case 3: qualuty = "FJ-tongyong_lan"; break;
            case 4: qualuty = "FJ-tongyong_zi"; break;
            case 5: qualuty = "FJ-tongyong_jin"; break;
        }
        return qualuty;
    }

    /// <summary>
    /// Places the label at the centre (0) or at one of eight points 18 units left or right and 15
    /// up or down, running clockwise from top (1) to top-left (8). The pivot is set on the side the
    /// label sits on, so text grows toward the middle. Any other value leaves the label as it was.
    /// </summary>
    void SetItemNameLabPosition(int position)
    {
        switch (position)
        {
            case 0: ItemNameLab.pivot = UIWidget.Pivot.Center; ItemNameLab.gameObject.transform.localPosition = new Vector3(0, 0, 0); break;
            case 1: ItemNameLab.pivot = UIWidget.Pivot.Center; ItemNameLab.gameObject.transform.localPosition = new Vector3(0, 15, 0); break;
            case 2: ItemNameLab.pivot = UIWidget.Pivot.Right; ItemNameLab.gameObject.transform.localPosition = new Vector3(18, 15, 0); break;
            case 3: ItemNameLab.pivot = UIWidget.Pivot.Right; ItemNameLab.gameObject.transform.localPosition = new Vector3(18, 0, 0); break;
            case 4: ItemNameLab.pivot = UIWidget.Pivot.Right; ItemNameLab.gameObject.transform.localPosition = new Vector3(18, -15, 0); break;
            case 5: ItemNameLab.pivot = UIWidget.Pivot.Center; ItemNameLab.gameObject.transform.localPosition = new Vector3(0, -15, 0); break;
            case 6: ItemNameLab.pivot = UIWidget.Pivot.Left; ItemNameLab.gameObject.transform.localPosition = new Vector3(-18, -15, 0); break;
            case 7: ItemNameLab.pivot = UIWidget.Pivot.Left; ItemNameLab.gameObject.transform.localPosition = new Vector3(-18, 0, 0); break;
            case 8: ItemNameLab.pivot = UIWidget.Pivot.Left; ItemNameLab.gameObject.transform.localPosition = new Vector3(-18, 15, 0); break;
        }
    }

	void OnClick()
	{
        // With no Dec, the untitled tip shows namedes, or the name label when namedes is "0". With
        // Dec, the tip takes the name as title and shows namedes, or Dec if namedes is empty, and
        // sits 103 units higher.
        if (Dec == string.Empty)
        {
            if (namedes != "0")
                DesTipMgr.OnenTip(string.Empty, namedes, this.gameObject, new Vector3(0, 20, 0), false);
            else
                DesTipMgr.OnenTip(string.Empty, Goldpackage_DescLabel.text, this.gameObject, new Vector3(0, 20, 0), false);
        }
        else
        {
            DesTipMgr.OnenTip(Goldpackage_DescLabel.text, (namedes != string.Empty) ? namedes : Dec, this.gameObject, new Vector3(0, 20 + 103, 0));
        }
	}
}
