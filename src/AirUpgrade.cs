/*
 * Drives the plane upgrade panel: InitAirUpgrade finds the plane-level row that matches the
 * plane's current level and type, fills the material slots from that row's comma-separated id and
 * count lists, and sets the uranium cost label, both experience bars, the full marker and the
 * button state. OnEnable and OnDisable hook freshPanel to Game.Instance.ItemUpdate, so each item
 * change rebuilds the panel from the stored airItem and AirRow; InitAirUpgrade must therefore have
 * run once before an update arrives. ClickUPBtn relies on the times, ExpOnce, MaxExp and
 * planeLevelRow cached by that pass. When materials are short it prices them and offers
 * BuyAllMaterials, when uranium is short it offers BuyRes, and otherwise it sends the level-up
 * request. CanUpgraade and GetNeedItemIndex are static checks that repeat the same table lookup
 * against current holdings and do not touch the panel.
 */
using UnityEngine;
using System;
using System.Collections.Generic;


/// <summary>
/// 升级界面/// 
/// </summary>
public class AirUpgrade : MonoBehaviour
{
    public UILabel UpOilLa;
    public UISprite UpOilBg;
    public UISlider ExpSlider;
    public UISlider NextExpSlider;
    public GameObject FullExp;
    public UIButton UPbtn;  // 升级按钮
    public UILabel UpBtnLevel;
    public AirUpgradeMaterItem[] MaterItem;

    public GameObject Effect;
    /// <summary>
    /// Plane table row given to InitAirUpgrade, kept with airItem so freshPanel can rebuild the
    /// panel without arguments.
    /// </summary>
    ExlRow AirRow;

    net_pb.PBItem airItem;
    private int MaxLevel;
    private int MaxExp;
    /// <summary>
    /// Experience that one round of all listed materials grants, summed over the filled slots in
    /// InitAirUpgrade.
    /// </summary>
    int ExpOnce;
    /// <summary>
    /// Pending level-up requests: raised when ClickUPBtn sends one and lowered, never below zero,
    /// on each InitAirUpgrade.
    /// </summary>
    int ClickBtn = 0;
    int _NeedUra;
    int costGold = 0;
    int times;
    /// <summary>
    /// Last plane-level row that matched level and type; it is only assigned on a match and is not
    /// cleared before the search.
    /// </summary>
    ExlRow planeLevelRow;

    /// <summary>
    /// Gold total for the missing materials, rebuilt on each ClickUPBtn and compared with the gold
    /// balance in BuyAllMaterials.
    /// </summary>
    int BuyMaterialNeedGold = 0;
    /// <summary>
    /// Material id to missing count, filled in ClickUPBtn and read by BuyAllMaterials.
    /// </summary>
    Dictionary<int, int> NeedMateritemCount = new Dictionary<int, int>();
   

    void OnEnable()
    {
        Game.Instance.ItemUpdate += freshPanel;
    }

    void OnDisable()
    {
        Game.Instance.ItemUpdate -= freshPanel;
    }

    public void freshPanel(int num)
    {
        InitAirUpgrade(this.airItem, this.AirRow);
    }

