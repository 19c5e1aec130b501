/*
 * Shows a large chip entry whose icon comes from the airplane resource of the row's MakePlaneID,
 * with stars below, and a click opens the chip-making window in mode 1. With a PBItem its id and
 * count are used; otherwise itemid supplies the id and the count keeps its previous value, zero on
 * a fresh entry.
 */
using UnityEngine;
public class AirChipItemBigList : MonoBehaviour
{
    public UITexture ChipIcon;                      // 零件图标
    public UISprite qualityKT;                      // 零件品质框图
    ExlRow AirChip_Row;
    net_pb.PBItem Item;
    [HideInInspector]
    public int ItemId = 0;
    int SaleCost = 0;
    int OldSaleCost = 0;
    int SaleId = 0;
    int CostType = 0;
    int chipnum = 0;

    //初始化 UI 信息
	public void InitAirChipItemBig(net_pb.PBItem Item, ExlRow row,int itemid = 0,int saleid = 0, int cost = 0,int oldCost = 0,int costtype = 0)
    {
        AirChip_Row = row;
        if (Item != null)
        {
            this.Item = Item;
            ItemId = Item.item_id;
            gameObject.name = "AirChipItemBigList";
            chipnum = Item.num;
        }
        else
        {
            ItemId = itemid;
        }
        SaleCost = cost;
        OldSaleCost = oldCost;
        SaleId = saleid;
        CostType = costtype;
        var ExlRow = ExlDataMgr.Item.GetRowById(ItemId);
        ChipIcon.mainTexture = GameAssetCache.LoadTexture
            (ExlField_AirPlane.GetRes((int)row.GetRowField(ExlField_AirPlaneMake.MakePlaneID)), true);
		PlaneStarsManager.AddPlanStarsByChipId(ItemId, 28, gameObject, new Vector3(0,-80,0), 1, PlaneStarsManager.AlignType.Center);
    }

    private void OnClick()
    { 
         // If the window cannot be opened the click does nothing.
         ComponentBase win = WorldUIMain.Instance.OpenUIWindowBase("Prefabs/Factory/AirChipMakeUI",0);
         if (win == null)
         {
             return;
         }
        AirChipMakeUI makeui = (AirChipMakeUI)win;
        makeui.Init(Item,AirChip_Row,chipnum,ItemId,1);
        // The sale is applied only when cost is positive, so an entry set up with the default cost
        // of 0 opens the plain make view.
        if (SaleCost > 0)
        {
            makeui.SetSale(SaleId,SaleCost,OldSaleCost,CostType);
        }
    }
}
