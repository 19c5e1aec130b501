/*
 * Drives the carrier quality-upgrade window. InitUI takes the carrier info and looks up its
 * current and next quality rows. It then fills the basic info, the uranium requirement, the
 * material slots, the base stats and the special bonuses from those rows. The upgrade button
 * checks, in order, top quality, the level needed for the next quality, materials and uranium.
 * Missing materials open a purchase window, and a uranium shortfall offers a gold purchase;
 * otherwise the upgrade request is sent. While enabled, the window listens for carrier updates and
 * opens a success panel when the shown carrier's quality rises.
 */
using UnityEngine;

public class CVBaseClassUI : ComponentBase
{
    /// <summary>
    /// CV基本信息
    /// </summary>
    public CVBasicInfoUI CVBasicInfo;

    /// <summary>
    /// 紫金标签
    /// </summary>
    public UILabel NeedULabel;
    /// <summary>
    /// 需求材料
    /// </summary>
    public BaseClassMaterItemUI[] NeedItems;
    /// <summary>
    /// 基本属性
    /// </summary>
    public CVBaseAttributeUI[] BasisAttributes;
    /// <summary>
    /// CV特殊属性，显示和隐藏控制
    /// </summary>
    public CVBaseAttributeMgrUI CvBaseAttMgr;
    /// <summary>
    /// 当前查看CV数据
    /// </summary>
    net_pb.S2CAirCraftCarrier _CurrBaseInfo;
    /// <summary>
    /// 下一个品质
    /// </summary>
    private ExlRow _NextQualityRow;
    /// <summary>
    /// 当前品质
    /// </summary>
    private ExlRow _CurrBaseQualityRow;

    private int _BuyResUCostGold;

    #region setup & destroy
    void OnEnable()
    {
        // The handler is added on enable and removed on disable, so updates are only handled while
        // the window is active. Removing with a new delegate works because C# delegates compare
        // equal by target and method.
        Game.Instance.S2CCVInfoUpdateEvent += new Game.OnS2CCVInfoUpdate(UpdateCV);
    }

    void OnDisable()
    {
        Game.Instance.S2CCVInfoUpdateEvent -= new Game.OnS2CCVInfoUpdate(UpdateCV);
    }
    #endregion

    /// <summary>
    /// 新UI接口调用
    /// </summary>
    /// <param name="paramsList"></param>
    public override void InitUI(params object[] paramsList)
    {
        if (paramsList == null || paramsList.Length < 1)
            return;
        // The first parameter must be the carrier info, and the cast throws for any other type.
        // The current quality row must exist, because its NeedU column is read below without a
        // check.
        _CurrBaseInfo = (net_pb.S2CAirCraftCarrier)paramsList[0];
        _NextQualityRow = ExlField_CVQualityNew.GetNextQualityRow(_CurrBaseInfo.infoId, _CurrBaseInfo.colorQuality);
        _CurrBaseQualityRow = ExlField_CVQualityNew.GetQualityRow(_CurrBaseInfo.infoId, _CurrBaseInfo.colorQuality);

        //InitCV
        if (CVBasicInfo != null)
            CVBasicInfo.Init(_CurrBaseInfo, _NextQualityRow);
        int resTypeNum = (int)_CurrBaseQualityRow.GetRowField(ExlField_CVQualityNew.NeedU);
        // A negative requirement is shown as 0; for example, -1 becomes "0". This clamp affects
        // the label only, and OnClickUpQua reads NeedU again without it.
        if (resTypeNum < 0)
            resTypeNum = 0;
        NeedULabel.text = GameCoinUtil.ToQianFenHaoString(resTypeNum);
        InitNeedItems(_CurrBaseQualityRow);
        InitBasisAttributes(_CurrBaseInfo, _CurrBaseQualityRow, _NextQualityRow);
        // 刻印设置
        CvBaseAttMgr.InitSpecialAttribute(_CurrBaseInfo, _CurrBaseQualityRow, _NextQualityRow);
    }

    /// <summary>
    /// 更新CV
    /// </summary>
    /// <param name="info"></param>
    private void UpdateCV(net_pb.S2CAirCraftCarrier info)
    {
        if (info == null)
            return;
        // The success panel opens only when the carrier on screen rises in grade; any update of
        // that carrier replaces the stored info, and another carrier's update leaves it.
        if (info.produceId == _CurrBaseInfo.produceId)
        {
            if(info.colorQuality > _CurrBaseInfo.colorQuality)
                GetCV(info);
            _CurrBaseInfo = info;
        }
    }

    public void InitNeedItems(ExlRow row)
    {
        for (int i = 0; i < NeedItems.Length; i++)
        {
            // Slot i receives index i + 1, so array order matches the NeedItemID_1 to _3 columns.
            NeedItems[i].Init(row, i + 1);
        }
    }

    public void InitBasisAttributes(net_pb.S2CAirCraftCarrier info, ExlRow CurrQuality, ExlRow nextQuality)
    {
        for (int i = 0; i < BasisAttributes.Length; i++)
        {
            BasisAttributes[i].InitBasisAttribute(info, CurrQuality, nextQuality);
        }
    }

    /// <summary>
    /// 关闭按钮
    /// </summary>
    public void ClickClose()
    {
        WorldUIMain.Instance.CloseWindowsBase();
    }