    // 初始化升级面板/// 
    public void InitAirUpgrade(net_pb.PBItem airItem, ExlRow AirRow)
    {
        // Closes the overlay that ClickUPBtn opens before it sends a request.
        LittleLoading.Close();
        if (ClickBtn > 0) ClickBtn--;

        this.airItem = airItem;
        this.AirRow = AirRow;

        MaxLevel = AirRow.GetRowField(ExlField_AirPlane.Level_Max);
        int AirPlaneType = AirRow.GetRowField(ExlField_AirPlane.PlaneType);
        // Linear scan of the whole table; if several rows match, the last one wins.
        for (int i = 0, l = ExlDataMgr.PlaneLevel.GetRowCount(); i < l; i++)
        {
            ExlRow row = ExlDataMgr.PlaneLevel.GetRowByIndex(i);
            if (row.GetRowField(ExlField_PlaneLevel.PlaneLevel) == airItem.plane.level && row.GetRowField(ExlField_PlaneLevel.PlaneType) == AirPlaneType)
            {
                planeLevelRow = row;
            }
                
        }

        if (planeLevelRow == null)return;

        string strMaterial = planeLevelRow.GetRowField(ExlField_PlaneLevel.Need_Material).ToString();
        string strMatNums = planeLevelRow.GetRowField(ExlField_PlaneLevel.Material_Num).ToString();

        // The two lists are parallel: entry i gives the material id and per-round count for slot
        // i, e.g. "101,102" with "5,3".
        string[] ArrayMaterials = strMaterial.Split(',');
        string[] ArrayMatNums = strMatNums.Split(',');

        int NeedProduce = planeLevelRow.GetRowField(ExlField_PlaneLevel.NeedUranium);
        // A negative uranium cost is shown as 0.
        if (NeedProduce < 0)
            UpOilLa.text = "0";
        else
            UpOilLa.text = GameCoinUtil.ToQianFenHaoString(NeedProduce);
        for (int i = 0; i < ArrayMaterials.Length; i++)
        {
            // List entries beyond the slot count are ignored; slots beyond the list are not
            // re-initialised and keep their previous contents.
            if (i < MaterItem.Length)
            {
                MaterItem[i].InitAirUpgradeMaterItem(int.Parse(ArrayMaterials[i]), int.Parse(ArrayMatNums[i]));
            }
        }

        ExpOnce = 0;
        // times is the smallest number of whole upgrades any single material can pay for, e.g.
        // holdings for 4, 2 and 7 rounds give 2. Only slots filled from the current row count.
        times = MaterItem[0].Times;
        for (int i = 0; i < MaterItem.Length && i < ArrayMaterials.Length; i++)
        {
            ExpOnce += MaterItem[i].Exp;

            if (MaterItem[i].Times < times)
            {
                times = MaterItem[i].Times;
            }
        }

        // Experience for the current level, scaled by the plane's PlaneLevel field; e.g. a base of
        // 100 and a field value of 3 give 300.
        MaxExp = ExlField_PlaneLevel.GetPlaneExp(airItem.plane.level) * (int)AirRow.GetRowField(ExlField_AirPlane.PlaneLevel);

        if (times <= 0)
        {
            SetBtn(true);
            NextExpSlider.value = 0;
        }
        else
        {
            SetBtn(true);
            // Preview after one more round: exp 120, ExpOnce 60 and MaxExp 300 give (120 + 60) /
            // 300 = 0.6.
            NextExpSlider.value = ((float)airItem.plane.exp + (float)ExpOnce) / MaxExp;
        }

        // This runs after the branch above, so at the level cap it overrides that branch and
        // disables the button.
        if (airItem.plane.level >= AirRow.GetRowField(ExlField_AirPlane.Level_Max))
        {
            SetBtn(false);
        }

       // This runs after the cap check, so a short uranium balance leaves the button enabled. The
       // red must be set after SetBtn, because SetBtn resets the cost label to white.
       if(Game.Instance.ClientRoleInfo.uranium < NeedProduce)
        {
            SetBtn(true);
            UpOilLa.color = new Color(1, 83f / 255f, 83f / 255f, 255);
        }
    

        ExpSlider.value = (float)airItem.plane.exp / (float)MaxExp;

        // The full marker follows the level cap alone, not the experience bar.
        if (MaxLevel <= airItem.plane.level)
        {
            FullExp.SetActive(true);
        }
        else
        {
            FullExp.SetActive(false);
        }
    }

    /// <summary>
    /// 播放词条特效
    /// </summary>
    void PlayEffect()
    {
        Effect.SetActive(true);
    }

    /// <summary>
    /// 设置按钮状态
    /// </summary>
    /// <param name="temp"></param>
    private void SetBtn(bool temp)
    {
        // Enabled tints the level label, cost label and cost background white; disabled turns all
        // three gray.
        if (temp)
        {
            UPbtn.isEnabled = true;
            UpBtnLevel.color = new Color(1, 1, 1, 255);
            UpOilLa.color = new Color(1, 1, 1, 255);
            UpOilBg.color = new Color(1, 1, 1, 255);
        }
        else
        {
            UPbtn.isEnabled = false;
            UpBtnLevel.color = Color.gray;
            UpOilLa.color = Color.gray;
            UpOilBg.color = Color.gray;
        }
    }

