/*
 * Lets the player choose amounts of three resources to send to one alliance member, and sends them
 * as a resource-help march. InitMarket clears the previous choice, reads the player's stock, the
 * boosted carry limit and the marketplace tax, and asks the server for the march time, which
 * S2CMarketHelpTime shows. Pressing a slider records in _changeType which slider is being dragged.
 * Only that slider's Select handler turns its fraction into an amount; ResourcesLodUpdate then
 * trims the other two so the sum stays within MaxResourcesLoad, and TaxRateResLodUpdate shows the
 * tax and the net load. ClickHelpBtn reads the amounts back from the labels and sends them.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class MarketplaceHelp : MonoBehaviour
{
    public UIButton HelpBtn;
    public UILabel TimeLab;

    //Load Data
    public UILabel MyStoneNum;
    public UILabel MyWoodNum;
    public UILabel MySilverNum;

    public UILabel TaxRateNum;
    public UILabel TaxRateResNum;

    public UILabel ResourcesLoadNum;

    public UILabel SelectStoneNum;
    public UILabel SelectWoodNum;
    public UILabel SelectSilverNum;

    public UISlider StoneSlider;
    public UISlider WoodSlider;
    public UISlider SilverSlider;

    /// <summary>
    /// Holds the tax amount for the current selection, set in TaxRateResLodUpdate, not a rate.
    /// </summary>
    private float MaxTaxRate = 1;

    /// <summary>
    /// Upper bound on the sum of the three amounts; InitTaxRate replaces it with the boosted
    /// capacity.
    /// </summary>
    private int MaxResourcesLoad = 1;

    private int BuildLevel;

    private float ResourcesHelpCapacity;

    /// <summary>
    /// Tax from the MarketPlaceUP row for the marketplace level: divided by 100 it is the percent
    /// shown, and divided by 10000 it is the fraction applied, so 1500 means 15%.
    /// </summary>
    private float MarketTax;

    private int StoneNum;
    private int WoodNum;
    private int SilverNum;

    private int OldStoneNum;
    private int OldWoodNum;
    private int OldSilverNum;

    /// <summary>
    /// Which slider is being dragged: 1 stone, 2 wood, 5 silver, 0 none. The onDragPressed handlers
    /// set it and SliderFinish clears it.
    /// </summary>
    private int _changeType;

    private int resAllnum;

    /// <summary>
    /// The member receiving the help, set by InitMarket and used for the time request, the
    /// membership check and the march.
    /// </summary>
    public long AHelpRoleId;
    public long AHelpUserId;

    void Awake()
    {
        GameObject ob = GameAssetCache.LoadPrefab("Prefabs/CommonPrefab/CommonUITitleSmall") as GameObject;
        GameObject go = NGUITools.AddChild(gameObject, ob);
        CommonUITitleSmall title = go.GetComponent<CommonUITitleSmall>();
        title.Init(ExlDataMgr.GetText(148));
    }

    void OnEnable()
    {
        // Handlers are attached while enabled and detached in OnDisable, so a hidden panel
        // receives no slider or game events.
        StoneSlider.onDragFinished += SliderFinish;
        WoodSlider.onDragFinished += SliderFinish;
        SilverSlider.onDragFinished += SliderFinish;

        StoneSlider.onDragPressed += onDragPressedStone;
        WoodSlider.onDragPressed += onDragPressedWood;
        SilverSlider.onDragPressed += onDragPressedSilver;

        Game.Instance.MarketHelpTime += new Game.OnMarketHelpTime(S2CMarketHelpTime);
        Game.Instance.AllianceChangeMember += Instance_AllianceChangeMember;
    }

    void OnDisable()
    {
        StoneSlider.onDragFinished -= SliderFinish;
        WoodSlider.onDragFinished -= SliderFinish;
        SilverSlider.onDragFinished -= SliderFinish;


        StoneSlider.onDragPressed -= onDragPressedStone;
        WoodSlider.onDragPressed -= onDragPressedWood;
        SilverSlider.onDragPressed -= onDragPressedSilver;

        // A new delegate for the same instance and method compares equal to the one added in
        // OnEnable, so this removes it.
        Game.Instance.MarketHelpTime -= new Game.OnMarketHelpTime(S2CMarketHelpTime);
        Game.Instance.AllianceChangeMember -= Instance_AllianceChangeMember;
    }

    /// <summary>
    /// Closes this panel when AHelpRoleId is no longer found among the current alliance members.
    /// </summary>
    private void Instance_AllianceChangeMember()
    {
        bool b = true;
        List<net_pb.PBAllianceMember> MemberList = Game.AlliancesMgr.AllianceInfo.members;
        foreach (net_pb.PBAllianceMember i in MemberList)
        {
            if (i.role_id.Equals(AHelpRoleId))
            {
                b = false;
                break;
            }
        }
        if (b)
        {
            WorldUIMain.Instance.CloseLastUIPanel(ClosePanelEnum.CLOSE_EFFECT);
        }
    }

    /// <summary>
    /// Ends the loading indicator opened in InitMarket and shows the time the server returned.
    /// </summary>
    void S2CMarketHelpTime(int time)
    {
        LittleLoading.Close();
        TimeLab.text = time.ToSmartTimeFormatString();
    }

    /// <summary>
    /// Resets every slider, amount and label so nothing carries over from an earlier target, then
    /// loads stock and tax before requesting the time.
    /// </summary>
    public void InitMarket(long userId, long roleId)
    {
        AHelpUserId = userId;
        AHelpRoleId = roleId;
        StoneSlider.value = 0;
        WoodSlider.value = 0;
        SilverSlider.value = 0;
        StoneNum = 0;
        WoodNum = 0;
        SilverNum = 0;
        resAllnum = 0;
        SelectStoneNum.text = "0";
        SelectWoodNum.text = "0";
        SelectSilverNum.text = "0";
        InitMyResource();
        InitTaxRate();
        LittleLoading.Open(10);
        GameSendMsg.C2SMarketHelpTime(AHelpUserId, AHelpRoleId);
    }

    //Send
    void ClickHelpBtn()
    {
        // The amounts are read back from the labels, which hold comma-grouped text, so commas are
        // stripped before parsing. If all three are zero, a message box with text 1908 is shown
        // and nothing is sent.
        if (int.Parse(SelectStoneNum.text.Replace(",", string.Empty)) <= 0 && int.Parse(SelectWoodNum.text.Replace(",", string.Empty)) <= 0 &&
            int.Parse(SelectSilverNum.text.Replace(",", string.Empty)) <= 0)
        {
            MessageCase c = new MessageCase();
            c.ShowSingleBtn(ExlDataMgr.GetText(1908), null);
            return;
        }

        // Only resources with a positive amount go into the list, each entry pairing a resource id
        // with its amount.
        List<net_pb.PBNeedResource> PBNRList = new List<net_pb.PBNeedResource>();
        if (int.Parse(SelectStoneNum.text.Replace(",", string.Empty)) > 0)
        {
            net_pb.PBNeedResource PBNR = new net_pb.PBNeedResource();
            PBNR.resource_id = 4;
            PBNR.value = long.Parse(SelectStoneNum.text.Replace(",", string.Empty));
            PBNRList.Add(PBNR);
        }
        if (int.Parse(SelectWoodNum.text.Replace(",", string.Empty)) > 0)
        {
            net_pb.PBNeedResource PBNR = new net_pb.PBNeedResource();
            PBNR.resource_id = 3;
            PBNR.value = long.Parse(SelectWoodNum.text.Replace(",", string.Empty));
            PBNRList.Add(PBNR);
        }
        if (int.Parse(SelectSilverNum.text.Replace(",", string.Empty)) > 0)
        {
            net_pb.PBNeedResource PBNR = new net_pb.PBNeedResource();
            PBNR.resource_id = 2;
            PBNR.value = long.Parse(SelectSilverNum.text.Replace(",", string.Empty));
            PBNRList.Add(PBNR);
        }

        // Sends the ResourceHelp march to the target, then closes every panel and switches scene
        // with the list 1, 0.
        GameSendMsg.C2SMarch(WorldMarchEnum.ResourceHelp, 0, 1, AHelpRoleId, AHelpUserId, 0, 0, null, 0, -1, PBNRList);
        WorldUIMain.Instance.CloseAllUIPanel();
        List<int> scenetype = new List<int>();
        scenetype.Add(1);
        scenetype.Add(0);
        WorldUIMain.Instance.OnSceneChange(scenetype);
        return;
    }

    /// <summary>
    /// When a drag ends, no Select handler acts until the next press.
    /// </summary>
    void SliderFinish()
    {
        _changeType = 0;
    }

    void onDragPressedStone()
    {
        _changeType = 1;
    }

    void onDragPressedWood()
    {
        _changeType = 2;
    }

    void onDragPressedOre()
    {
        _changeType = 3;
    }

    void onDragPressedFood()
    {
        _changeType = 4;
    }

    void onDragPressedSilver()
    {
        _changeType = 5;
    }

    /// <summary>
    /// Keeps the selection within MaxResourcesLoad after one slider grew. The excess is taken from
    /// the other two amounts in proportion to their size, and the dragged amount is then set to
    /// whatever remains, so int truncation cannot leave the sum over the limit. Example: limit
    /// 1000, wood 400, silver 200, stone dragged to 700: over is 300, wood loses 200 and silver
    /// 100, and stone becomes 1000 - 200 - 100 = 700.
    /// </summary>
    void ResourcesLodUpdate()
    {
        float overNum = resAllnum - MaxResourcesLoad;
        // Within the limit nothing changes, and resAllnum keeps the sum set by the caller.
        if (resAllnum <= MaxResourcesLoad)
        {
            return;
        }
        else
        {
            overNum = resAllnum - MaxResourcesLoad;

            switch (_changeType)
            {
                case 1:
                    ProcessResExceptStone(overNum);
                    StoneNum = MaxResourcesLoad - WoodNum - SilverNum;
                    break;
                case 2:
                    ProcessResExceptWood(overNum);
                    WoodNum = MaxResourcesLoad - StoneNum - SilverNum;
                    break;
                case 5:
                    ProcessResExceptSilver(overNum); 
                    SilverNum = MaxResourcesLoad - StoneNum - WoodNum;
                    break;
            }
        }

        resAllnum = StoneNum + WoodNum + SilverNum;
    }

    /// <summary>
    /// Removes overNum from wood and silver by each one's share of their sum, then moves their
    /// labels and sliders to match. A slider's scale is MaxResourcesLoad when the player's stock of
    /// its resource (electric for wood, uranium for silver) is at least that, and otherwise the
    /// stock itself.
    /// </summary>
    void ProcessResExceptStone(float overNum)
    {
        float reduce = WoodNum + SilverNum;
        float k1 = WoodNum / reduce;
        float k4 = SilverNum / reduce;
        WoodNum = (int)(WoodNum - overNum * k1);
        SelectWoodNum.text = WoodNum.ToQianFenHaoString();
        if (Game.Instance.ClientRoleInfo.electric >= MaxResourcesLoad)
        {
            WoodSlider.value = WoodNum * 1f / MaxResourcesLoad;
        }
        else
        {
            WoodSlider.value = (float)(WoodNum * 1f / Game.Instance.ClientRoleInfo.electric);
        }

        SilverNum = (int)(SilverNum - overNum * k4);
        SelectSilverNum.text = SilverNum.ToQianFenHaoString();
        if (Game.Instance.ClientRoleInfo.uranium >= MaxResourcesLoad)
        {
            SilverSlider.value = SilverNum * 1f / MaxResourcesLoad;
        }
        else
        {
            SilverSlider.value = (float)(SilverNum * 1f / Game.Instance.ClientRoleInfo.uranium);
        }

    }

    /// <summary>
    /// Same as ProcessResExceptStone, but takes the excess from stone and silver; the stone slider
    /// scales against oil.
    /// </summary>
    void ProcessResExceptWood(float overNum)
    {
        float reduce = StoneNum + SilverNum;
        float k1 = StoneNum / reduce;
        float k4 = SilverNum / reduce;
        StoneNum = (int)(StoneNum - overNum * k1);
        SelectStoneNum.text = StoneNum.ToQianFenHaoString();
        if (Game.Instance.ClientRoleInfo.oil >= MaxResourcesLoad)
        {
            StoneSlider.value = StoneNum * 1f / MaxResourcesLoad;
        }
        else
        {
            StoneSlider.value = (float)(StoneNum * 1f / Game.Instance.ClientRoleInfo.oil);
        }

        SilverNum = (int)(SilverNum - overNum * k4);
        SelectSilverNum.text = SilverNum.ToQianFenHaoString();
        if (Game.Instance.ClientRoleInfo.uranium >= MaxResourcesLoad)
        {
            SilverSlider.value = SilverNum * 1f / MaxResourcesLoad;
        }
        else
        {
            SilverSlider.value = (float)(SilverNum * 1f / Game.Instance.ClientRoleInfo.uranium);
        }

    }

    /// <summary>
    /// Spreads overNum over all three amounts by each one's share of their sum, updating labels and
    /// sliders the same way.
    /// </summary>
    void ProcessResExceptOre(float overNum)
    {
        float reduce = StoneNum + WoodNum + SilverNum;
        float k1 = StoneNum / reduce;
        float k2 = WoodNum / reduce;
        float k4 = SilverNum / reduce;

        StoneNum = (int)(StoneNum - overNum * k1);
        SelectStoneNum.text = StoneNum.ToQianFenHaoString();
        if (Game.Instance.ClientRoleInfo.oil >= MaxResourcesLoad)
        {
            StoneSlider.value = StoneNum * 1f / MaxResourcesLoad;
        }
        else
        {
            StoneSlider.value = (float)(StoneNum * 1f / Game.Instance.ClientRoleInfo.oil);
        }

        WoodNum = (int)(WoodNum - overNum * k2);
        SelectWoodNum.text = WoodNum.ToQianFenHaoString();
        if (Game.Instance.ClientRoleInfo.electric >= MaxResourcesLoad)
        {
            WoodSlider.value = WoodNum * 1f / MaxResourcesLoad;
        }
        else
        {
            WoodSlider.value = (float)(WoodNum * 1f / Game.Instance.ClientRoleInfo.electric);
        }

        SilverNum = (int)(SilverNum - overNum * k4);
        SelectSilverNum.text = SilverNum.ToQianFenHaoString();
        if (Game.Instance.ClientRoleInfo.uranium >= MaxResourcesLoad)
        {
            SilverSlider.value = SilverNum * 1f / MaxResourcesLoad;
        }
        else
        {
            SilverSlider.value = (float)(SilverNum * 1f / Game.Instance.ClientRoleInfo.uranium);
        }

    }

    void ProcessResExceptFood(float overNum)
    {
        float reduce = StoneNum + WoodNum + SilverNum;
        float k1 = StoneNum / reduce;
        float k2 = WoodNum / reduce;
        float k4 = SilverNum / reduce;

        StoneNum = (int)(StoneNum - overNum * k1);
        SelectStoneNum.text = StoneNum.ToQianFenHaoString();
        if (Game.Instance.ClientRoleInfo.oil >= MaxResourcesLoad)
        {
            StoneSlider.value = StoneNum * 1f / MaxResourcesLoad;
        }
        else
        {
            StoneSlider.value = (float)(StoneNum * 1f / Game.Instance.ClientRoleInfo.oil);
        }

        WoodNum = (int)(WoodNum - overNum * k2);
        SelectWoodNum.text = WoodNum.ToQianFenHaoString();
        if (Game.Instance.ClientRoleInfo.electric >= MaxResourcesLoad)
        {
            WoodSlider.value = WoodNum * 1f / MaxResourcesLoad;
        }
        else
        {
            WoodSlider.value = (float)(WoodNum * 1f / Game.Instance.ClientRoleInfo.electric);
        }

        SilverNum = (int)(SilverNum - overNum * k4);
        SelectSilverNum.text = SilverNum.ToQianFenHaoString();
        if (Game.Instance.ClientRoleInfo.uranium >= MaxResourcesLoad)
        {
            SilverSlider.value = SilverNum * 1f / MaxResourcesLoad;
        }
        else
        {
            SilverSlider.value = (float)(SilverNum * 1f / Game.Instance.ClientRoleInfo.uranium);
        }

    }

    /// <summary>
    /// Takes the excess from stone and wood in proportion; stone is scaled against oil and wood
    /// against electric.
    /// </summary>
    void ProcessResExceptSilver(float overNum)
    {
        float reduce = StoneNum + WoodNum;
        float k1 = StoneNum / reduce;
        float k2 = WoodNum / reduce;
        StoneNum = (int)(StoneNum - overNum * k1);
        SelectStoneNum.text = StoneNum.ToQianFenHaoString();
        if (Game.Instance.ClientRoleInfo.oil >= MaxResourcesLoad)
        {
            StoneSlider.value = StoneNum * 1f / MaxResourcesLoad;
        }
        else
        {
            StoneSlider.value = (float)(StoneNum * 1f / Game.Instance.ClientRoleInfo.oil);
        }

        WoodNum = (int)(WoodNum - overNum * k2);
        SelectWoodNum.text = WoodNum.ToQianFenHaoString();
        if (Game.Instance.ClientRoleInfo.electric >= MaxResourcesLoad)
        {
            WoodSlider.value = WoodNum * 1f / MaxResourcesLoad;
        }
        else
        {
            WoodSlider.value = (float)(WoodNum * 1f / Game.Instance.ClientRoleInfo.electric);
        }
    }

    // TaxRate:Yeild Show
    void TaxRateResLodUpdate()
    {
        // Example: MarketTax 1500 with 1000 selected gives a tax of 150, so the labels show "-150"
        // and "850/" followed by the capacity.
        resAllnum = StoneNum + WoodNum + SilverNum;
        MaxTaxRate = resAllnum * (MarketTax / 10000);
        TaxRateResNum.text = "-" + ((int)MaxTaxRate).ToQianFenHaoString();

        ResourcesLoadNum.text = ((int)(resAllnum - ((int)MaxTaxRate))).ToQianFenHaoString() + "/" + ((int)ResourcesHelpCapacity).ToQianFenHaoString();
    }

    //ResourcesData
    public void SelectStoneSlider()
    {
        // Returns unless the stone slider is the one being dragged, so values that the Process
        // methods write to this slider are not read back as a new choice.
        if (_changeType != 1) return;

        // The slider's full range is MaxResourcesLoad when the player holds at least that much
        // oil, and otherwise all the oil held; e.g. limit 1000, oil 400, slider 0.5 gives 200.
        if (Game.Instance.ClientRoleInfo.oil >= MaxResourcesLoad)
        {
            StoneNum = (int)(StoneSlider.value * MaxResourcesLoad);
        }
        else
        {
            StoneNum = (int)(StoneSlider.value * Game.Instance.ClientRoleInfo.oil);
        }
        SelectStoneNum.text = StoneNum.ToQianFenHaoString();

        // The sum must be current before ResourcesLodUpdate compares it to the limit, and trimming
        // must run before the tax labels read the amounts.
        resAllnum = StoneNum + WoodNum + SilverNum;

        ResourcesLodUpdate();
        TaxRateResLodUpdate();
    }

    public void SelectWoodSlider()
    {
        // Same flow as SelectStoneSlider for wood, scaled against electric.
        if (_changeType != 2) return;

        if (Game.Instance.ClientRoleInfo.electric >= MaxResourcesLoad)
        {
            WoodNum = (int)(WoodSlider.value * MaxResourcesLoad);
        }
        else
        {
            WoodNum = (int)(WoodSlider.value * Game.Instance.ClientRoleInfo.electric);
        }
        SelectWoodNum.text = WoodNum.ToQianFenHaoString();

        resAllnum = StoneNum + WoodNum + SilverNum;

        ResourcesLodUpdate();
        TaxRateResLodUpdate();
    }

    public void SelectSilverSlider()
    {
        // Same flow for silver, scaled against uranium.
        if (_changeType != 5) return;

        if (Game.Instance.ClientRoleInfo.uranium >= MaxResourcesLoad)
        {
            SilverNum = (int)(SilverSlider.value * MaxResourcesLoad);
        }
        else
        {
            SilverNum = (int)(SilverSlider.value * Game.Instance.ClientRoleInfo.uranium);
        }
        SelectSilverNum.text = SilverNum.ToQianFenHaoString();

        resAllnum = StoneNum + WoodNum + SilverNum;

        ResourcesLodUpdate();
        TaxRateResLodUpdate();
    }

    //BufferData
    void InitTaxRate()
    {
        // Capacity comes from buffer boost 50 and serves as both the load limit and the
        // denominator of the load label.
        int num = Game.RoleBoostsBufferMgr.CommonBufferBoosts(50);
        ResourcesHelpCapacity = num;
        MaxResourcesLoad = num;
        ResourcesLoadNum.text = "0/" + ((int)ResourcesHelpCapacity).ToQianFenHaoString();
        // The tax is the MarketTax of the marketplace's level (MarketPlaceUP), shown as MarketplaceUI
        // shows it.
        BuildLevel = Game.CityMgr.BuildLevel(BuildingType.Marketplace);
        MarketTax = (int)ExlDataMgr.MarketPlaceUP.GetRowById(BuildLevel).GetRowField(ExlField_MarketplaceUP.MarketTax);
        // Integer division drops fractions of a percent, so 1550 shows as 15%.
        TaxRateNum.text = ((int)MarketTax / 100) + "%";
    }

    void InitMyResource()
    {
        // Shows the stock the sliders scale against: oil for stone, electric for wood, uranium for
        // silver.
        MyStoneNum.text = GameCoinUtil.CoinFormat(Game.Instance.ClientRoleInfo.oil);
        MyWoodNum.text = GameCoinUtil.CoinFormat(Game.Instance.ClientRoleInfo.electric);
        MySilverNum.text = GameCoinUtil.CoinFormat(Game.Instance.ClientRoleInfo.uranium);
    }

    void Update()
    {

    }
}
