/*
 * Loads an item's icon, quality background, name and description from the item table, then shows
 * them in a tooltip while pressed and closes it on release.
 */
using UnityEngine;

//物品详细描述
public class PirateGetDetail : MonoBehaviour
{
    public UITexture GetIcon;
    public UISprite QualityStr;
    ExlRow Line;
	string Title;
	string Dec;

    void Start()
    {
        
    }

    void Update()
    {

    }
	
	public void InitPirateGetDetail(int id)
	{
        Line = ExlDataMgr.Item.GetRowById(id);
        // If the row is missing, Title and Dec keep their earlier values.
        if (Line != null)
        {
            GetIcon.mainTexture = GameAssetCache.LoadTexture(Line.GetRowField(ExlField_Item.Res).ToString(), true, true, true, true, true);
            QualityStr.spriteName = Game.AirPlaneMgr.ShowQualBackgroundSpr((int)Line.GetRowField(ExlField_Item.ItemQuality));
            Title = ExlDataMgr.GetTranslation(Line.GetRowField(ExlField_Item.ItemName).ToString());
            Dec = ExlDataMgr.GetTranslation(Line.GetRowField(ExlField_Item.ItemDescription).ToString());
        }
        else
        {
            GameDebug.Log("为空了 "+id, "MyDebug=");
        }
	}

	public void ClickPhotoDown()
	{
		
		// A description of "0" counts as none: the name becomes the tip body with no title, at a
		// different offset.
		if(Dec == "0")
		{
			DesTipMgr.OnenTip(string.Empty, Title, gameObject , new Vector3(-50f, -50f, 0), false, true);			
		}
		else
		{
			DesTipMgr.OnenTip(Title, Dec, gameObject , new Vector3(0,-50, 0), true, true);
		}
	}

	public void ClickPhotoUP()
	{
		DesTipMgr.CloseTip();
	}
}