    /// <summary>
    /// 是否能够升级/// 
    /// </summary>
    /// <param name="airitem"></param>
    /// <returns></returns>
    public static bool CanUpgraade(net_pb.PBItem airitem, bool ContainRes = true, bool frombuilding = false)
    {
        // Returns true only when the plane is in the table, is below Level_Max, and holds every
        // material listed for its level and type in at least the listed count. With ContainRes
        // set, the uranium balance must also cover the cost; frombuilding is not read.
        ExlRow row = ExlDataMgr.AirPlane.GetRowById(airitem.plane.plane_id);

        int level = airitem.plane.level;

        if (row != null)
        {
           int AirlevelMax= row.GetRowField(ExlField_AirPlane.Level_Max);
          int AirPlaneType = row.GetRowField(ExlField_AirPlane.PlaneType);
            string strMaterial = null;
            string strMatNums = null;
            int produce = 0; ;

            // 等级最大
            if (AirlevelMax <= level)
            {
                return false;
            }

            // Returns false as soon as any index gives a null row; otherwise the last row matching
            // level and type supplies the lists and the cost.
            for (int i = 0, l = ExlDataMgr.PlaneLevel.GetRowCount(); i < l; i++)
            {
                ExlRow row2 = ExlDataMgr.PlaneLevel.GetRowByIndex(i);

                if (row2 == null)
                {
                    return false;
                }

                if (row2.GetRowField(ExlField_PlaneLevel.PlaneLevel) == airitem.plane.level && row2.GetRowField(ExlField_PlaneLevel.PlaneType) == AirPlaneType)
                {
                    strMaterial = row2.GetRowField(ExlField_PlaneLevel.Need_Material).ToString(); ;
                    strMatNums = row2.GetRowField(ExlField_PlaneLevel.Material_Num).ToString();
                    produce = row2.GetRowField(ExlField_PlaneLevel.NeedUranium);
                }
            }

            string[] ArrayMaterials = strMaterial.Split(',');
            string[] ArrayMatNums = strMatNums.Split(',');

            for (int i = 0; i < ArrayMaterials.Length; i++)
            {
                if (Game.AirPlaneMgr.GetAirMaterialNum(int.Parse(ArrayMaterials[i])) < int.Parse(ArrayMatNums[i]))
                {
                    return false;
                }

                if (Game.Instance.ClientRoleInfo.uranium < produce && ContainRes) {
                    return false;
                }

            }

            return true;
        }
        return false;
    }

    /// <summary>
    /// 获得材料最少的类型/// 
    /// </summary>
    /// <param name="airitem"></param>
    /// <returns></returns>
    public static int GetNeedItemIndex(net_pb.PBItem airitem)
    {
        // Returns the slot index of the first material held below its required count; e.g.
        // holdings 10 and 2 against needs 5 and 3 give 1. It also returns 0 when nothing is short
        // or when no plane row, level row or null row blocks the lookup, so 0 also stands for no
        // shortage.
        ExlRow row = ExlDataMgr.AirPlane.GetRowById(airitem.plane.plane_id);

        if (row != null)
        {
            int AirlevelMax = row.GetRowField(ExlField_AirPlane.Level_Max);
            int AirPlaneType = row.GetRowField(ExlField_AirPlane.PlaneType);
            string strMaterial = null;
            string strMatNums = null;
          

            for (int i = 0, l = ExlDataMgr.PlaneLevel.GetRowCount(); i < l; i++)
            {
                ExlRow row2 = ExlDataMgr.PlaneLevel.GetRowByIndex(i);

                if (row2 == null)
                {
                    return 0;
                }

                if (row2.GetRowField(ExlField_PlaneLevel.PlaneLevel) == airitem.plane.level && row2.GetRowField(ExlField_PlaneLevel.PlaneType) == AirPlaneType)
                {
                    strMaterial = row2.GetRowField(ExlField_PlaneLevel.Need_Material).ToString(); ;
                    strMatNums = row2.GetRowField(ExlField_PlaneLevel.Material_Num).ToString();
                    
                }
            }

            if (strMaterial == null) return 0;

            string[] ArrayMaterials = strMaterial.Split(',');
            string[] ArrayMatNums = strMatNums.Split(',');

            for (int i = 0; i < ArrayMaterials.Length; i++)
            {
                if (Game.AirPlaneMgr.GetAirMaterialNum(int.Parse(ArrayMaterials[i])) < int.Parse(ArrayMatNums[i]))
                {
                    return i;
                }
            }
        }
        return 0;
    }


