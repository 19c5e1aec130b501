/*
 * Lists the items of one item box, owned items first and then items for sale, and lets the player
 * use or buy them; a resource variant adds three tabs and a carrier exp variant adds a level bar.
 * After the panel is enabled, a caller runs InitItemCommon, InitItemResources or InitBaseLevelUI,
 * which read the box row, hide old rows and start the AddChild coroutine to fill pooled rows. Rows
 * call ClickBuyItem or ClickUseItem by name. The use path checks the carrier level cap, then
 * UseItem hands the item to a caller's callback or sends a use message.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class ItemCommon : ComponentBase
{
    public UILabel LabelTitleMiaoShu;

    //资源物品
    public GameObject QueuetimeObj;
    public GameObject ItemParents;
    public GameObject ItemTypeBtnPanel;
    public UILabel MyStoreNum;
    public UILabel MyWoodNum;
    public UILabel MySilverNum;
    public UIRadioButton[] RadionBtn;
    public UISprite[] NumBg;
    public UISprite[] ResSpr;
    public GameObject None;
    public UILabel Title;
    public UISprite BgSpr;

    /// <summary>
    /// Read by ClickBuyItem to put the gold price, with thousand separators, into the purchase
    /// confirmation; being static, it is one value shared by every instance.
    /// </summary>
    public static int GoldCost;//需要消耗的黄金

    /// <summary>
    /// Gates the once-per-second resource label refresh in Update; set by InitItemRes and
    /// LoadingOver2 and cleared on each enable.
    /// </summary>
    private bool bol = false;
    private UIScrollView sView;


    //航母信息
    public UILabel ElectricUpdateLab;
    public UISprite ElectricUpdateStateSpr;
    public UILabel UraniumUpdateLab;
    public UISprite UraniumUpdateStateSpr;
    public UILabel OilUpdateLab;
    public UISprite OilUpdateStateSpr;

    /// <summary>
    /// Created only by InitBaseLevelUI, so it stays null outside the carrier panel, and
    /// UpdateCVBaseLevelInfo returns early until then.
    /// </summary>
    private CVBaseItem _CurrCVBase;

    /// <summary>
    /// Rows filled in the current AddChild pass, in display order; ItemS2CUpdate relies on that
    /// order to shift rows, and InitItemCommon clears it before each refill.
    /// </summary>
    List<ItemInfo> itemList = new List<ItemInfo>();        // 取出来的物品信息列表

    public GameObject BaseLevelGetItemUI;

    /// <summary>
    /// Box id from the last InitItemCommon call; ClickBuyItem2 uses it to choose between
    /// buy-and-use and a plain buy.
    /// </summary>
    private int ThisItemBox = 0;

    /// <summary>
    /// False after each enable; InitStart builds the resource tabs only while it is false.
    /// </summary>
    private bool hasInit = false;//已经初始化过了

    public UILabel BaseLevelLabel;
    public UILabel BaseExpLabel;
    public UISlider BaseExpSlider;

    public int BaseLevelBgSprHeight = 661;

    /// <summary>
    /// -1 means no produce id. When set through InitExpProduceId, UseItem sends C2SExpItemUSe and
    /// ClickBuyItem2 passes it to buy-and-use.
    /// </summary>
    int ProduceId;

    ItemCommonType Type = ItemCommonType.ItemCommonPanel;
    ItemBox myResourcesType = ItemBox.ResourcesStone;

    bool IsTwoLaberWindow = false;

    int ThisItemId;



    void Awake()
    {

    }

    void InitStart()
    {
        // Builds the resource tabs only on the first call after enable and only in resource mode,
        // then always asks the scroll view to reposition its rows.
        if (!hasInit)//未初始化
        {
            if (Type == ItemCommonType.ItemResourceCommonPanel)//资源物品
            {
                InitItemRes(myResourcesType);
            }
        }

        UIScrollView mScrollView = ItemParents.transform.parent.gameObject.GetComponent<UIScrollView>();
        mScrollView.RepositionLate();
        hasInit = true;
    }


    void OnEnable()
    {
        // Resets every per-opening setting so a reused panel starts in common mode with no produce
        // id, box or two-layer flag; callers must configure it after this runs. Each subscription
        // below is removed in OnDisable.
        ProduceId = -1;
        Type = ItemCommonType.ItemCommonPanel;
        myResourcesType = ItemBox.ResourcesStone;
        bol = false;
        hasInit = false;

        IsTwoLaberWindow = false;
        ThisItemBox = 0;
        IsTwoLaberWindow = false;
        Singleton<Game>.Instance.ItemUpdate += ItemS2CUpdate;
        Singleton<Game>.Instance.VIPTime += LoadingOver;
        Singleton<Game>.Instance.VIPPoint += LoadingOver;
        Singleton<Game>.Instance.HeroExpUpdate += LoadingOver;
        Singleton<Game>.Instance.OnResourceUpdate += LoadingOver2;
        Singleton<Game>.Instance.S2CCVInfoUpdateEvent += UpdateCVBaseLevelInfo;
    }

    void OnDisable()
    {
        Singleton<Game>.Instance.ItemUpdate -= ItemS2CUpdate;
        Singleton<Game>.Instance.VIPTime -= LoadingOver;
        Singleton<Game>.Instance.VIPPoint -= LoadingOver;
        Singleton<Game>.Instance.HeroExpUpdate -= LoadingOver;
        Singleton<Game>.Instance.OnResourceUpdate -= LoadingOver2;
        Singleton<Game>.Instance.S2CCVInfoUpdateEvent -= UpdateCVBaseLevelInfo;

        QueuetimeObj.SetActive(false);
        ItemTypeBtnPanel.SetActive(false);
        // Removes the callback last stored by InitItemCommon so that a reopened panel does not
        // also call it.
        DisFunction(Oldfunction);

    }

    void ClickBuyItem(int itemId)
    {
        // Called by name from a row whose item is not owned. When RoleData[209] is nonzero, a
        // confirmation showing GoldCost comes first and ClickBuyItem2 runs on OK; otherwise the
        // purchase starts at once.
        ThisItemId = itemId;
        if (Singleton<Game>.Instance.RoleData[209] != 0)
        {
            MessageCase caseMessage = new MessageCase();
            caseMessage.Show(string.Format(ExlDataMgr.GetText(222),
            GameCoinUtil.ToQianFenHaoString(GoldCost)), WorldUIMain.Instance.CenterCityUI,
            new MessageCase.OnOK(ClickBuyItem2));
        }
        else
        {
            ClickBuyItem2(null);
        }
    }
    void ClickBuyItem2(object obj)
    {
        LittleLoading.Open();
        // Resource, carrier exp and BattleWin..Arena boxes buy and use in one message, with 0 as
        // produce id when none is set; every other box falls through to a plain buy of one.
        if ((ThisItemBox == (int)ItemBox.ResourcesStone) ||
        (ThisItemBox == (int)ItemBox.ResourcesWood) ||
        (ThisItemBox == (int)ItemBox.ResourcesSilver) ||
        (ThisItemBox == (int)ItemBox.CVExp) ||
        ((ThisItemBox <= (int)ItemBox.Arena) && (ThisItemBox >= (int)ItemBox.BattleWin)))
        {
            // With a produce id, the buy-and-use is sent only below the carrier max level; at max
            // level it falls through to C2SItemBuy, so produce id 5 at max level buys one item
            // without using it.
            if (ProduceId != -1)
            {
                if (_CurrCVBase.CurLevel < ExlField_CVLevel.GetMaxCVLevel())
                {
                    GameSendMsg.C2SItemBuyAndUse(ThisItemId, ProduceId);
                    return;
                }
            }
            else
            {
                GameSendMsg.C2SItemBuyAndUse(ThisItemId, 0);
                return;
            }
        }
        GameSendMsg.C2SItemBuy(ThisItemId, 1);
    }
    void LoadingOver()
    {
        LittleLoading.Close();
        ShowTipMessage();
    }
    void LoadingOver2(int type)
    {
        // Unlike LoadingOver, a resource update also turns on the label refresh in Update.
        bol = true;
        LittleLoading.Close();
        ShowTipMessage();
        ResUpdate();
    }
    void ResUpdate()
    {

    }

    void ShowTipMessage()
    {
    }

    #region  刷新道具列表
    void ItemS2CUpdate(int itemId)
    {
        // Reinitializes each row showing the updated item. When such a row is found inactive, item
        // is stepped back by one and that row and every later row are moved, so later rows close
        // the gap. Example with rows 0 to 3 and row 1 inactive: item drops to 0 at row 1, row 2
        // moves to y 65 and row 3 to -85, each one slot higher.
        bool show = false;
        int item = 0;
        for (int i = 0; i < itemList.Count; i++)
        {
            if (itemList[i] != null)
            {
                if (itemList[i].ItemId == itemId)
                {
                    itemList[i].InitItemList(itemId, itemList[i].ItemStyle, itemList[i].ItemExt);
                    if (!itemList[i].gameObject.activeSelf)
                    {
                        show = true;
                        item--;
                    }
                }
            }
            if (show)
            {
                itemList[i].gameObject.transform.localPosition = new Vector3(0, -150 * item + 215, 0);
            }
            item++;
        }
        if (show)
        {
            UIScrollView mScrollView = ItemParents.transform.parent.gameObject.GetComponent<UIScrollView>();
            mScrollView.RepositionLate();
        }
    }
    #endregion
    #region  时间刷新
    float currTime = 0;
    void Update()
    {
        if (!bol)
            return;
        // currTime counts down so the labels update about once per second rather than every frame.
        currTime -= Time.deltaTime;
        if (currTime <= 0)
        {
            MyStoreNum.text = GameCoinUtil.CoinFormat(Game.LocalResMgr.GetLocalStone());
            MyWoodNum.text = GameCoinUtil.CoinFormat(Game.LocalResMgr.GetLocalWood());
            MySilverNum.text = GameCoinUtil.CoinFormat(Game.LocalResMgr.GetLocalSilver());
            currTime = 1f;
        }
    }
    #endregion
    #region  自己道具列表
    //自己道具列表(这里注意单个实例化物体的复用是 直接SetActive  true  / false的 用这个摧毁物体不科学)  
    void CreatMyItemList(int itemId, int ItemState, int ext = 0, int index = 0)
    {
        ItemInfo itemlist = GetFreeItemInfo();        // 从内存池里抓出一个游戏物体  
        // Rows are 150 units apart starting at y 215: index 0 sits at 215, index 2 at -85.
        itemlist.gameObject.transform.localPosition = new Vector3(0, -150 * index + 215, 0);
        // Items for which GetItemTypeState is true all share the name ItemList000; others get a
        // three-digit id, so id 7 gives ItemList007.
        if (ExlField_Item.GetItemTypeState(itemId))
        {
            itemlist.gameObject.name = "ItemList000";
        }
        else
        {
            itemlist.gameObject.name = "ItemList" + String.Format("{0:d3}", itemId);
        }
        itemList.Add(itemlist);
        // The row sends its click by method name to this object, so ClickBuyItem and ClickUseItem
        // must keep those names.
        itemlist.ItemUIObj = gameObject;
        itemlist.FunctionSendMessage = gameObject;
        // An item owned zero times gets the buy handler and any owned item the use handler; the
        // choice is fixed when the row is built.
        if (Game.ItemsMgr.ItemOwnCount(itemId) == 0)
        {
            itemlist.FunctionName = "ClickBuyItem";
        }
        else
        {
            itemlist.FunctionName = "ClickUseItem";
        }
        itemlist.InitItemList(itemId, ItemState, ext);
    }
    GameObject ItemPrefab;                        // 预加载  
    /// <summary>
    /// Every row created so far, kept for reuse; here rows are only hidden, not destroyed.
    /// </summary>
    List<ItemInfo> totalItem = new List<ItemInfo>();         // 存储占有的物体以便回收  
    private ItemInfo GetFreeItemInfo()
    {
        // Returns the first inactive pooled row, already activated, or instantiates the ItemList
        // prefab under ItemParents. SetAllFalse deactivates the children of ItemParents, which
        // puts pooled rows back into the pool.
        if (ItemPrefab == null)
        {
            ItemPrefab = (GameObject)GameAssetCache.LoadPrefab("Prefabs/Items/ItemList");
        }
        // 回内存池去找有没有可用物体  
        for (int i = 0; i < totalItem.Count; i++)
        {
            if (totalItem[i] != null)
            {
                if (!totalItem[i].gameObject.activeSelf)
                {
                    totalItem[i].gameObject.SetActive(true);
                    return totalItem[i];
                }
            }
        }
        // 没从内存池找到就新建  
        GameObject actorobj = NGUITools.AddChild(ItemParents, ItemPrefab);      // 后半段是重点  
        ItemInfo actor = actorobj.GetComponent<ItemInfo>();                       // 绑定脚本  
        totalItem.Add(actor);
        return actor;
    }
    #endregion

    #region  使用物品

    //bool fuction的时候主要判断一次这次操作是否冲突来限制操作，比如当前最大满 导致无法使用航母经验道具
    bool JudgeCVExpItemUseError(int itemId)
    {
        // Returns true when the item may be used: any item that is not carrier exp, or carrier exp
        // while the carrier is below the max level. It returns false for ids below 1 and for
        // carrier exp at max level, and ClickUseItem then shows message -127046.
        if (itemId < 1)
            return false;

        int itemType = ExlField_Item.GetItemType(itemId);
        // 航母经验道具类型
        if (itemType != (int)ItemBox.ShipExp)
            return true;
        if (_CurrCVBase.CurLevel < ExlField_CVLevel.GetMaxCVLevel())
            return true;

        return false;
    }


    // 点击使用道具的东西 航母经验 直接使用
    bool CVExpItemUseMaxLevelTishi(int itemId, int count)
    {
        // Returns true and shows a confirmation when using count carrier exp items would reach the
        // max-level exp cap; UseCommonItem then stops, and the use happens only on OK through
        // ClickCVLevelItemProcess. Every other case returns false and the use goes ahead.
        if (itemId < 1)
            return false;
        ExlRow line = ExlDataMgr.Item.GetRowById(itemId);
        if (line == null)
            return false;

        // Unlike JudgeCVExpItemUseError, this looks up the row itself and returns false for an id
        // missing from the table.
        int itemType = int.Parse(line.GetRowField(ExlField_Item.ItemType).ToString());

        // 航母经验道具类型
        if (itemType != (int)ItemBox.ShipExp)
            return false;

        int maxLv = ExlField_CVLevel.GetMaxCVLevel();

        int itemGet = int.Parse(line.GetRowField(ExlField_Item.Arg1).ToString());

        int cvType = ExlField_CVData.GetQuality(_CurrCVBase.CurrCvInfo.infoId);

        long maxNeedExp = ExlField_CVLevel.GetMaxLevelMaxExp(cvType, _CurrCVBase.CurrCvInfo.level);

        // Example: exp 900 plus Arg1 50 times count 3 gives 1050, which meets a cap of 1000, so
        // the prompt is shown.
        if (maxNeedExp <= _CurrCVBase.CurrCvInfo.exp + (itemGet * count))
        {
            //提示吃掉满级不保留经验  还是吃了
            MessageCase tishi = new MessageCase();
            tishi.Show(FString.Format(ExlDataMgr.GetText(2000400), maxLv.ToString()), null,
            new MessageCase.OnOK(ClickCVLevelItemProcess), null, itemId);

            // The OnOK callback receives only the item id, so the count is kept here for
            // ClickCVLevelItemProcess.
            useItemCount = count;
            return true;
        }
        return false;
    }

    int useItemCount;
    void ClickUseItem(int itemId)
    {
        if (!JudgeCVExpItemUseError(itemId))
        {
            Singleton<MessageTotalMgr>.Instance.PushMessage(-127046, false, ExlField_CVLevel.GetMaxCVLevel());
            return;
        }

        // Quick-use items owned more than once open a picker for a count from 1 to the owned
        // count, which then calls UseCommonItem; everything else uses one.
        if (ExlField_Item.GetQuickUseById(itemId))
        {
            int count = Game.ItemsMgr.ItemOwnCount(itemId);
            if (count > 1)
            {
                ComponentBase comp = WorldUIMain.Instance.OpenWindowsBase("Prefabs/Items/ItemUseMoreUI", false);
                if (comp == null)
                    return;

                ItemUseMoreUI ui = (ItemUseMoreUI)comp;
                ui.Init(1, count, itemId, UseCommonItem);
                return;
            }
        }
        UseCommonItem(1, itemId);
    }

    void UseCommonItem(object obj1, object obj2)
    {
        // 先判断当前是否不可升级航母经验道具
        if (CVExpItemUseMaxLevelTishi((int)obj2, (int)obj1))
            return;
        // obj1 is the count and obj2 the item id, the same order UseItem and the picker callback
        // use.
        UseItem(obj1, obj2);
    }

    void ClickCVLevelItemProcess(object obj1)
    {
        UseItem(useItemCount, obj1);
    }

    public delegate void ItemUseFunction(object msg, int itemId);
    ItemUseFunction ItemFunctionEvt;

    void UseItem(object obj1, object obj2)
    {
        // A count below 1 is raised to 1.
        int ItemsRsource = (int)obj1;
        if (ItemsRsource < 1)
        {
            ItemsRsource = 1;
        }
        int itemId = (int)obj2;
        if (ItemFunctionEvt != null)//外界用道具
        {
            // Items 95 and 96 reach the caller's callback only when the march whose id is
            // ObjFunction is battle-ready, going to battle or near battle; otherwise text 3904 is
            // shown. ObjFunction must hold an int march id for these items.
            if (itemId == 95 || itemId == 96)
            {
                // On the world map the march state comes from the world march manager; elsewhere
                // it comes from the player's own battle march list.
                if (WorldUIMain.Instance.isInWorld)
                {
                    int marchId = (int)ObjFunction;
                    WorldMarchMgr marchMgr = World.Instance.GetWorldMarchMgr(marchId);

                    if (marchMgr == null ||
                       !(marchMgr.marchState == (int)MarchState.MarchStateBattleReady ||
                         marchMgr.marchState == (int)MarchState.MarchStateGoToBattle ||
                         marchMgr.marchState == (int)MarchState.MarchStateNearBattle))
                    {
                        if (marchMgr == null)
                        {
                            GUIDebugger.AddDebugString("MGR = NULL!");
                        }
                        else
                        {
                            GUIDebugger.AddDebugString("marchState = WRONG!");
                        }

                        MessageCase caseMessage = new MessageCase();
                        caseMessage.ShowSingleBtn(ExlDataMgr.GetText(3904), null);
                    }
                    else
                    {
                        ItemFunctionEvt(ObjFunction, itemId);
                    }
                }
                else
                {
                    int marchId = (int)ObjFunction;
                    foreach (var item in Game.MyMarchListMgr.MyBattleMarchInfoList)
                    {
                        if (item.Value.state == (int)MarchState.MarchStateBattleReady ||
                        item.Value.state == (int)MarchState.MarchStateGoToBattle ||
                        item.Value.state == (int)MarchState.MarchStateNearBattle)
                        {
                            if (item.Value.marchId == marchId)
                            {
                                ItemFunctionEvt(ObjFunction, itemId);
                                return;
                            }
                        }
                    }
                    MessageCase caseMessage = new MessageCase();
                    caseMessage.ShowSingleBtn(ExlDataMgr.GetText(3904), null);
                }
            }
            else
            {
                ItemFunctionEvt(ObjFunction, itemId);
            }
        }
        else//用自己道具
        {

            LittleLoading.Open();
            // For items where GetItemTypeState is true the whole owned stack is used, overriding
            // the chosen count.
            if (ExlField_Item.GetItemTypeState(itemId))
            {
                ItemsRsource = Game.ItemsMgr.ItemOwnCount(itemId);
            }
            GameDebug.Log("发送了使用道具的消息：" + ProduceId + " " + itemId + " " + ItemsRsource, "MyDebug=");
            // Without a produce id this is a plain use; with one, the exp item use message carries
            // it.
            if (ProduceId == -1)
            {
                GameSendMsg.C2SItemUSe(itemId, ItemsRsource);
            }
            else
            {
                GameSendMsg.C2SExpItemUSe(ProduceId, itemId, ItemsRsource);
            }

        }
    }
    void InitFunction(ItemUseFunction function)
    {
        // Null is ignored by both InitFunction and DisFunction, so a call without a callback
        // changes nothing.
        if (function != null)
        {
            ItemFunctionEvt += function;
        }
    }

    void DisFunction(ItemUseFunction function)
    {
        if (function != null)
        {
            ItemFunctionEvt -= function;
        }
    }
    #endregion


    #region  资源道具的初始化  初始化资源数量 创建自己道具 初始化UI
    void ResourcesNum()
    {
        MyStoreNum.text = GameCoinUtil.CoinFormat(Game.LocalResMgr.GetLocalStone());
        MyWoodNum.text = GameCoinUtil.CoinFormat(Game.LocalResMgr.GetLocalWood());
        MySilverNum.text = GameCoinUtil.CoinFormat(Game.LocalResMgr.GetLocalSilver());
    }

    public void InitItemResources(ItemBox resourcesType = ItemBox.ResourcesStone)
    {
        // Switches to resource mode. InitStart builds the tabs only before the first init, so a
        // panel that is already initialized rebuilds them here directly.
        Type = ItemCommonType.ItemResourceCommonPanel;
        myResourcesType = resourcesType;
        if (hasInit)
        {
            InitItemRes(myResourcesType);
        }
        InitStart();
    }

    public void isTwoLayerWindow()
    {
        IsTwoLaberWindow = true;
    }
    private void InitItemRes(ItemBox resourcesType)
    {
        // Enlarges the background, shows the tab bar and starts the label refresh before loading
        // the box of the chosen resource.
        BgSpr.height = 625;
        ItemTypeBtnPanel.SetActive(true);
        bol = true;
        int temp = 0;
        //资源道具
        if (resourcesType == ItemBox.ResourcesStone)
        {
            ClickStoneBtn();
            temp = 0;
        }
        else if (resourcesType == ItemBox.ResourcesWood)
        {
            ClickWoodBtn();
            temp = 1;
        }
        else if (resourcesType == ItemBox.ResourcesSilver)
        {
            ClickSilverBtn();
            temp = 2;
        }
        // The chosen tab gets style 0 and the other two style 1. A type other than the three
        // resources leaves temp at 0, so the stone tab is marked while this call loads no box.
        for (int i = 0; i < 3; i++)
        {
            if (i == temp)
            {
                RadionBtn[i].Set(true);
                Singleton<Game>.Instance.ChangResItemRadioButton(0, RadionBtn[i].gameObject, NumBg[i], ResSpr[i]);
            }
            else
            {
                RadionBtn[i].Set(false);
                Singleton<Game>.Instance.ChangResItemRadioButton(1, RadionBtn[i].gameObject, NumBg[i], ResSpr[i]);
            }
        }
    }
    #endregion

    /*
     itemBox：道具箱类型
    */
    ItemUseFunction Oldfunction;
    object ObjFunction;
    public void InitItemCommon(int itemBox, ItemUseFunction function = null, object msgObj = null)
    {
        // itemBox is an id in the item box table. function and msgObj are kept for UseItem, which
        // passes msgObj back to function.
        ThisItemBox = itemBox;
        InitCommonActionUI(itemBox);
        //推保护罩的打赏特殊处理
        if (itemBox == (int)ItemBox.HotelTime)
        {
            // For the HotelTime box, msgObj must be an int march id; the timer is filled from the
            // owned march with that id and is left unchanged when none matches.
            QueuetimeObj.SetActive(true);
            QueueTimeMarchInItem queueTime = QueuetimeObj.GetComponent<QueueTimeMarchInItem>();
            foreach (var item in Game.MyMarchListMgr.MyBattleMarchInfoList)
            {
                if (item.Value.marchId == (int)msgObj)
                {
                    UIPanel mPanel = ItemParents.transform.parent.gameObject.GetComponent<UIPanel>();
                    BgSpr.height = 625;
                    queueTime.InitPBMarchInfo(item.Value);
                    break;
                }
            }
        }
        else
        {
            QueuetimeObj.SetActive(false);
        }
        // Resetting the type here also keeps InitStart from calling InitItemRes again when
        // InitItemRes reaches this method through a tab click.
        Type = ItemCommonType.ItemCommonPanel;

        ObjFunction = msgObj;

        // Kept so that OnDisable can unregister the same callback.
        Oldfunction = function;
        InitFunction(function);

        Title.text = ExlField_ItemBox.GetItemBoxName(itemBox);
        ExlRow line = ExlDataMgr.ItemBox.GetRowById(itemBox);
        if (line != null)
        {
            string typeOrId = line.GetRowField(ExlField_ItemBox.TypeOrID).ToString();
            // TypeOrID is a comma list; BoxRule 0 makes each entry an item type, and any other
            // value makes it an item id.
            values = typeOrId.Split(',');//将内容以,分段
            int boxRule = (int)line.GetRowField(ExlField_ItemBox.BoxRule);
            // Old rows are hidden and the list is cleared before the coroutine refills them, so no
            // rows from a previous box remain.
            SetAllFalse();
            itemList.Clear();
            StartCoroutine(AddChild(boxRule));
        }
        InitStart();
    }

    //根据界面类型显示界面数据以及判断是否隐藏自身界面以显示特殊界面 或者显示公共界面里面的特殊信息 碧如龙 航母
    void InitCommonActionUI(int itemBox)
    {
        // The carrier exp box enlarges the background, shows the level panel and hides the
        // description. Other boxes hide the panel and show the description, except on a
        // cross-server.
        if (itemBox == (int)ItemBox.CVExp)
        {
            //道具牢放大
            BgSpr.height = BaseLevelBgSprHeight;
            if (BaseLevelGetItemUI != null)
            {
                if (!BaseLevelGetItemUI.activeSelf)
                    BaseLevelGetItemUI.SetActive(true);
            }

            //将文字shut
            if (LabelTitleMiaoShu != null)
                if (LabelTitleMiaoShu.gameObject.activeSelf)
                    LabelTitleMiaoShu.gameObject.SetActive(false);

        }
        else
        {
            if (BaseLevelGetItemUI != null)
            {
                if (BaseLevelGetItemUI.activeSelf)
                    BaseLevelGetItemUI.SetActive(false);
            }

            if (Game.CrossServerMgr.IsCrossServer)
            {
                //将文字shut
                if (LabelTitleMiaoShu != null)
                    if (LabelTitleMiaoShu.gameObject.activeSelf)
                        LabelTitleMiaoShu.gameObject.SetActive(false);
            }
            else
            {
                if (LabelTitleMiaoShu != null)
                    if (!LabelTitleMiaoShu.gameObject.activeSelf)
                        LabelTitleMiaoShu.gameObject.SetActive(true);
            }
        }
    }

    //航母界面的特殊初始化
    public void InitBaseLevelUI(net_pb.S2CAirCraftCarrier cvInfo, int itemBox)
    {
        // Sets up the carrier exp panel. OnEnable resets the produce id to -1, so this must run
        // after the panel is enabled; the produce id is set last, after InitItemCommon.
        if (_CurrCVBase == null)
        {
            _CurrCVBase = new CVBaseItem();
        }

        _CurrCVBase.CurrCvInfo = cvInfo;
        ExlRow line = ExlDataMgr.CVData.GetRowById(_CurrCVBase.CurrCvInfo.infoId);
        // Quality comes from the carrier table; UpdateCVBaseLevelInfo uses it to look up the exp
        // cap.
        _CurrCVBase.CurCVQuality = (int)line.GetRowField(ExlField_CVData.CVQuality);

        // The label prefixes are resolved once from the text ids on the labels' AutoText
        // components and reused on every update.
        AutoText autoText = BaseLevelLabel.GetComponent<AutoText>();
        if (autoText != null)
        {
            _CurrCVBase.SCVBaseLevel = ExlDataMgr.GetText(autoText.index);
        }

        AutoText autoText2 = BaseExpLabel.GetComponent<AutoText>();
        if (autoText2 != null)
        {
            _CurrCVBase.SCVExpLevel = ExlDataMgr.GetText(autoText2.index);
        }

        UpdateCVBaseLevelInfo(_CurrCVBase.CurrCvInfo);

        InitItemCommon(itemBox);

        InitExpProduceId(_CurrCVBase.CurrCvInfo.produceId);
    }

    public void UpdateCVBaseLevelInfo(net_pb.S2CAirCraftCarrier newCV)
    {
        // Also runs on each carrier update event, but does nothing until InitBaseLevelUI has
        // created the carrier state.
        if (newCV == null || _CurrCVBase == null)
            return;

        _CurrCVBase.CurrCvInfo = newCV;

        _CurrCVBase.CurrMaxExp = ExlField_CVLevel.GetMaxExpByLv(_CurrCVBase.CurCVQuality, _CurrCVBase.CurrCvInfo.level);

        _CurrCVBase.CurLevel = _CurrCVBase.CurrCvInfo.level;

        BaseLevelLabel.text = _CurrCVBase.SCVBaseLevel + " " + _CurrCVBase.CurrCvInfo.level + " ";
        BaseExpLabel.text = _CurrCVBase.SCVExpLevel + " " + GameCoinUtil.ToQianFenHaoString(_CurrCVBase.CurrCvInfo.exp) + " / " + GameCoinUtil.ToQianFenHaoString(_CurrCVBase.CurrMaxExp) + " ";

        // Casting exp to float avoids integer division: 250 exp against a 1000 cap gives 0.25.
        BaseExpSlider.value = (float)(_CurrCVBase.CurrCvInfo.exp) / _CurrCVBase.CurrMaxExp;

    }

    string[] values;

    #region

    public void SetAllFalse()
    {
        for (int child = 0; child < ItemParents.transform.childCount; child++)
        {
            ItemParents.transform.GetChild(child).gameObject.SetActive(false);
        }
    }
    IEnumerator AddChild(int boxRule)
    {
        // Fills the list for each entry of values. Owned items of that type or id that are not for
        // sale and have a positive count come first, as state 1 with ext 1. Items for sale in the
        // table follow, as state 2 with ext 0. Each entry must parse as an int. ItemIndex numbers
        // rows across all entries, and None is shown only when no row was made.
        int ItemIndex = 0;
        None.SetActive(false);
        for (int v = 0; v < values.Length; v++)
        {
            int boxId = int.Parse(values[v]);
            if (boxRule == 0)//类型
            {
                foreach (net_pb.PBItem item in Game.ItemsMgr.ItemAllList)
                {
                    ExlRow line = ExlDataMgr.Item.GetRowById(item.item_id);
                    if (line != null)
                    {
                        if ((int)line.GetRowField(ExlField_Item.ItemType) == boxId
                            && (int)line.GetRowField(ExlField_Item.IFSell) == 0)
                        {
                            if (item.num > 0)
                            {
                                CreatMyItemList(item.item_id, 1, 1, ItemIndex);
                                ItemIndex++;
                                if (Pause(ItemIndex))
                                    yield return 0;
                            }
                        }
                    }
                }
                for (int i = 0; i <= ExlDataMgr.Item.GetRowCount(); i++)//读取
                {
                    ExlRow line = ExlDataMgr.Item.GetRowByIndex(i);
                    if (line != null)
                    {
                        int itemType = (int)line.GetRowField(ExlField_Item.ItemType);
                        int itemId = (int)line.GetRowField(ExlField_Item.ItemID);
                        if (itemType == boxId && (int)line.GetRowField(ExlField_Item.IFSell) == 1)
                        {
                            CreatMyItemList(itemId, 2, 0, ItemIndex);
                            ItemIndex++;
                            if (Pause(ItemIndex))
                                yield return 0;
                        }
                    }
                }
            }
            else
            {
                foreach (net_pb.PBItem item in Game.ItemsMgr.ItemAllList)
                {
                    ExlRow line = ExlDataMgr.Item.GetRowById(item.item_id);
                    if (line != null)
                    {
                        int itemId = (int)line.GetRowField(ExlField_Item.ItemID);
                        if (itemId == boxId
                            && (int)line.GetRowField(ExlField_Item.IFSell) == 0)
                        {
                            if (item.num > 0)
                            {
                                CreatMyItemList(item.item_id, 1, 1, ItemIndex);
                                ItemIndex++;
                                if (Pause(ItemIndex))
                                    yield return 0;

                            }
                        }
                    }
                }
                for (int i = 0; i <= ExlDataMgr.Item.GetRowCount(); i++)//读取
                {
                    ExlRow line = ExlDataMgr.Item.GetRowByIndex(i);
                    if (line != null)
                    {
                        int itemId = (int)line.GetRowField(ExlField_Item.ItemID);
                        if (itemId == boxId && (int)line.GetRowField(ExlField_Item.IFSell) == 1)
                        {
                            CreatMyItemList(itemId, 2, 0, ItemIndex);
                            ItemIndex++;
                            if (Pause(ItemIndex))
                                yield return 0;

                        }
                    }
                }
            }
        }
        None.SetActive(ItemIndex == 0);
    }

    public bool Pause(int ItemIndex)
    {
        // Returns true from the fourth row on, so AddChild builds four rows in the first frame and
        // then one per frame; at exactly four rows it also repositions the scroll view.
        if (ItemIndex >= 4)//除机械外暂停
        {
            if (ItemIndex == 4)
            {
                UIScrollView mScrollView = ItemParents.transform.parent.gameObject.GetComponent<UIScrollView>();
                mScrollView.RepositionLate();
            }
            return true;
        }
        return false;
    }
    #endregion
    #region

    public void InitExpProduceId(int ProduceId)
    {
        this.ProduceId = ProduceId;
    }
    #endregion

    #region  按钮触发
    public void CloseUIWindow()
    {
        // Closes through the two-layer path only if isTwoLayerWindow was called since the last
        // enable.
        if (IsTwoLaberWindow)
        {
            WorldUIMain.Instance.CloseWindowsBase();
        }
        else
        {
            WorldUIMain.Instance.CloseUIWindow(0);
        }
    }

    void ClickStoneBtn()
    {

        // Each tab loads its box (12, 13 or 16), gives its own button style 0 and the other two
        // style 1, and, by calling InitItemCommon without a callback, clears Oldfunction.
        InitItemCommon(12);
        Singleton<Game>.Instance.ChangResItemRadioButton(0, RadionBtn[0].gameObject, NumBg[0], ResSpr[0]);
        Singleton<Game>.Instance.ChangResItemRadioButton(1, RadionBtn[1].gameObject, NumBg[1], ResSpr[1]);
        Singleton<Game>.Instance.ChangResItemRadioButton(1, RadionBtn[2].gameObject, NumBg[2], ResSpr[2]);
    }
    void ClickWoodBtn()
    {

        InitItemCommon(13);
        Singleton<Game>.Instance.ChangResItemRadioButton(1, RadionBtn[0].gameObject, NumBg[0], ResSpr[0]);
        Singleton<Game>.Instance.ChangResItemRadioButton(0, RadionBtn[1].gameObject, NumBg[1], ResSpr[1]);
        Singleton<Game>.Instance.ChangResItemRadioButton(1, RadionBtn[2].gameObject, NumBg[2], ResSpr[2]);
    }
    void ClickSilverBtn()
    {

        InitItemCommon(16);
        Singleton<Game>.Instance.ChangResItemRadioButton(1, RadionBtn[0].gameObject, NumBg[0], ResSpr[0]);
        Singleton<Game>.Instance.ChangResItemRadioButton(1, RadionBtn[1].gameObject, NumBg[1], ResSpr[1]);
        Singleton<Game>.Instance.ChangResItemRadioButton(0, RadionBtn[2].gameObject, NumBg[2], ResSpr[2]);
    }

    #endregion
}