    /// <summary>
    /// 点击升级按钮
    /// </summary>
    public void OnClickUpQua()
    {
        // The top-quality check comes first. If it fails, no level, material or uranium message is
        // shown.
        int currQualityMaxLevel = -1;
        if (Game.CVMgr.JudgeQualityMaxLevel(_CurrBaseInfo.infoId, _CurrBaseInfo.colorQuality))
        {
            Singleton<MessageTotalMgr>.Instance.PushMessage(-127049); //该航母已达最高品质
            return;
        }
        else if (!Game.CVMgr.JudgeBaseLevelLimitColorQuality(_CurrBaseInfo.colorQuality, out currQualityMaxLevel))
        {
            // The out parameter carries the level the carrier must reach, and that level is
            // inserted into the message.
            Singleton<MessageTotalMgr>.Instance.PushMessage(-127048, false, currQualityMaxLevel); // 该航母需要提升到x级才可以进化为超凡品质
            return;
        }

        if (_CurrBaseInfo == null || _CurrBaseInfo.produceId < 1)
            return;
        // Materials are checked before uranium. A shortfall in any slot opens the purchase window
        // for the quality row's ItemBoxID, and the uranium check is never reached.
        if (!IsItemFullfill())
        {
            BuyItems(_CurrBaseQualityRow);
            return;
        }
        int minResCount = (int)_CurrBaseQualityRow.GetRowField(ExlField_CVQualityNew.NeedU);
        // The gold cost covers only the uranium shortfall; for example, needing 5000 with 3200
        // held prices 1800. It is computed before the comparison but used only when the dialog
        // below is shown. BuyResU later reads it from the field.
        _BuyResUCostGold = ExlField_ItemInstantCost.GetCostGold(CostTypes.SILVER, minResCount - (int)Game.Instance.ClientRoleInfo.uranium);
        if (minResCount > (int)Game.Instance.ClientRoleInfo.uranium)
        {
            MessageCase mc = new MessageCase();
            // Confirming the dialog calls BuyResU, which checks gold against the cost stored just
            // above.
            mc.Show(string.Format(ExlDataMgr.GetText(2000114), _BuyResUCostGold), WorldUIMain.Instance.CenterCityUI,
                    BuyResU, null, null, null);
            return;
        }
        GameSendMsg.C2SCVColorQualityUp(_CurrBaseInfo.produceId);
    }

    /// <summary>
    /// 购买资源紫金
    /// </summary>
    /// <param name="obj"></param>
    public void BuyResU(object obj)
    {
        // If gold covers the stored cost, the same upgrade request is sent and the window is
        // closed. Otherwise a not-enough-gold message is shown and nothing is sent.
        if (Game.Instance.ClientRoleInfo.gold >= _BuyResUCostGold)
        {
            GameSendMsg.C2SCVColorQualityUp(_CurrBaseInfo.produceId);
            WorldUIMain.Instance.CloseWindowsBase();
        }
        else
        {
            Singleton<MessageTotalMgr>.Instance.PushMessage(-10100); // 提示金币不足
        }
    }
    /// <summary>
    /// 材料是否足够
    /// </summary>
    /// <returns></returns>
    private bool IsItemFullfill()
    {
        for (int i = 0; i < NeedItems.Length; i++)
        {
            // This stops at the first slot reporting too few items, so later slots are not
            // checked.
            if (!NeedItems[i].HaveItemEnough())
                return false;
        }
        return true;
    }
    /// <summary>
    /// 购买物品
    /// </summary>
    /// <param name="baseQualityRow"></param>
    private void BuyItems(ExlRow baseQualityRow)
    {
        ComponentBase item = WorldUIMain.Instance.OpenUIWindowBase("Prefabs/Items/ItemCommon", WorldPanelType.ClickWindow);
        if (item == null)
            return;
        (item as ItemCommon).InitItemCommon((int)baseQualityRow.GetRowField(ExlField_CVQualityNew.ItemBoxID), null, null);
    }
    /// <summary>
    /// 获得CV
    /// </summary>
    /// <param name="info"></param>
    private void GetCV(net_pb.S2CAirCraftCarrier info)
    {
        // The loading indicator is closed even when the carrier data row is missing. The panels
        // are closed, and the success panel opened, only when the row exists.
        LittleLoading.Close();
        ExlRow ncvRow = ExlDataMgr.CVData.GetRowById(info.infoId);
        if (ncvRow != null)
        {
            WorldUIMain.Instance.CloseAllUIPanel();
            WorldUIMain.Instance.CloseAllWindows();
            GameObject prefab = (GameObject)GameAssetCache.LoadPrefab("Prefabs/Base/CVGetSuccessPanel", false, true, true);
            GameObject go = NGUITools.AddChild(WorldUIMain.Instance.CenterCityUI, prefab);
            // The panel is added under the center city UI and given the carrier's data row and new
            // quality. Message 222 then receives the carrier's image id.
            go.GetComponent<CVGetSuccessUI>().Init(ncvRow, info.colorQuality);
            Singleton<MessageTotalMgr>.Instance.PushMessage(222, false, ncvRow.GetRowField(ExlField_CVData.CVImageID));
        }
    }
}
