/*
 * Shows one chip slot with icon, count, quality frame and stars, and marks it makeable when
 * AirChipMakeUI.CanMakeAir passes and the plane does not already exist. In shop mode an item whose
 * SellTime is not -1 shows a countdown in the count label, driven by Update. A click opens
 * AirInfoUI with a level-1 preview plane when built as CVBase, or else the chip-making window in
 * mode 1 for the shop and 0 elsewhere.
 */
using System;
using UnityEngine;
public class AirChipItemList : MonoBehaviour
{
    public UITexture ChipIcon;                      // 零件图标
    public UILabel chipNum;                         // 零件个数
    public UISprite[] QualitySpr;                   // 品质动画
    public UISprite qualityColor;                   // 品质颜色
    public UISprite qualityKT;                      // 零件品质框图
    public GameObject SpecialEffect;                // 特效
    public GameObject CanBeMade;                    // 提示可制作
    ExlRow AirChip_Row;
    net_pb.PBItem Item;
    [HideInInspector]
    public int ItemId = 0; 
    private bool isShop = false;

    public UISprite numBG;

    bool isCVBase = false;

    /// <summary>
    /// Set only when a shop countdown starts; Update runs the countdown while it is true and clears
    /// it at zero.
    /// </summary>
    bool bol = false;

    /// <summary>
    /// Seconds left until SellTime ends: end seconds minus current seconds, e.g. 5000 minus 4000
    /// gives 1000.
    /// </summary>
    double times = 0;

    string timeStr;

    int chipnum = 0;
	public void Init(net_pb.PBItem Item, ExlRow row,int itemid = 0, bool isShop = false,bool _isCVBase = false)
    {
		this.isShop = isShop;
        AirChip_Row = row;
        if (Item != null)
        {
            this.Item = Item;
            ItemId = Item.item_id;
            gameObject.name = "AirChipItemList";
            chipnum = Item.num;
			chipNum.text = Item.num.ToString();
		}
        else
        {
            ItemId = itemid;
            // Without a PBItem the count and label are reset to 0 while the Item field is left
            // unchanged.
            chipnum = 0 ;
            chipNum.text = "0";
        }
		if (isShop)
		{
			var ExlRow = ExlDataMgr.Item.GetRowById(ItemId);
			// A SellTime of -1 hides both the count label and its background; otherwise the
			// countdown starts.
			if(ExlRow != null &&ExlRow.GetRowField(ExlField_Item.SellTime).ToString() == "-1")
			{
				chipNum.gameObject.SetActive(false);
				numBG.gameObject.SetActive(false);
			}
			else
			{
				chipNum.gameObject.SetActive(true);
				numBG.gameObject.SetActive(true);
				double sTime = double.Parse(PayAcvitityList.endDateSeconds(ExlRow.GetRowField(ExlField_Item.SellTime).ToString()));
				double nowTime = double.Parse(PayAcvitityList.xDateSeconds());
				times = sTime - nowTime;
				bol = true;
			}
			
		}
        isCVBase = _isCVBase;
        if (_isCVBase)
        {
            CanBeMade.SetActive(false);
        }
        else
        {
            if (AirChipMakeUI.CanMakeAir(Item) && !Game.AirPlaneMgr.IsExistPlane(Item))
            {
                CanBeMade.SetActive(true);
            }
            else
            {
                CanBeMade.SetActive(false);
            }
        }

        ChipIcon.mainTexture = GameAssetCache.LoadTexture
            (ExlField_AirPlaneMake.GetRes((int)row.GetRowField(ExlField_AirPlaneMake.ChipID)), true);
        qualityKT.spriteName = Game.AirPlaneMgr.ShowQualBackgroundSpr((int)row.GetRowField(ExlField_AirPlaneMake.ChipQua));
		PlaneStarsManager.AddPlanStarsByChipId(ItemId, 28, gameObject, new Vector3(0,45.46f,0), 0.7f, PlaneStarsManager.AlignType.Center);
    }

    void OnEnable()
    {
        // Enabling the slot always hides SpecialEffect, so the effect never carries over from an
        // earlier showing.
        if (SpecialEffect.gameObject.activeSelf)
            SpecialEffect.gameObject.SetActive(false);
    }

    void OnDisable()
    {
        // Only enabled slots that were given a PBItem keep the name AirChipItemList set in Init.
        gameObject.name = "ZZAirChipItemList";
    }

    void Update()
    {
        if (bol)
        {
             // Each frame subtracts RealTime.deltaTime and shows the truncated seconds; the
             // countdown stops once the int cast reaches 0, e.g. at 0.4 seconds left.
             times -= RealTime.deltaTime;
             timeStr = DateTimeExtend.ToSmartTimeFormatString((int)times);
             chipNum.text = timeStr;
            if ((int)times == 0)
            {
                bol = false;
            }
        }
    }
    /// <summary>
    /// Qualities 1 to 4 each pick a corner sprite and a frame sprite; any other id sets both names
    /// to null.
    /// </summary>
    void ShowQualitySpr(int qualityId)
    {
        string qualitySprName = null;
        string qualityKTSprName = null;
        switch (qualityId)
        {
            case 1: qualitySprName = "FJ-lvsejiao_01"; qualityKTSprName = "FJ-tongyong_lv"; break;
            case 2: qualitySprName = "FJ-lansejiao_01"; qualityKTSprName = "FJ-tongyong_lan"; break;
            case 3: qualitySprName = "FJ-zisejiao_01"; qualityKTSprName = "FJ-tongyong_zi"; break;
            case 4: qualitySprName = "FJ-jinsejiao_01"; qualityKTSprName = "FJ-tongyong_jin"; break;
        }
        qualityKT.spriteName = qualityKTSprName;
        for (int i = 0; i < QualitySpr.Length; i++)
            QualitySpr[i].spriteName = qualitySprName;
    }


    private void OnClick()
    {
        if (isCVBase)
        {
            
            ComponentBase win1 = WorldUIMain.Instance.OpenWindowsBase("Prefabs/Factory/AirInfoUI", false);
            AirInfoUI makeui1 = (AirInfoUI)win1;
            // A new PBItem carries the plane id derived from the chip id and a level-1
            // PBPlaneInfo, so the info window previews the plane the chip makes.
            net_pb.PBItem i = new net_pb.PBItem();
            net_pb.PBPlaneInfo pPla = new net_pb.PBPlaneInfo();
            int PlaneId  = ExlField_AirPlaneMake.GetMakePlaneID(ItemId);
            pPla.level = 1;
            pPla.plane_id = PlaneId;
            i.item_id = PlaneId;
            i.plane = pPla;
            ExlRow tmpExlRow = ExlDataMgr.AirPlane.GetRowById(PlaneId);
            makeui1.InitAirInfoState(i, tmpExlRow); 
            makeui1.SetInfoShow();
            WorldUIMain.Instance.HideWeakGuide();
        }
        else
        {
            ComponentBase win = WorldUIMain.Instance.OpenUIWindowBase("Prefabs/Factory/AirChipMakeUI",0);
            if (win == null)
            {
                return;
            }
            AirChipMakeUI makeui = (AirChipMakeUI)win;
            if (isShop)
            {
                makeui.Init(Item,AirChip_Row,chipnum,ItemId,1);
            }
            else
            {
            	makeui.Init(Item,AirChip_Row,chipnum,ItemId,0);
            }
        }
        
    }
}