    public void ClickUPBtn()
    {
        AirInfoUI.HideWeakGuide();
        // At the level cap with a full bar, shows message -19207, ends the current guide and
        // stops.
        if (MaxLevel <= airItem.plane.level && ExpSlider.value >= 1)
        {
            Singleton<MessageTotalMgr>.Instance.PushMessage(-19207, false);
            Game.FreshmanGuideMgr.EndGuide(UIGuideMgr.Instance.GuideId);
            return;
        }


        // No slot can pay for a full round, so work out how many rounds reach MaxExp and price
        // everything that is missing.
        if (times <= 0)
        {
            BuyMaterialNeedGold = 0;
            int NeedExp = MaxExp - airItem.plane.exp;
            // Ceiling division: NeedExp 250 with ExpOnce 100 is 2 remainder 50, so NeedTimes
            // becomes 3.
            int NeedTimes = NeedExp / ExpOnce;
            if (NeedExp % ExpOnce != 0)
            {
                NeedTimes += 1;
            }

            // Drops counts left over from an earlier click.
            if (NeedMateritemCount.Count != 0)
            {
                NeedMateritemCount.Clear();
            }

            if (planeLevelRow == null) return;

            string strMaterial = planeLevelRow.GetRowField(ExlField_PlaneLevel.Need_Material).ToString();
            string strMatNums = planeLevelRow.GetRowField(ExlField_PlaneLevel.Material_Num).ToString();

            string[] ArrayMaterials = strMaterial.Split(',');
            string[] ArrayMatNums = strMatNums.Split(',');


            for (int i = 0; i < ArrayMaterials.Length; i++)
            {
                if (i < MaterItem.Length)
                {
                    int id = int.Parse(ArrayMaterials[i]);
                    // Missing count is the per-round need times the rounds minus holdings, floored
                    // at 0; e.g. need 5 for 3 rounds while holding 4 gives 11.
                    int needNum = int.Parse(ArrayMatNums[i]) * NeedTimes - Game.AirPlaneMgr.GetAirMaterialNum(id);
                    if (needNum <= 0)
                    {
                        needNum = 0;
                    }
                    // An id listed twice keeps only its first missing count in the dictionary, but
                    // the gold line below adds every listing.
                    if (!NeedMateritemCount.ContainsKey(id) && needNum > 0)
                    {

                        NeedMateritemCount.Add(id, needNum);
                    }
                    // Each missing unit costs GetItemCost gold, so 11 units at 20 add 220.
                    BuyMaterialNeedGold += needNum * ExlField_Item.GetItemCost(id);
                }
            }

            MessageCase menu = new MessageCase();
            // Shows text 2000313 formatted with the gold total; confirming calls BuyAllMaterials.
            menu.Show(string.Format(ExlDataMgr.GetText(2000313), BuyMaterialNeedGold), WorldUIMain.Instance.CenterCityUI, BuyAllMaterials, null);
            return;
        }


        int NeedProduce = planeLevelRow.GetRowField(ExlField_PlaneLevel.NeedUranium);
        // Prices the uranium shortfall in gold; only BuyRes uses it, and only when the balance is
        // below NeedProduce.
        costGold = ExlField_ItemInstantCost.GetCostGold(CostTypes.SILVER, NeedProduce - Game.Instance.ClientRoleInfo.uranium);
        if (NeedProduce > Game.Instance.ClientRoleInfo.uranium)
        {
            
            MessageCase menu = new MessageCase();
            menu.Show(string.Format(ExlDataMgr.GetText(2000114), costGold), WorldUIMain.Instance.CenterCityUI, BuyRes, null);
            return;
        }
        ClickBtn++;

        // The overlay stays open until the next InitAirUpgrade closes it.
        LittleLoading.Open(3);

        // Affordable rounds are the uranium balance divided by the cost, or times when the cost is
        // zero, capped at times; both branches below send the same single request.
        long Times = NeedProduce > 0 ? Game.Instance.ClientRoleInfo.uranium / NeedProduce : this.times;
        if (Times > this.times)
        {
            Times = this.times;
        }

        if (Times > 1)
        {
            GameSendMsg.C2SPlaneLevelUp(airItem.plane.produce_id);
        }
        else
        {
            GameSendMsg.C2SPlaneLevelUp(airItem.plane.produce_id);
        }
        

        Game.C2CGuide();
    }

    public void BuyRes(object obj)
    {
        // Confirm handler for the uranium prompt: with enough gold it sends the level-up request
        // and closes the window; otherwise it shows message -10100.
        if (Game.Instance.ClientRoleInfo.gold >= costGold)
        {
            GameSendMsg.C2SPlaneLevelUp(airItem.plane.produce_id);
            WorldUIMain.Instance.CloseUIWindow();
        }
        else
        {
            Singleton<MessageTotalMgr>.Instance.PushMessage(-10100, false);
        }
    }

    public void BuyAllMaterials(object obj)
    {
        // Sends one buy request for each slot whose material id has a missing count, so a repeated
        // id is bought once per slot.
        if (Game.Instance.ClientRoleInfo.gold >= BuyMaterialNeedGold)
        {
            for (int i = 0; i < MaterItem.Length; i++)
            {
                int id = MaterItem[i].GetMaterialId();
                if (NeedMateritemCount.ContainsKey(id))
                {
                    int num = NeedMateritemCount[id];
                    if (num > 0)
                    {
                        GameSendMsg.C2SItemBuy(id, num);
                    }
                }
            }
        }
        else
        {
            Singleton<MessageTotalMgr>.Instance.PushMessage(-10100, false);
        }
    }

    public void GotoBuyMaterials(object obj) { 
        // Opens the common item window and initialises it with 40; nothing happens if the window
        // does not open.
        ComponentBase com = WorldUIMain.Instance.OpenUIWindowBase("Prefabs/Items/ItemCommon");
        if (com == null) {
            return;
        }
        (com as ItemCommon).InitItemCommon(40);
    }
}
