/*
 * Runs a tabbed store window. Each Click*Btn handler sets ShopGroupId and checks whether that shop
 * group is unlocked. On success it records LastGroupId, shows one of four containers and fills it
 * by reusing pooled child widgets and hiding the extras. Item tabs collect the sellable ids of one
 * item group, and Update then creates their rows a few per frame. Black-market slots mirror
 * Game.StoreMgr.BlackMarketItemList and are refreshed by server events that OnEnable subscribes; a
 * coroutine drives the refresh countdown and updates the resource labels once a second. Promotion
 * events re-run the last opened tab's handler, so every tab builder must tolerate being called
 * repeatedly.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using net_pb;

public class StoreUI : ComponentBase
{
    public GameObject TopObj;
    public GameObject ItemParents;
    public UILabel BlackMarketCountDownLabel;
    public UIButton RefreshBlackMarketBtn;
    public UILabel FreeBtnLabel, GoldBtnLabel;
    public GameObject ItemsObj;
    public GameObject BlackMarketObj;
    public GameObject AirCarrierObj;
    public GameObject AirsObj;
    public GameObject BlackMarketParent;
    public GameObject AirCarrierParent;
    public GameObject AirsParent;
    public UIPanel AirsPanel;
    public UILabel MyElectric;
    public UILabel MyOil;
    public UILabel MyUranium;
    public UILabel[] LabName;
    public UIRadioButton[] radioBtn;
    public GameObject[] RedPoint;
    public GameObject[] Stars;
    /// <summary>
    /// Pool of row widgets reused across item tabs. Each group has two slots (Iteminfo[0] and
    /// Iteminfo[1]), and a slot whose ItemId is 0 counts as free.
    /// </summary>
    private List<ItemInfoGroup> ItemGroupList = new List<ItemInfoGroup>();//道具容器
    private List<CVResearchList> CVList = new List<CVResearchList>();//航母
    private GameObject ItemListPrefab;
    private GameObject cvResearchlistPrefab;
    private GameObject ShopChipPrefab;
    /// <summary>
    /// Upper bound for the burst of rows built on the first frame of an incremental build. In
    /// practice Update creates AddFristNum + 1 rows on that frame, then one row per frame.
    /// </summary>
    private int AddFristNum = 10;
    /// <summary>
    /// NGUI colour tags placed in front of the countdown text; CountSeconds closes the first one
    /// with "[-]" before switching to Green.
    /// </summary>
    private string Blue = "[5E838D]";
    private string Green = "[9BFF7C]";
    private bool ifTreasures;
    /// <summary>
    /// Black-market slot widgets matched by index to Game.StoreMgr.BlackMarketItemList. Entries
    /// past the manager's count are hidden but kept for reuse.
    /// </summary>
    private List<BlackMarketItem> BlackMarketItemList = new List<BlackMarketItem>();
    private List<AirChipItemBigList> shopChipList = new List<AirChipItemBigList>();
    private string TempText = string.Empty;
    /// <summary>
    /// Single-slot updates from the server wait here. Each enqueue schedules exactly one delayed
    /// dequeue, so updates are applied in arrival order.
    /// </summary>
    private Queue<PBIntKeyValue> BlackItems = new Queue<PBIntKeyValue>();

    private UIScrollView sView;
    private UIPanel _SoftClipPanel;
    private ItemInfoGroup TempItemInfoGroup;
    /// <summary>
    /// Item ids of the open item tab in display order; Update reads it by FrameNum index.
    /// </summary>
    private List<int> TempItemList = new List<int>();
    private float LastPositionY;//表格位置移动值
    private float CurrentPositionY;
    private float Y;
    /// <summary>
    /// While AddByFrame is true, Update keeps creating rows from TempItemList[FrameNum]. FrameNum
    /// is also the row's slot number, and CreatMyItemList uses it to place and name the row.
    /// </summary>
    private bool AddByFrame;
    private int FrameNum = 0;

    private StoreAir PromotionAir;                  //商店推广的飞机
    private CVResearchList PromotionAirCarrier;     //商店推广的航母
    private StoreItem PromotionItem;                //商店推广的道具
    private GameObject BlackMarketItemPrefab;
    /// <summary>
    /// ShopGroupId is the tab last requested and is set even when that tab turns out to be locked.
    /// LastGroupId changes only on a successful open; UnOpen uses it to move the radio button back,
    /// and RefreshSaleItem uses it to re-run the right tab.
    /// </summary>
    private int ShopGroupId;
    private int LastGroupId;
    /// <summary>
    /// Refresh price cached by setRefreshBtn and checked against the player's gold in
    /// RefreshBlackMarket.
    /// </summary>
    private int GoldCost;
    /// <summary>
    /// Handle of the running CountSeconds coroutine, kept so SetRefreshTime can stop it before
    /// starting a new one.
    /// </summary>
    private Coroutine countSecondsRoutine;

    private void Awake()
    {
        // These three prefabs are loaded once and cloned for carrier rows, item rows and plane
        // chip cards. BlackMarketItemPrefab is loaded later, on the first successful black-market
        // open.
        cvResearchlistPrefab = (GameObject)GameAssetCache.LoadPrefab("Prefabs/Base/CVResearchList");
        ItemListPrefab = (GameObject)GameAssetCache.LoadPrefab("Prefabs/Items/ItemTwoList");
        ShopChipPrefab = (GameObject)GameAssetCache.LoadPrefab("Prefabs/Factory/AirChipItemBigList");

        // Subscribed here and removed in OnDestroy rather than in OnDisable, so tab names and the
        // countdown caption still follow a language change while the window is hidden.
        Game.Instance.ChangeLanguageEvt += RefreshLanguage;
        TempText = ExlDataMgr.GetText(2306);
    }

    void OnDestroy()
    {
        Game.Instance.ChangeLanguageEvt -= RefreshLanguage;
    }

    void Start()
    {
        InitItemGrop();
        // Tab names are filled before the first frame, and the refresh button is wired by
        // assigning onClick, which replaces any handler set earlier.
        UIEventListener.Get(RefreshBlackMarketBtn.gameObject).onClick = RefreshBlackMarket;
    }

    public void Init()
    {
        InitFristBtn();

        // Turning TopObj off and then on makes its components run OnDisable/OnEnable again when it
        // was already active. When it was inactive, only the second call has an effect.
        SetVisable(TopObj, false);
        SetVisable(TopObj, true);
    }

    private void InitFristBtn()
    {
        // Radio index i corresponds to ShopGroupId i + 1, so index 0 is the black market.
        // ClickMarketBtn runs right after to fill it.
        radioBtn[0].Set(true);//默认黑色市场
        ClickMarketBtn();
    }

    private void RefreshLanguage()
    {
        InitItemGrop();
    }


    private void InitRes()
    {
        // MyOil shows stone, MyElectric wood and MyUranium silver. ClickOil, ClickEle and ClickU
        // open the matching resource types.
        MyOil.text = GameCoinUtil.CoinFormat(Game.LocalResMgr.GetLocalStone());
        MyElectric.text = GameCoinUtil.CoinFormat(Game.LocalResMgr.GetLocalWood());
        MyUranium.text = GameCoinUtil.CoinFormat(Game.LocalResMgr.GetLocalSilver());
    }

    void Update()
    {
        // Example with 25 ids: the while loop creates rows 0–9, then the block below creates row
        // 10 in the same frame (FrameNum 11). Each later frame adds one row, and the build ends at
        // FrameNum 25 with a scroll reset. An empty list stops on the first pass because FrameNum
        // 0 equals Count 0.
        if (AddByFrame)
        {
            // CreatMyItemList reads FrameNum to place the row, so the increment must come after
            // the call.
            while (FrameNum < AddFristNum)
            {
                if (FrameNum < TempItemList.Count)
                {
                    CreatMyItemList(TempItemList[FrameNum]);
                    FrameNum++;
                }
                if (FrameNum == TempItemList.Count)
                {
                    AddByFrame = false;
                    sView.ResetPosition();
                    return;
                }
            }
            // Handles one row per frame once the initial burst is done. The Count check again ends
            // the build and resets the scroll view so it fits the final content.
            if (FrameNum >= AddFristNum)
            {
                if (FrameNum < TempItemList.Count)
                {
                    CreatMyItemList(TempItemList[FrameNum]);
                }
                FrameNum++;
                if (FrameNum == TempItemList.Count)
                {
                    AddByFrame = false;
                    sView.ResetPosition();
                }
            }
        }
    }

    private void InitAddByFrame(List<net_pb.PBItem> ItemList)
    {
        // Fills the same TempItemList/FrameNum state as InitItem, but from PBItem entries, and in
        // the order given rather than sorted by rank.
        AddByFrame = true;
        if (TempItemList.Count != 0)
        {
            TempItemList.Clear();
        }
        for (int i = 0; i < ItemList.Count; i++)
        {
            TempItemList.Add(ItemList[i].item_id);
        }
        FrameNum = 0;
    }

    void OnEnable()
    {
        // Any incremental build left over from an earlier showing is dropped; a tab handler has to
        // start a new one. Every handler subscribed below is removed again in OnDisable.
        AddByFrame = false;
        Game.Instance.ItemBuySuccess += ItemBuySuccess;//道具购买
        Game.Instance.ItemUpdate += ItemS2CUpdate;//道具更新
        Game.Instance.UpdateBlackItemEve += PrepareRefreshOneBlackItem;      //刷新一个黑市商店物品
        Game.Instance.InitBlackItemsEve += RefreshBlackItems;    //刷新整个黑市商店物品
        Game.Instance.S2CShopPromotionEvent += RefreshSaleItem;  //刷新打折的商店物品
        Game.Instance.S2CGetCVEvent += GetCV;   //每次获得一个航母
        Game.Instance.AirItemAdd += GetAAir;   //每次获得一个飞机

        if (ItemParents != null)
        {
            // The item scroll view is expected on the direct parent of ItemParents. When
            // ItemParents is null, sView keeps its previous value.
            sView = ItemParents.transform.parent.gameObject.GetComponent<UIScrollView>();
        }

        if (sView != null && _SoftClipPanel == null)
        {
            _SoftClipPanel = sView.GetComponent<UIPanel>();
        }


        // Resource labels and tab badges are refreshed on every showing, not only on the first.
        InitRes();
        ShowRedLight();
    }

    void OnDisable()
    {
        Game.Instance.ItemUpdate -= ItemS2CUpdate;//道具更新
        Game.Instance.ItemBuySuccess -= ItemBuySuccess;
        Game.Instance.UpdateBlackItemEve -= PrepareRefreshOneBlackItem;      //刷新一个黑市商店物品
        Game.Instance.InitBlackItemsEve -= RefreshBlackItems;    //刷新整个黑市商店物品
        Game.Instance.S2CShopPromotionEvent -= RefreshSaleItem;  //刷新打折的商店物品
        Game.Instance.S2CGetCVEvent -= GetCV;   //每次获得一个航母
        Game.Instance.AirItemAdd -= GetAAir;    //每次获得一个飞机
    }

    private void ItemBuySuccess(int successID)
    {
        // Game.ItemsMgr.UpdataItem identifies which item widget started the purchase. The fly-to
        // effect plays only when it matches the id the server reports as bought.
        if (Game.ItemsMgr.UpdataItem != null && Game.ItemsMgr.UpdataItem.ItemID == successID)
        {
            Singleton<GetResAndGoosMgr>.Instance.ShowItemEffect(Game.ItemsMgr.UpdataItem.ItemParent.transform, Game.ItemsMgr.UpdataItem.ItemPos.transform, Game.ItemsMgr.UpdataItem.ItemID, 1, gameObject);
        }
    }

    private void ItemDestroyTabel()
    {
        if (sView != null)
        {
            sView.ResetPosition();
        }
    }
    /// <summary>
    /// 道具更新
    /// </summary>
    private void ItemS2CUpdate(int itemId)
    {
        // Treasure-chest items are skipped here, so they get no fly-to effect on update. The
        // following check keeps the effect from running when the widget's anchors have already
        // been destroyed.
        if (Game.ItemsMgr.UpdataItem != null && Game.ItemsMgr.UpdataItem.ItemID == itemId && !Game.ItemsMgr.UpdataItem.TreasureChests)
        {
            if (Game.ItemsMgr.UpdataItem == null || Game.ItemsMgr.UpdataItem.ItemParent == null || Game.ItemsMgr.UpdataItem.ItemPos == null)
            {
                return;
            }

            Singleton<GetResAndGoosMgr>.Instance.ShowItemEffect(
                Game.ItemsMgr.UpdataItem.ItemParent.transform,
                Game.ItemsMgr.UpdataItem.ItemPos.transform,
                Game.ItemsMgr.UpdataItem.ItemID,
                1,
                gameObject);
        }

        // Every pooled group is scanned, so an item shown in several groups is redrawn in each.
        // Within one group, slot 1 is checked only when slot 0 does not match.
        foreach (ItemInfoGroup itemGroup in ItemGroupList)
        {
            if (itemGroup != null)
            {
                if (itemGroup.Iteminfo[0] != null && itemGroup.Iteminfo[0].ItemId == itemId)
                {
                    itemGroup.Iteminfo[0].InitItemList(itemId, 0);
                }
                else if (itemGroup.Iteminfo[1] != null && itemGroup.Iteminfo[1].ItemId == itemId)
                {
                    itemGroup.Iteminfo[1].InitItemList(itemId, 0);
                }
            }
        }
    }

    //刷新整个黑市商店列表
    private void RefreshBlackItems()
    {
        // This is scheduled before the tab check, so the loading overlay opened by
        // RefreshBlackMarket closes after 2 seconds even when another tab is showing.
        Invoke("CloseLittleLoading", 2);
        // The server data is already in Game.StoreMgr, so skipping the rebuild here is harmless:
        // ClickMarketBtn rebuilds from the same list the next time the tab opens.
        if (ShopGroupId != 1)
        {
            return;
        }

        setRefreshBtn();
        SetRefreshTime();

        // Reuses slot widgets by index and creates only the missing ones from
        // BlackMarketItemPrefab, which ClickMarketBtn loads. The second argument grows by 0.3 per
        // slot, giving 0, 0.3, 0.6 for the first three.
        for (int i = 0; i < Game.StoreMgr.BlackMarketItemList.Count; i++)
        {
            if (i >= BlackMarketItemList.Count)
            {
                GameObject itemGo = NGUITools.AddChild(BlackMarketParent, BlackMarketItemPrefab);
                BlackMarketItem temp = itemGo.GetComponent<BlackMarketItem>();
                BlackMarketItemList.Add(temp);
                temp.refreshBlackMarket(Game.StoreMgr.BlackMarketItemList[i], i * 0.3f);
            }
            else
            {
                BlackMarketItemList[i].refreshBlackMarket(Game.StoreMgr.BlackMarketItemList[i], i * 0.3f);
            }
        }

        // Slots left over from a longer earlier list are hidden instead of destroyed; the
        // truthiness test skips widgets Unity has already destroyed.
        for (int i = Game.StoreMgr.BlackMarketItemList.Count; i < BlackMarketItemList.Count; i++)
        {
            if (BlackMarketItemList[i])
            {
                BlackMarketItemList[i].gameObject.SetActive(false);
            }
        }
    }

    //先入队列
    private void PrepareRefreshOneBlackItem(PBIntKeyValue info)
    {
        // Two updates arriving together queue two delayed calls; each call dequeues one entry, so
        // neither update is lost.
        BlackItems.Enqueue(info);
        // The one-second Invoke delays each slot refresh after its event arrives.
        Invoke("RefreshOneBlackItem", 1);
    }

    //从队列中取出
    private void RefreshOneBlackItem()
    {
        Invoke("CloseLittleLoading", 0.5f);
        if (BlackItems.Count == 0)
        {
            return;
        }

        // info.key is a 1-based slot number: key 3 refreshes BlackMarketItemList[2]. A key of 0,
        // or one beyond the manager's count, matches no index and is ignored.
        PBIntKeyValue info = BlackItems.Dequeue();
        for (int i = 0; i < Game.StoreMgr.BlackMarketItemList.Count; i++)
        {
            if (i == info.key - 1)
            {
                BlackMarketItemList[i].refreshBlackMarket(info.value, 0);
            }
        }
    }

    //刷新打折的商店物品
    private void RefreshSaleItem(int Saleid)
    {
        ShowRedLight();

        // Re-opening the last successful tab rebuilds its promotion row from fresh data.
        // LastGroupId 0, meaning no tab opened yet, matches no case and only the badges are
        // updated.
        switch (LastGroupId)
        {
            case 1://黑色市场--
                ClickMarketBtn();
                break;
            case 2://拍卖会--
                ClickAuctionBtn();
                break;
            case 3:
                ClickAirCarrierBtn();
                break;
            case 4:
                ClickAirBtn();
                break;
            case 5:
                ClickAirMaterialBtn();
                break;
            case 6:
                ClickSpecialItemBtn();
                break;
            case 7:
                ClickResourItemBtn();
                break;
            case 8:
                ClickSpeedUpItemBtn();
                break;
            case 9:
                ClickWarItemBtn();
                break;
            case 10:
                ClickTreasuresItemBtn();
                break;
        }
    }

    private void GetCV(S2CAirCraftCarrier newinfo)
    {
        LittleLoading.Close();
        // An id missing from the carrier table leaves the UI unchanged, apart from closing the
        // loading overlay above.
        ExlRow newcv = ExlDataMgr.CVData.GetRowById(newinfo.infoId);
        if (newcv != null)
        {
            // Every panel and window, including this store, is closed before the success panel is
            // added under the city UI root.
            WorldUIMain.Instance.CloseAllUIPanel();
            WorldUIMain.Instance.CloseAllWindows();

            GameObject prefab = (GameObject)GameAssetCache.LoadPrefab("Prefabs/Base/CVGetSuccessPanel");
            GameObject UIPanel = NGUITools.AddChild(WorldUIMain.Instance.CenterCityUI, prefab);
            UIPanel.GetComponent<CVGetSuccessUI>().Init(newcv, newinfo.colorQuality);
            // Message 222 gets the carrier's image id as its single format argument.
            Singleton<MessageTotalMgr>.Instance.PushMessage(222, false, new object[] { newcv.GetRowField(ExlField_CVData.CVImageID) });
        }
    }

    private void GetAAir(net_pb.PBItem Equip)
    {
        //如果是商店产生的，没有升级等级
        GetAPlane(Equip.plane.plane_id);
    }

    private void GetAPlane(int itemID)
    {
        //关闭商店
        WorldUIMain.Instance.CloseAllUIPanel();

        // The server sends only the plane id, so a level-1 PBPlaneInfo is built to give AirEffect
        // the structure it expects.
        PBHavePlaneInfo aircard = new PBHavePlaneInfo();
        PBPlaneInfo ssss = new PBPlaneInfo();
        ssss.level = 1;
        ssss.plane_id = itemID;
        aircard.info = ssss;

        GetAPlane(aircard);
    }

    private void GetAPlane(PBHavePlaneInfo air)
    {
        GameObject prefab = (GameObject)GameAssetCache.LoadPrefab("Prefabs/Factory/AirEffect");
        GameObject UIPanel = NGUITools.AddChild(WorldUIMain.Instance.CenterCityUI, prefab);
        UIPanel.GetComponent<AirEffect>().InitAirEffect(air);
    }



    //初始页签名称
    private void InitItemGrop()
    {
        // The loop runs up to and including GetRowCount, and indexes that return null are skipped.
        // ShowOrder is 1-based, so a row with ShowOrder 3 names LabName[2].
        for (int idx = 0; idx <= ExlDataMgr.ShopGroup.GetRowCount(); idx++)//商店分类Exl
        {
            ExlRow row = ExlDataMgr.ShopGroup.GetRowByIndex(idx);
            if (row != null)
            {
                var order = (int)row.GetRowField(ExlField_ShopGroup.ShowOrder);
                // An order larger than the number of labels is skipped rather than overflowing the
                // array.
                if (LabName.Length >= order)
                {
                    LabName[order - 1].text = ExlDataMgr.GetTranslation(row.GetRowField(ExlField_ShopGroup.GroupName).ToString());
                }
            }
        }
        // The countdown caption is reloaded here so a language change also reaches the
        // black-market timer label.
        TempText = ExlDataMgr.GetText(2306);
    }

    //购买和使用道具按钮事件
    private void ClickUseItem(int itemId)
    {
        LittleLoading.Open(10);
        int count = 1;
        // Item types for which GetItemTypeState is true are used all at once, for the full owned
        // count; other items are used one at a time.
        if (ExlField_Item.GetItemTypeState(itemId))
        {
            count = Game.ItemsMgr.ItemOwnCount(itemId);
        }

        //判断道其它道具
        if (World.Instance.IsMyWorldLandInSenLin(Game.Instance
                .ClientRoleInfo.point.x, Game.Instance.ClientRoleInfo.point.y))
        {
            LittleLoading.Close();
            // On the player's land where IsMyWorldLandInSenLin is true, types 25, 26 and 29 are
            // refused locally with text 1720, and no request is sent.
            if (ExlField_Item.GetItemType(itemId) == 25 ||
                                                  ExlField_Item.GetItemType(itemId) == 26 ||
                                                 ExlField_Item.GetItemType(itemId) == 29)
            {
                var del = ExlDataMgr.GetText(1720);
                Game.S2CErrorBox(del);
                return;
            }
        }

        // On this path the loading overlay opened above is left open; it is not closed anywhere in
        // this method.
        GameSendMsg.C2SItemUSe(itemId, count);
    }

    private void ClickBuyItem(int itemId)
    {
        LittleLoading.Open(10);
        // Always buys a single unit. ItemGuidInterface refers to this method by the string
        // "ClickBuyItem", so renaming it breaks that link without any compiler error.
        GameSendMsg.C2SItemBuy(itemId, 1);
    }



    #region 初始化列表
    /// <summary>
    /// 根据页签初始化列表内容
    /// </summary>
    private void InitItemByReadExl()
    {
        // Tab id to item group id comes from the shop group table. A result of 0 or below skips
        // InitItem, so whatever rows were shown before stay on screen.
        int groupId = ExlField_ShopGroup.GetItemGroup(ShopGroupId);
        if (groupId > 0)
        {
            InitItem(groupId);
        }
    }

    private void InitItem(int groupId)
    {
        //缓存隐藏所有牢笼
        SetItemInfo(false);
        // All groups are hidden and their slot ids zeroed first, so GetFreeItemInfo hands them
        // back out starting from the first pooled group.
        if (TempItemList.Count != 0)
        {
            TempItemList.Clear();
        }

        // The promotion card sits at the top of ItemParents. CreatMyItemList checks whether it is
        // active to move every row down one row height.
        ExlRow row = Game.StoreMgr.GetPromotionLine(ShopGroupId);
        if (row != null)
        {
            if (PromotionItem == null)
            {
                PromotionItem = StoreItem.AddStoreItem(ItemParents);
            }
            else
            {
                PromotionItem.gameObject.SetActive(true);
            }
            PromotionItem.InitStoreItem(row);
        }
        else
        {
            if (PromotionItem != null)
            {
                PromotionItem.gameObject.SetActive(false);
            }
        }

        // The loop runs to GetRowCount inclusive. It keeps only items of this group with IFSell
        // equal to 1, and the list is then ordered by ascending Rank.
        for (int idx = 0; idx <= ExlDataMgr.Item.GetRowCount(); idx++)//道具
        {
            ExlRow itemRow = ExlDataMgr.Item.GetRowByIndex(idx);
            if (itemRow != null)
            {
                var itemId = (int)itemRow.GetRowField(ExlField_Item.ItemID);
                if ((int)itemRow.GetRowField(ExlField_Item.ItemGroup) == groupId &&
                    (int)itemRow.GetRowField(ExlField_Item.IFSell) == 1)
                {
                    TempItemList.Add(itemId);
                }
            }
        }

        TempItemList.Sort(SortByRank);
        // Update performs the actual creation, starting on the next frame.
        AddByFrame = true;
        FrameNum = 0;
    }

    /// <summary>
    /// Higher Rank sorts later; equal ranks return 0, and rows missing from the item table compare
    /// as equal.
    /// </summary>
    private int SortByRank(int a, int b)
    {
        ExlRow rowA = ExlDataMgr.Item.GetRowById(a);
        ExlRow rowB = ExlDataMgr.Item.GetRowById(b);
        if (rowA != null && rowB != null)
        {
            int rankA = (int)rowA.GetRowField(ExlField_Item.Rank);
            int rankB = (int)rowB.GetRowField(ExlField_Item.Rank);
            if (rankA > rankB)
            {
                return 1;
            }
            return rankA < rankB ? -1 : 0;
        }

        return 0;
    }

    //获取非显示中的grop
    private ItemInfoGroup GetFreeItemInfo()
    {
        // Returns the first hidden group, or else the first group with an empty slot. Because a
        // half-filled group comes back again, two consecutive ids end up in the same row.
        foreach (ItemInfoGroup infoGroup in ItemGroupList)
        {
            if (infoGroup != null && !infoGroup.gameObject.activeSelf)
            {
                return infoGroup;
            }
            if (infoGroup.ItemId[0] == 0 || infoGroup.ItemId[1] == 0)
            {
                return infoGroup;
            }
        }

        // A new group is created only when every pooled group is active and has both slots taken;
        // it then stays in the pool for good.
        GameObject temp = NGUITools.AddChild(ItemParents, ItemListPrefab);
        ItemInfoGroup itemGroup = temp.GetComponent<ItemInfoGroup>();
        ItemGroupList.Add(itemGroup);
        return itemGroup;
    }

    /// <summary>
    /// 把所有显示道具信息的牢笼设为 active
    /// </summary>
    private void SetItemInfo(bool active)
    {
        // Only groups whose active state differs are touched. Hiding one also clears both slot ids
        // and hides both slots, so the group is handed out later as empty.
        foreach (ItemInfoGroup i in ItemGroupList)
        {
            if (i != null && i.gameObject.activeSelf != active)
            {
                if (!active)
                {
                    i.ItemId[0] = 0;
                    i.ItemId[1] = 0;
                    if (i.Iteminfo[0].gameObject.activeSelf)
                    {
                        i.Iteminfo[0].gameObject.SetActive(false);
                    }
                    if (i.Iteminfo[1].gameObject.activeSelf)
                    {
                        i.Iteminfo[1].gameObject.SetActive(false);
                    }
                }
                i.gameObject.SetActive(active);
            }
        }
    }

    private void CreatMyItemList(int itemId)
    {
        // Ids of 0 or below are ignored. FrameNum still advances in Update, so that slot number is
        // left unused.
        if (itemId <= 0)
        {
            return;
        }
        TempItemInfoGroup = GetFreeItemInfo();
        if (!TempItemInfoGroup.gameObject.activeSelf)
        {
            TempItemInfoGroup.gameObject.SetActive(true);
        }
        // Only even slot numbers move the group. The odd slot that follows reuses the same group
        // and row. Example, no promotion, FrameNum 5: -5/2 truncates to -2, giving y = -2*145 - 77
        // = -367. A promotion card adds 145, making the offset -222.
        if (FrameNum % 2 == 0)
        {
            if (PromotionItem != null && PromotionItem.gameObject.activeSelf)
            {
                TempItemInfoGroup.gameObject.transform.localPosition = new Vector3(0, -FrameNum / 2 * 145 - 222, 0);
            }
            else
            {
                TempItemInfoGroup.gameObject.transform.localPosition = new Vector3(0, -FrameNum / 2 * 145 - 77, 0);
            }
        }
        int itemRank = ExlField_Item.GetItemRank(itemId);
        // Rows are named by zero-padded slot number, for example "Item007" for FrameNum 7.
        TempItemInfoGroup.gameObject.name = "Item" + string.Format("{0:d3}", FrameNum);
        UIDragScrollView[] childSVs = TempItemInfoGroup.GetComponentsInChildren<UIDragScrollView>();
        TempItemInfoGroup.InitItemInfo(itemId, 0);
    }

    #endregion

    #region 点击页签
    //黑色市场
    private void ClickMarketBtn()
    {
        // The button state is refreshed before the unlock check, so it is updated even when the
        // tab then turns out to be locked.
        setRefreshBtn();
        ShopGroupId = 1;

        // ShopGroupId has already changed at this point. A locked tab leaves it at 1 while UnOpen
        // moves the radio button back to LastGroupId.
        if (!ExlField_ShopGroup.IfUnlockByID(ShopGroupId))
        {
            UnOpen();
            return;
        }

        LastGroupId = ShopGroupId;
        SetVisable(BlackMarketObj, true);
        SetVisable(ItemsObj, false);
        SetVisable(AirCarrierObj, false);
        SetVisable(AirsObj, false);
        ChangeRadioBtn();

        // Loaded lazily on the first successful open. RefreshBlackItems creates slots from this
        // prefab.
        if (BlackMarketItemPrefab == null)
        {
            //商店中的商品(黑市)
            BlackMarketItemPrefab = (GameObject)GameAssetCache.LoadPrefab("Prefabs/Store/BlackMarketItem");
        }

        SetRefreshTime();

        // The scroll view is reset only when new slot widgets were added, which keeps the scroll
        // position on a plain re-open.
        bool bAddNewBlackItem = false;
        for (int i = 0; i < Game.StoreMgr.BlackMarketItemList.Count; i++)
        {
            if (i >= BlackMarketItemList.Count)
            {
                bAddNewBlackItem = true;
                GameObject itemGo = NGUITools.AddChild(BlackMarketParent, BlackMarketItemPrefab);
                BlackMarketItem temp = itemGo.GetComponent<BlackMarketItem>();
                BlackMarketItemList.Add(temp);
                temp.InitBlackMarketItem(Game.StoreMgr.BlackMarketItemList[i], i);
            }
            else
            {
                BlackMarketItemList[i].InitBlackMarketItem(Game.StoreMgr.BlackMarketItemList[i], i);
            }
        }

        if (bAddNewBlackItem)
        {
            BlackMarketParent.transform.parent.gameObject.GetComponent<UIScrollView>().ResetPosition();
        }

        // Slots beyond the manager's current count are hidden; widgets Unity has already destroyed
        // are skipped.
        for (int i = Game.StoreMgr.BlackMarketItemList.Count; i < BlackMarketItemList.Count; i++)
        {
            if (BlackMarketItemList[i])
            {
                BlackMarketItemList[i].gameObject.SetActive(false);
            }
        }
    }

    //拍卖会
    private void ClickAuctionBtn()
    {
        ShopGroupId = 2;
        if (!ExlField_ShopGroup.IfUnlockByID(ShopGroupId))
        {
            UnOpen();
            return;
        }

        LastGroupId = ShopGroupId;
        // All four content containers are hidden, so this tab shows only its selected radio style.
        SetVisable(BlackMarketObj, false);
        SetVisable(ItemsObj, false);
        SetVisable(AirCarrierObj, false);
        SetVisable(AirsObj, false);



        ChangeRadioBtn();
    }

    //航母页签
    private void ClickAirCarrierBtn()
    {
        ShopGroupId = 3;

        // The minimum carrier-base level comes from config entry 89, second argument. Int32.Parse
        // throws if that text is not an integer.
        var needLevel = Int32.Parse(ExlField_GameConfig.GetArg2(89));

        // This level gate runs before the unlock check and moves the radio button back itself with
        // message -127006 instead of calling UnOpen.
        if (Game.CityMgr.BuildLevel(BuildingType.CVBase) < needLevel)
        {
            Singleton<MessageTotalMgr>.Instance.PushMessage(-127006, false);
            //回退到页签
            radioBtn[LastGroupId - 1].Set(true);
            return;
        }

        if (!ExlField_ShopGroup.IfUnlockByID(ShopGroupId))
        {
            UnOpen();
            return;
        }

        LastGroupId = ShopGroupId;
        SetVisable(BlackMarketObj, false);
        SetVisable(ItemsObj, false);
        SetVisable(AirCarrierObj, true);
        SetVisable(AirsObj, false);
        ChangeRadioBtn();


        // The promotion carrier is a separate widget under AirCarrierParent and not part of the
        // CVList pool.
        ExlRow row = Game.StoreMgr.GetPromotionLine(ShopGroupId);
        if (row != null)
        {
            if (PromotionAirCarrier == null)
            {
                GameObject itemGo = NGUITools.AddChild(AirCarrierParent, cvResearchlistPrefab);
                PromotionAirCarrier = itemGo.GetComponent<CVResearchList>();
            }
            else
            {
                PromotionAirCarrier.gameObject.SetActive(true);
            }
            PromotionAirCarrier.SetPromotion(row, true);
        }
        else
        {
            if (PromotionAirCarrier != null)
            {
                PromotionAirCarrier.gameObject.SetActive(false);
            }
        }

        int index = 0;
        // Carrier rows are read from the highest index down to 0, so the list shows them in
        // reverse table order.
        for (int idx = ExlDataMgr.CVData.GetRowCount(); idx >= 0; idx--)//航母信息
        {
            ExlRow cvRow = ExlDataMgr.CVData.GetRowByIndex(idx);
            if (cvRow != null)
            {

                //不显示商店部航母
                if ((int)cvRow.GetRowField(ExlField_CVData.CVImageID) == 10010)
                {
                    continue;
                }

                int buy = 0;
                buy = (int)cvRow.GetRowField(ExlField_CVData.BuyWay);
                // Only carriers with BuyWay 1 or 2 get a row. index counts only those rows, which
                // lets pooled CVList entries be reused in order.
                if (buy == 1 || buy == 2)
                {
                    if (index < CVList.Count)
                    {
                        if (!CVList[index].gameObject.activeSelf)
                        {
                            CVList[index].gameObject.SetActive(true);
                        }
                        CVList[index].Init(cvRow);
                        CVList[index].GuideTarget.name = "CVResearchList" + cvRow.GetRowField(ExlField_CVData.CVPieceID);
                    }
                    else
                    {
                        GameObject itemGo = NGUITools.AddChild(AirCarrierParent, cvResearchlistPrefab);
                        CVResearchList temp = itemGo.GetComponent<CVResearchList>();
                        temp.Init(cvRow);
                        temp.GuideTarget.name = "CVResearchList" + cvRow.GetRowField(ExlField_CVData.CVPieceID);
                        CVList.Add(temp);
                    }
                    index++;
                }
            }
        }
        // OnClickCVUp runs on every pooled entry, including ones not refreshed in this pass. An
        // entry is hidden only when its index exceeds the carrier table's row count.
        for (int i = 0; i < CVList.Count; i++)
        {
            if (CVList[i] != null)
            {
                CVList[i].OnClickCVUp();
                //防止重复
                if (i > ExlDataMgr.CVData.GetRowCount())
                {
                    CVList[i].gameObject.SetActive(false);
                }
            }
        }
        // The scroll view is reset so it fits the rebuilt carrier list.
        AirCarrierParent.transform.parent.gameObject.GetComponent<UIScrollView>().ResetPosition();
    }

    //飞机页签
    private void ClickAirBtn()
    {
        ShopGroupId = 4;
        if (!ExlField_ShopGroup.IfUnlockByID(ShopGroupId))
        {
            UnOpen();
            return;
        }

        LastGroupId = ShopGroupId;
        SetVisable(BlackMarketObj, false);
        SetVisable(ItemsObj, false);
        SetVisable(AirCarrierObj, false);
        SetVisable(AirsObj, true);
        ChangeRadioBtn();

        // Time-limited planes come first and permanent ones after; each half is sorted by rank on
        // its own inside GetShopList.
        List<PBItem> showshoplist = GetShopList(false);
        showshoplist.AddRange(GetShopList(true));

        // The promotion card is placed under AirsParent's grandparent at -294, outside the grid.
        // The panel's top anchor then moves down to -420 to leave room for it.
        ExlRow row = Game.StoreMgr.GetPromotionLine(ShopGroupId);
        if (row != null)
        {
            if (PromotionAir == null)
            {
                PromotionAir = StoreAir.AddStoreAir(AirsParent.transform.parent.parent.gameObject, -294);
            }
            else
            {
                PromotionAir.gameObject.SetActive(true);
            }
            PromotionAir.InitStoreAir(row);
            AirsPanel.topAnchor.absolute = -420;
        }
        else
        {
            if (PromotionAir != null)
            {
                PromotionAir.gameObject.SetActive(false);
                // Without a promotion, the anchor returns to -210. When no card has ever been
                // created, the anchor is not changed.
                AirsPanel.topAnchor.absolute = -119 - 91;
            }
        }

        // Chip cards are reused by index, and only missing ones are created. Each card gets the
        // AirPlaneMake row that matches the item id.
        for (int i = 0; i < showshoplist.Count; i++)
        {
            var cv = ExlDataMgr.AirPlaneMake.GetRowById(showshoplist[i].item_id);
            if (i < shopChipList.Count)
            {
                if (!shopChipList[i].gameObject.activeSelf)
                {
                    shopChipList[i].gameObject.SetActive(true);
                }
                shopChipList[i].InitAirChipItemBig(showshoplist[i], cv, showshoplist[i].item_id, 0, 0, 0, 0);
            }
            else
            {
                GameObject itemGo = NGUITools.AddChild(AirsParent, ShopChipPrefab);
                AirChipItemBigList temp = itemGo.GetComponent<AirChipItemBigList>();
                temp.InitAirChipItemBig(showshoplist[i], cv, showshoplist[i].item_id, 0, 0, 0, 0);
                shopChipList.Add(temp);
            }
        }
        // Cards left over from a longer earlier list are hidden before the grid is laid out again.
        for (int i = showshoplist.Count; i < shopChipList.Count; i++)
        {
            if (shopChipList[i].gameObject.activeSelf)
            {
                shopChipList[i].gameObject.SetActive(false);
            }
        }

        // Hidden cards are presumably left out of the layout. The scroll view is then repositioned
        // around the new grid height.
        AirsParent.GetComponent<UIGrid>().Reposition();

        UIScrollView scrollView = AirsParent.transform.parent.GetComponent<UIScrollView>();
        if (scrollView != null)
        {
            scrollView.RepositionLate();
        }
    }

    //获取商店的头像列表
    private List<net_pb.PBItem> GetShopList(bool isForever, int tag = 0)
    {
        // Unlike most loops here, this one stops before GetRowCount. tag 0 accepts every ChipType;
        // any other value keeps only matching rows.
        List<net_pb.PBItem> temp = new List<net_pb.PBItem>();
        for (int idx = 0; idx < (ExlDataMgr.AirPlaneMake.GetRowCount()); idx++)//头像类型
        {
            ExlRow airChipRow = ExlDataMgr.AirPlaneMake.GetRowByIndex(idx);
            if (airChipRow != null)
            {
                int chipType = (int)airChipRow.GetRowField(ExlField_AirPlaneMake.ChipType);
                int itemId = (int)airChipRow.GetRowField(ExlField_AirPlaneMake.ChipID);
                net_pb.PBItem pbItem = new PBItem();
                pbItem.item_id = itemId;
                if (tag == 0 || tag == (int)airChipRow.GetRowField(ExlField_AirPlaneMake.ChipType))
                {
                    ExlRow row = ExlDataMgr.Item.GetRowById(pbItem.item_id);
                    bool isAdd = false;
                    //开启条件与战舰等级比较，战舰等级大于等于开启等级才允许显示
                    if ((int)row.GetRowField(ExlField_Item.IFSell) == 1)
                    {
                        // A SellTime of "-1" marks a permanent listing and is kept only when
                        // isForever is true. Any other value is read as an end time.
                        if (row.GetRowField(ExlField_Item.SellTime).ToString() == "-1")
                        {
                            if (isForever)
                            {
                                isAdd = true;
                            }
                        }
                        else
                        {
                            // A time-limited plane is kept only while its end time, in seconds, is
                            // still later than the current time from PayAcvitityList.
                            double seconds = double.Parse(PayAcvitityList.endDateSeconds(row.GetRowField(ExlField_Item.SellTime).ToString()));
                            double xSeconds = double.Parse(PayAcvitityList.xDateSeconds());
                            if (seconds - xSeconds > 0 && !isForever)
                            {
                                isAdd = true;
                            }
                        }
                    }

                    // The plane is also hidden until the carrier base reaches the item's
                    // SellLimite level.
                    if (isAdd && (int)row.GetRowField(ExlField_Item.SellLimite) <= Game.CityMgr.BuildLevel(BuildingType.CVBase))
                    {
                        temp.Add(pbItem);
                    }
                }
            }
        }
        // Sorted by ascending rank; items with equal rank compare as 0, so their relative order is
        // not guaranteed.
        temp.Sort(SortShopTemp);
        return temp;
    }

    private int SortShopTemp(net_pb.PBItem x, net_pb.PBItem y)
    {
        int rankX = ExlField_Item.GetRankById(x.item_id);
        int rankY = ExlField_Item.GetRankById(y.item_id);
        if (rankX > rankY)
        {
            return 1;
        }
        if (rankX < rankY)
        {
            return -1;
        }
        return 0;
    }

    //资源道具页签
    private void ClickAirMaterialBtn()
    {
        ShopGroupId = 5;
        if (!ExlField_ShopGroup.IfUnlockByID(ShopGroupId))
        {
            UnOpen();
            return;
        }

        LastGroupId = ShopGroupId;
        SetVisable(BlackMarketObj, false);
        SetVisable(ItemsObj, true);
        SetVisable(AirCarrierObj, false);
        SetVisable(AirsObj, false);
        ChangeRadioBtn();
        // Unlike tabs 6 to 10, this tab leaves Game.ItemsMgr.TagIndex as it was.
        ifTreasures = false;
        InitItemByReadExl();
    }

    private void SetVisable(GameObject obj, bool Visable)
    {
        // Null objects are ignored, and SetActive is called only when the state actually changes.
        if (obj != null && obj.activeSelf != Visable)
        {
            obj.SetActive(Visable);
        }
    }

    //特殊道具页签
    private void ClickSpecialItemBtn()
    {
        ShopGroupId = 6;
        if (!ExlField_ShopGroup.IfUnlockByID(ShopGroupId))
        {
            UnOpen();
            return;
        }

        LastGroupId = ShopGroupId;
        SetVisable(BlackMarketObj, false);
        SetVisable(ItemsObj, true);
        SetVisable(AirCarrierObj, false);
        SetVisable(AirsObj, false);
        // Tabs 6 to 10 set TagIndex to 1 through 5 in tab order.
        Game.ItemsMgr.TagIndex = 1;
        ifTreasures = false;
        ChangeRadioBtn();
        InitItemByReadExl();

    }

    //资源道具页签
    private void ClickResourItemBtn()
    {
        ShopGroupId = 7;
        if (!ExlField_ShopGroup.IfUnlockByID(ShopGroupId))
        {
            UnOpen();
            return;
        }

        LastGroupId = ShopGroupId;

        SetVisable(BlackMarketObj, false);
        SetVisable(ItemsObj, true);
        SetVisable(AirCarrierObj, false);
        SetVisable(AirsObj, false);
        Game.ItemsMgr.TagIndex = 2;
        ifTreasures = false;
        ChangeRadioBtn();
        InitItemByReadExl();
    }

    //加速道具页签
    private void ClickSpeedUpItemBtn()
    {

        ShopGroupId = 8;
        if (!ExlField_ShopGroup.IfUnlockByID(ShopGroupId))
        {
            UnOpen();
            return;
        }

        LastGroupId = ShopGroupId;

        SetVisable(BlackMarketObj, false);
        SetVisable(ItemsObj, true);
        SetVisable(AirCarrierObj, false);
        SetVisable(AirsObj, false);
        Game.ItemsMgr.TagIndex = 3;
        ifTreasures = false;
        ChangeRadioBtn();
        InitItemByReadExl();
    }

    //战争道具页签
    private void ClickWarItemBtn()
    {
        ShopGroupId = 9;
        if (!ExlField_ShopGroup.IfUnlockByID(ShopGroupId))
        {
            UnOpen();
            return;
        }

        LastGroupId = ShopGroupId;
        SetVisable(BlackMarketObj, false);
        SetVisable(ItemsObj, true);
        SetVisable(AirCarrierObj, false);
        SetVisable(AirsObj, false);
        Game.ItemsMgr.TagIndex = 4;
        ifTreasures = false;
        ChangeRadioBtn();
        InitItemByReadExl();
    }

    //宝箱页签
    private void ClickTreasuresItemBtn()
    {
        ShopGroupId = 10;

        if (!ExlField_ShopGroup.IfUnlockByID(ShopGroupId))
        {
            UnOpen();
            return;
        }

        LastGroupId = ShopGroupId;
        SetVisable(BlackMarketObj, false);
        SetVisable(ItemsObj, true);
        SetVisable(AirCarrierObj, false);
        SetVisable(AirsObj, false);
        // Only the treasure tab sets ifTreasures to true; every other item tab clears it.
        ifTreasures = true;
        Game.ItemsMgr.TagIndex = 5;
        ChangeRadioBtn();
        InitItemByReadExl();
    }

    //未开放页签
    private void UnOpen()
    {
        //回退到页签
        radioBtn[LastGroupId - 1].Set(true);
        // LastGroupId - 1 converts the tab id back to its radio index, so the previously open tab
        // becomes selected again before message -13115 is shown.
        Singleton<MessageTotalMgr>.Instance.PushMessage(-13115, false);
    }

    //页签切换
    private void ChangeRadioBtn()
    {
        // Style 0 marks the button at index ShopGroupId - 1 and style 1 all the others. After a
        // rejected tab, ShopGroupId still holds the rejected id.
        for (int i = 0; i < radioBtn.Length; i++)
        {
            //背景图
            if (i == ShopGroupId - 1)
            {
                Game.Instance.ChangResItemRadioButton(0, radioBtn[i].gameObject, null, null);
            }
            else
            {
                Game.Instance.ChangResItemRadioButton(1, radioBtn[i].gameObject, null, null);
            }
        }
    }
    #endregion

    public void OnClickClose()
    {
        List<net_pb.PBItem> pItem = Game.ItemsMgr.ItemAllList.FindAll((net_pb.PBItem item) =>
        {
            ExlRow row = ExlDataMgr.Item.GetRowById(item.item_id);
            var group = (int)row.GetRowField(ExlField_Item.ItemGroup);
            return item.is_new && group >= 1 && group <= 5;
        }
       );
    }

    /// <summary>
    /// 道具引导界面公用接口
    /// </summary>
    /// <param name="itemId"></param>
    /// <param name="index"></param>
    public void ItemGuidInterface(int itemId, int index)
    {
        //临时产生一个道具信息
        GameObject temp = NGUITools.AddChild(ItemParents, ItemListPrefab);
        // The temporary row gets a fixed name so other code can find it. ClickBuyItem is named as
        // a string on this component, so its purchase is routed back here.
        temp.name = "aItem000";
        ItemInfo itemInfo = temp.GetComponent<ItemInfo>();
        itemInfo.FunctionSendMessage = gameObject;
        itemInfo.ItemUIObj = gameObject;
        itemInfo.FunctionName = "ClickBuyItem";
        itemInfo.InitItemList(itemId, 0, 0);
        itemInfo.Index = index;
        ItemDestroyTabel();
    }

    #region BlackMarket
    private void SetRefreshTime()
    {
        // Stopping the previous routine keeps only one countdown writing the label and ticking the
        // resource refresh.
        if (countSecondsRoutine != null)
        {
            StopCoroutine(countSecondsRoutine);
        }
        countSecondsRoutine = StartCoroutine(CountSeconds());
    }

    /// <summary>
    /// Runs until the component is disabled or destroyed; each call to SetRefreshTime stops the
    /// previous copy before starting a new one, so only one countdown writes the label.
    /// </summary>
    IEnumerator CountSeconds()
    {
        float seconds = Game.StoreMgr.GetCountDown();
        float resCountdown = 1.0f;//这里暂时计时时间1秒更新一下资源
        while (true)
        {
            // The countdown stops decreasing once it goes just below zero. The (int) cast
            // truncates toward zero, so -0.02 shows as 0 and 59.7 as 59.
            if (seconds >= 0)
            {
                seconds -= RealTime.deltaTime;
            }
            // The label is rewritten every frame; ToSmartTimeFormatString formats the whole
            // seconds.
            BlackMarketCountDownLabel.text = Blue + TempText + "[-]" + Green + ((int)seconds).ToSmartTimeFormatString();
            // About once a second the resource labels are refreshed; for example, after 1.0 second
            // has counted down, InitRes runs and the timer restarts at 1.0.
            if (resCountdown > 0)
            {
                resCountdown -= RealTime.deltaTime;
            }
            else
            {
                InitRes();
                resCountdown = 1.0f;//这里暂时计时时间1秒更新一下资源
            }
            yield return null;
        }
    }

    /// <summary>
    /// 刷新黑市商店
    /// </summary>
    private void RefreshBlackMarket(GameObject obj)
    {
        // Uses the cost cached by the most recent setRefreshBtn call. Not enough gold shows
        // message -10100 and sends nothing.
        if (GoldCost > Game.Instance.ClientRoleInfo.gold)
        {
            Singleton<MessageTotalMgr>.Instance.PushMessage(-10100, false);
            return;
        }
        // The loading overlay opened next is closed 2 seconds after the server's full-list reply
        // arrives, through RefreshBlackItems.
        GameSendMsg.C2SRefreshBlackItems();
        LittleLoading.Open(3);
    }

    #endregion

    #region Resource

    /// <summary>
    /// 点击电按钮打开资源信息panel
    /// </summary>
    public void ClickEle()
    {
        // Each resource button opens the shared ItemCommon window for one ItemBox type. The
        // electric button maps to wood, matching InitRes.
        CreatResourcePanel(ItemBox.ResourcesWood);
    }

    /// <summary>
    /// 点击油按钮打开资源信息panel
    /// </summary>
    public void ClickOil()
    {
        CreatResourcePanel(ItemBox.ResourcesStone);
    }

    /// <summary>
    /// 点击铀按钮打开资源信息panel
    /// </summary>
    public void ClickU()
    {
        CreatResourcePanel(ItemBox.ResourcesSilver);
    }

    /// <summary>
    /// 打开资源信息panel
    /// </summary>
    /// <param name="resourcesType">资源类型</param>
    private void CreatResourcePanel(ItemBox resourcesType)
    {
        // A null window means nothing opened, and the cast is skipped.
        var uiWnd = WorldUIMain.Instance.OpenUIWindowBase("Prefabs/Items/ItemCommon", 0);
        if (uiWnd == null)
        {
            return;
        }
        ((ItemCommon)uiWnd).InitItemResources(resourcesType);
    }

    #endregion

    #region Red Light

    private void ShowRedLight()
    {
        //显示红点
        int redPoint = Game.StoreMgr.GetRedPoint();
        // GetRedPoint returns a 0-based tab index; a value outside the array leaves every badge
        // hidden. The matching badge is switched off and on again so its OnEnable runs again on
        // every refresh.
        for (int i = 0; i < RedPoint.Length; i++)
        {
            if (i == redPoint)
            {
                RedPoint[i].SetActive(false);
                RedPoint[i].SetActive(true);
            }
            else
            {
                RedPoint[i].SetActive(false);
            }
        }

        // Stars are hidden right away and shown again 0.5 seconds later through Invoke, which uses
        // the method name as a string.
        HideStars();
        Invoke("ShowStars", 0.5f);
    }

    private void HideStars()
    {
        for (int i = 0; i < Stars.Length; i++)
        {
            Stars[i].SetActive(false);
        }
    }

    private void ShowStars()
    {
        //显示红点
        int redPoint = Game.StoreMgr.GetRedPoint();
        for (int i = 0; i < Stars.Length; i++)
        {
            if (i == redPoint)
            {
                Stars[i].SetActive(true);
            }
            else
            {
                Stars[i].SetActive(false);
            }
        }
    }
    #endregion

    #region RefreshBlackMarketInfo

    private void setRefreshBtn()
    {
        bool isFree = true;
        // GetCost sets GoldCost and reports isFree. When isFree is false, the button is disabled
        // and the free label turns gray.
        GoldCost = Game.StoreMgr.GetCost(out isFree);

        if (!isFree)
        {
            RefreshBlackMarketBtn.isEnabled = false;
            FreeBtnLabel.color = Color.gray;
        }
        else
        {
            RefreshBlackMarketBtn.isEnabled = true;  //防止多次刷新提示
            FreeBtnLabel.color = Color.white;
        }


        // The sprite set and label are chosen by price alone: cost 0 shows the free label, any
        // other cost shows the gold label with the formatted price.
        if (GoldCost == 0)
        {
            RefreshBlackMarketBtn.normalSprite = "TY-ANzi_da_01";
            RefreshBlackMarketBtn.hoverSprite = "TY-ANzi_da_01";
            RefreshBlackMarketBtn.pressedSprite = "TY-ANzi_da_02";
            RefreshBlackMarketBtn.disabledSprite = "TY-ANzi_da_02";
            SetVisable(FreeBtnLabel.gameObject, true);
            SetVisable(GoldBtnLabel.gameObject, false);
        }
        else
        {
            RefreshBlackMarketBtn.normalSprite = "TY-ANhuang_da_01";
            RefreshBlackMarketBtn.hoverSprite = "TY-ANhuang_da_01";
            RefreshBlackMarketBtn.pressedSprite = "TY-ANhuang_da_02";
            RefreshBlackMarketBtn.disabledSprite = "TY-ANhuang_da_02";
            SetVisable(FreeBtnLabel.gameObject, false);
            SetVisable(GoldBtnLabel.gameObject, true);
            GoldBtnLabel.text = GameCoinUtil.ToQianFenHaoString(GoldCost);
        }
    }

    #endregion

    /// <summary>
    /// Called by name through Invoke from RefreshBlackItems and RefreshOneBlackItem, so the name
    /// must stay as it is.
    /// </summary>
    private void CloseLittleLoading()
    {
        LittleLoading.Close();
    }
}
