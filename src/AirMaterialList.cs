/*
 * A cell in the aircraft material list. Init fills in the quality sprites, icon and owned count.
 * Clicking the cell asks the shared AirPlaneUI.CB panel to show the material and records its item
 * id in the static MateraiID. ShowEffect() turns on the cell's effect only when the cell's item,
 * the last recorded id and a combine result found in CB.CheckItemIs all match.
 */
using UnityEngine;
using net_pb;
using System.Security.Policy;

public class AirMaterialList : MonoBehaviour
{
    public UITexture Icon;
    public UILabel num;
    public UISprite[] QualitySpr;
    public UISprite QualityStr;
    public UISprite Quality;
    
    private ExlRow AirMat_Row;
	private PBItem airItem;

	[HideInInspector]
	public UIRadioButton RadioButton;

	public GameObject Effect;

	/// <summary>
	/// Shared by every cell. Clicks here write it, and AirMaterialInfo.ClickOK writes the combine
	/// result id into it.
	/// </summary>
	public static int MateraiID;

	bool ShowSpecialEffect;

    void Awake()
	{
		RadioButton = gameObject.GetComponent<UIRadioButton>();
        ShowSpecialEffect = true;
    }

	void OnEnable()
	{
		Game.Instance.ShowEffect +=ShowEffect;
        Effect.SetActive(false);
	}

	void OnDisable()
	{
		Game.Instance.ShowEffect -=ShowEffect;
	}
    
    public void Init(PBItem airItem, ExlRow AirMaterial_Row)
    {
		ExlRow itemRow = ExlDataMgr.Item.GetRowById(airItem.item_id);
		if(itemRow != null)
		{
			QualityStr.spriteName = Game.AirPlaneMgr.ShowQualForegroundSpr((int)itemRow.GetRowField(ExlField_Item.ItemQuality));
			Quality.spriteName = Game.AirPlaneMgr.ShowQualBackgroundSpr((int)itemRow.GetRowField(ExlField_Item.ItemQuality));
		}
        AirMat_Row = AirMaterial_Row;
        Icon.mainTexture =  GameAssetCache.LoadTexture(ExlField_Material.GetRes((int)AirMaterial_Row.GetRowField(ExlField_Material.ID)));
        

       //数量
        num.text = airItem.num.ToString();

		// airItem is stored last. OnClick, RadionBtn and ShowEffect() all dereference it, so Init
		// must run before them.
		this.airItem = airItem;
    }

    void OnClick()
    {
        AirPlaneUI.CB.ShowMaterial(AirMat_Row, airItem);
		MateraiID = airItem.item_id;
    }

    public void RadionBtn()
    {

        AirPlaneUI.CB.ShowMaterial(AirMat_Row, airItem);
        MateraiID = airItem.item_id;
    }

	void ShowEffect(bool ifshow)
	{
		ShowSpecialEffect = ifshow;
	}

    public void ShowEffect()
	{

        int CombineId = 0;

        Effect.SetActive(false);

        if (AirPlaneUI.CB.CheckItemIs != null)
        {

            ShowSpecialEffect = false;


            for (int i = 0; i < AirPlaneUI.CB.CheckItemIs.Count; i++)
            {
                if (AirPlaneUI.CB.CheckItemIs[i].item_id == AirPlaneUI.CB.AirCombleId)
                {
                    ShowSpecialEffect = true;
                    CombineId = AirPlaneUI.CB.AirCombleId;

                }

            }
        }


        // For example, after a combine into item 205, only the cell for 205 lights up, and only if
        // CheckItemIs contains 205.
        if (CombineId == MateraiID && MateraiID == airItem.item_id)
        {
            Effect.SetActive(true);
        }
        
	}
}
