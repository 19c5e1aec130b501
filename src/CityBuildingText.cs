/*
 * Drives the labels, icons and tap targets that float over one city building, keyed on the
 * building type in the server record passed to Init. Init fills the labels and stores the type,
 * ship class and lock flag. Handlers wired in Awake then react to queue, ship-delivery, alliance,
 * energy and black-item events by re-running the matching Init helpers. The shipyard button
 * depends on canGetShip and isQueue: the queue and delivery handlers set them and CheckCanMake
 * reads them. Taps reach ClickRewardBox or OnClickStateBtn, which open panels, send requests, or
 * run a short scale tween whose finish callback completes the claim.
 */
using System;
using net_pb;
using UnityEngine;

public class CityBuildingText : MonoBehaviour
{
    public UILabel NameText;
    public UILabel LvText;

    public GameObject UpgradeFlag;
    public GameObject BuildingStateBtn;
    public GameObject RewardBoxObj;
    public UITexture RewardBoxIcon;
    public UISprite BuildingStateIcon;
    public UISprite BuildingStateIconBg;
    public GameObject GetResEffect;
    public GameObject ShipSleepEffect;
    public GameObject ShipGetEffect;
    public GameObject HotBtn;
    public GameObject HotGoldBuyBtn;
    public GameObject HotNewBuyBtn;

    /// <summary>
    /// Ground slot id from the server record. The resource claim request and the click-position
    /// popup both send it, and -1 means Init has not run yet.
    /// </summary>
    private int curGroundID = -1;
    private bool isAlliance;
    private int curBuildingId;
    /// <summary>
    /// Created at most once by InitStoreBox and reused on later refreshes, so repeated black-item
    /// events do not stack copies of the child.
    /// </summary>
    private StoreText StoreEffect;
    /// <summary>
    /// Records which branch of SetAircraftFactoryBtn chose the icon: 0 hidden, 1 planeInfo.opt
    /// nonzero, 2 IfCanMakeAir, 3 IfCanUpAir, 4 IfCanQualityAir with factory level 6 or more.
    /// OnClickStateBtn sends C2SGetPlane for 1 and opens the chip panel for 2.
    /// </summary>
    private int AirBtnState;
    private bool isClickGet = false;//是否点击了建筑获取资源
    /// <summary>
    /// SetEnergy runs on global events that carry no building, so it uses this record to tell
    /// whether the label belongs to the arm tower. It stays null until Init runs.
    /// </summary>
    private S2CBuildingInfo curBuildInfo;

    /// <summary>
    /// Exposes canGetShip, which is 1 while a delivered ship of this apron's class waits to be
    /// collected and 0 otherwise.
    /// </summary>
    public int CanGetFlag
    {
        get { return canGetShip; }
    }
        
    public bool IsClickGet { get { return isClickGet; } }


    /// <summary>
    /// Lock flag stored by Init. CheckCanMake ignores every call while it is 0; the starting -1
    /// lets its checks proceed.
    /// </summary>
    private int curIsLock = -1;

    // 抽奖领取礼物Action的位置
    private Vector3 RaffleActionPosition = Vector3.zero;
    /// <summary>
    /// Local offset given to the name label of the lottery building, two units below its parent's
    /// origin.
    /// </summary>
    private Vector3 RaffleActionV3 = new Vector3(0, -2, 0);

    bool CanGetLiveGift = false;			//能否领取直播大厅奖励（领取了为false，未领取为true）
    /// <summary>
    /// The gift layout vectors start at zero and are filled on first use. A zero vector means "not
    /// set yet", so later calls reuse the first values and ignore new arguments.
    /// </summary>
    Vector3 NoGiftPosition = Vector3.zero;
    Vector3 NoGiftRotation = Vector3.zero;
    Vector3 HaveGiftPosition = Vector3.zero;

    /// <summary>
    /// Also read through CanGetFlag. QueueTimeUpdate and PlayMakedWarShipFunction clear it, and
    /// DeliverShipState sets it to 1 when the ship class matches.
    /// </summary>
    int canGetShip = 0; // 是否可以建造
    /// <summary>
    /// Set only by Init for the three apron types. The event handlers compare it against queue
    /// types and ship type lookups.
    /// </summary>
    private int curShipType = 0; // 1战列，2侦察，3驱逐

    RewardUI LiveGiftRewardUI;//直播大厅礼物领取

    /// <summary>
    /// Becomes false when a ship is delivered and true again on the next queue update.
    /// OnQueueTimeFinish redraws only while it is true, so a finish that arrives after a delivery
    /// leaves the button as DeliverShipState set it.
    /// </summary>
    private bool isQueue = true;
    /// <summary>
    /// Gates setResBtn so a second tap during the claim tween is ignored; setResBtn2 reopens it
    /// when the tween ends.
    /// </summary>
    private bool canClick = true;
    /// <summary>
    /// The same gate for the ship collect tween, reset in setShipBt2.
    /// </summary>
    private bool canClickShip = true;

    /// <summary>
    /// Hides the reward box before any Init, then subscribes to global game events. Each += here
    /// has a matching -= in OnDestroy; a handler added without its removal would stay attached to
    /// Game.Instance after this object is destroyed.
    /// </summary>
    void Awake()
    {
        RewardBoxObj.SetActive(false);

        // Joining or leaving an alliance changes which text InitAlliance picks, so both events
        // route to Refresh.
        Game.Instance.AllianceJoinOrCreate += Refresh;
        Game.Instance.AllianceLeave += Refresh;
        Game.Instance.S2CDeliverShipEvent += DeliverShipState;
        Game.Instance.QueueTimeUpdate += QueueTimeUpdate;
        Game.Instance.QueueTimeFinish += OnQueueTimeFinish;
        Game.Instance.BarracksTroopAddUpdate += PlayMakedWarShipFunction;
        // The energy label depends on both tower data and role data, so an update to either
        // re-reads it through SetEnergy.
        Game.Instance.UpdateArmTowerEvent += SetEnergy;
        Game.Instance.RoleDataUpdateTo += SetEnergy;
        Game.Instance.InitBlackItemsEve += RefreshBlackItems;
    }

    void OnDestroy()
    {
        Game.Instance.AllianceJoinOrCreate -= Refresh;
        Game.Instance.AllianceLeave -= Refresh;
        Game.Instance.S2CDeliverShipEvent -= DeliverShipState;
        Game.Instance.QueueTimeUpdate -= QueueTimeUpdate;
        Game.Instance.QueueTimeFinish -= OnQueueTimeFinish;
        Game.Instance.BarracksTroopAddUpdate -= PlayMakedWarShipFunction;
        Game.Instance.UpdateArmTowerEvent -= SetEnergy;
        Game.Instance.RoleDataUpdateTo -= SetEnergy;
        Game.Instance.InitBlackItemsEve -= RefreshBlackItems;
    }

    /// <summary>
    /// The loading overlay closes and isQueue is set for every building before the apron check. A
    /// new queue entry for this apron's ship class clears canGetShip, and CheckCanMake(false) then
    /// hides both the collect button and the sleep effect. Example: QUEUE_CCSHIP on a
    /// CCParkingApron (curShipType 2) takes the second branch, while the same event on a BB apron
    /// matches no branch.
    /// </summary>
    void QueueTimeUpdate(PBQueueTimeInfo qInfo)
    {
        isQueue = true;
        LittleLoading.Close();
        if (curBuildingId != (int)BuildingType.BBParkingApron &&
            curBuildingId != (int) BuildingType.CCParkingApron &&
            curBuildingId != (int) BuildingType.DDParkingApron)
        {
            return;
        }
        if(qInfo.type == (int)QueueTimeType.QUEUE_BBSHIP && curShipType == 1)
        {
            canGetShip = 0;
            CheckCanMake(false);
        }
        else if(qInfo.type == (int)QueueTimeType.QUEUE_CCSHIP && curShipType == 2)
        {
            canGetShip = 0;
            CheckCanMake(false);
        }
        else if(qInfo.type == (int)QueueTimeType.QUEUE_DDSHIP && curShipType == 3)
        {
            canGetShip = 0;
            CheckCanMake(false);
        }
    }

    /// <summary>
    /// Unlike the update handler, this leaves canGetShip alone and only redraws through
    /// CheckCanMake(false). It does so only while isQueue is still true, that is, when no delivery
    /// has arrived since the last queue update.
    /// </summary>
    void OnQueueTimeFinish(QueueTimeType type)
    {
        LittleLoading.Close();
        if (curBuildingId != (int)BuildingType.BBParkingApron &&
            curBuildingId != (int)BuildingType.CCParkingApron &&
            curBuildingId != (int)BuildingType.DDParkingApron)
        {
            return;
        }
        if(type == QueueTimeType.QUEUE_BBSHIP && curShipType == 1)
        {
            if (isQueue)
            {
                CheckCanMake(false);
            }
        }
        else if(type == QueueTimeType.QUEUE_CCSHIP && curShipType == 2)
        {
            if (isQueue)
            {
                CheckCanMake(false);
            }
        }
        else if(type == QueueTimeType.QUEUE_DDSHIP && curShipType == 3)
        {
            if (isQueue)
            {
                CheckCanMake(false);
            }
        }
    }

    /// <summary>
    /// InitAlliance acts only on the alliance building and SetEnergy only on the arm tower, so on
    /// any other building this handler changes nothing.
    /// </summary>
    void Refresh() 
    {
        InitAlliance();
        SetEnergy();
    }


    // 平铺展示各种功能建筑
    public void Init(S2CBuildingInfo buildInfo, int name, int lv, int isLock, bool isEmpty = false)
    {
        // The record, type, ground id and lock flag are stored first because the event handlers
        // read them. Other handlers key off curBuildingId (from buildInfo.type), while the switch
        // below keys off the name argument; a caller passing different values gets labels for one
        // type and click handling for another.
        curBuildInfo = buildInfo;
        curBuildingId = buildInfo.type;
        curGroundID = buildInfo.id;
        isAlliance = false;
        curIsLock = isLock;
        // 目前只有盟军大厅的三个点击底盘特效需要默认关闭，其他地方都需要显示
        ShipSleepEffect.SetActive(false);
        // For aprons, CheckCanMake below shows this button again when canGetShip is already 1.
        BuildingStateBtn.SetActive(false);

        // An empty slot shows only the level label. With isLock 0 it shows text 4830 in gold (1,
        // 215/255≈0.84, 76/255≈0.30); any other value gives a blank label tinted light blue
        // (94/255≈0.37, 0.8, 1).
        if (isEmpty)
        {
            if (isLock == 0)
            {
                LvText.text = ExlDataMgr.GetText(4830);
                LvText.color = new Color(1, (float)215 / 255, (float)76 / 255);
                NameText.gameObject.SetActive(false);
            }
            else
            {
                LvText.text = string.Empty;
                LvText.color = new Color((float)94 / 255, (float)204 / 255, 1.0f);
                NameText.text = string.Empty;
                NameText.gameObject.SetActive(false);
            }
        }
        else
        {
            // Names start hidden for every built type. ShowOrHideName can reveal them later, which
            // is why InitCommon and InitName still fill in the text.
            NameText.gameObject.SetActive(false);
            LvText.gameObject.SetActive(true);
            switch (name)
            {
                case (int)BuildingType.IntelligenceOffice:
                    InitCommon(ExlDataMgr.GetText(4814), lv, isLock);
                    break;
                case (int)BuildingType.Barracks:
                    InitCommon(ExlDataMgr.GetText(4815), lv, isLock);
                    break;
                case (int)BuildingType.Ordnance:
                    InitCommon(ExlDataMgr.GetText(4816), lv, isLock);
                    break;
                case (int)BuildingType.Academy:
                    InitCommon(ExlDataMgr.GetText(4817), lv, isLock);
                    break;
                case (int)BuildingType.TechnologyPark:
                    InitCommon(ExlDataMgr.GetText(4818), lv, isLock);
                    break;
                case (int)BuildingType.MilitaryCapability:
                    InitCommon(ExlDataMgr.GetText(4819), lv, isLock);
                    break;
                case (int)BuildingType.AircraftFactory:
                    InitCommon(ExlDataMgr.GetText(4820), lv, isLock);
                    break;
                case (int)BuildingType.MinesField:
                    InitCommon(ExlDataMgr.GetText(4821), lv, isLock);
                    break;
                case (int)BuildingType.OilField:
                    InitCommon(ExlDataMgr.GetText(4822), lv, isLock);
                    break;
                case (int)BuildingType.OmniDirectChessRoom:
                    InitCommon(ExlDataMgr.GetText(4823), lv, isLock);
                    break;
                // The three aprons also record their ship class, stretch the button collider
                // through setGetShip, and draw the collect state from whatever canGetShip
                // currently holds.
                case (int)BuildingType.BBParkingApron:
                    curShipType = 1;
                    InitCommon(ExlDataMgr.GetText(4824), lv, isLock);
                    setGetShip();
                    CheckCanMake(false);
                    break;
                case (int)BuildingType.CCParkingApron:
                    curShipType = 2;
                    InitCommon(ExlDataMgr.GetText(4825), lv, isLock);
                    setGetShip();
                    CheckCanMake(false);
                    break;
                case (int)BuildingType.DDParkingApron:
                    curShipType = 3;
                    InitCommon(ExlDataMgr.GetText(4826), lv, isLock);
                    setGetShip();
                    CheckCanMake(false);
                    break;
                // Empty name and time here; a later InitActivityTime call with real strings fills
                // them in.
                case (int)BuildingType.ImagesExchage:
                    InitActivityTime((int)BuildingType.ImagesExchage, string.Empty, string.Empty);
                    break;
                case (int)BuildingType.Alliances:
                    isAlliance = true;
                    InitAlliance();
                    break;
                // Starting with zero time sends InitGiftTime down the gift-ready path.
                case (int)BuildingType.LiveGift:
                    InitGiftTime((int)BuildingType.LiveGift, 0);
                    break;
                case (int)BuildingType.Hospital:
                    InitName(ExlDataMgr.GetText(4831));
                    break;
                // The label is shifted by RaffleActionV3, and the whole component is placed at (9,
                // 15, 15) the first time; the stored vector is reused afterwards.
                case (int)BuildingType.RaffleAction:
                    NameText.gameObject.transform.localPosition = RaffleActionV3;
                    InitName(ExlField_Building.GetBuildingName(name));
                    if (RaffleActionPosition == Vector3.zero)
                    {
                        RaffleActionPosition = new Vector3(9, 15, 15);
                    }
                    gameObject.transform.localPosition = RaffleActionPosition;

                    break;
                case (int)BuildingType.ArmTower:
                    InitName(ExlField_Building.GetBuildingName(name));
                    SetEnergy();
                    break;
                // The storehouse also builds or refreshes its store child and promo box through
                // InitStoreBox.
                case (int)BuildingType.Storehouse:
                    InitStoreBox();
                    InitName(ExlField_Building.GetBuildingName(name));
                    break;
            }
        }
    }

    /// <summary>
    /// Fills the name and level for ordinary buildings; the name label ends up hidden either way.
    /// islock 0 turns the name grey (174/255≈0.68 on each channel) and hides the level. Any other
    /// value tints the name gold and shows text 2000173 followed by the level, so lv 7 gives that
    /// prefix plus "7".
    /// </summary>
    public void InitCommon(string name, int lv, int islock)
    {
        if (islock == 0)
        {
            NameText.gameObject.SetActive(false);
            NameText.text = name;
            NameText.color = new Color((float)174 / 255, (float)174 / 255, (float)174 / 255);
            LvText.gameObject.SetActive(false);
        }
        else
        {
            NameText.gameObject.SetActive(false);
            NameText.color = new Color(1, (float)215 / 255, (float)76 / 255);
            NameText.text = name;
            LvText.gameObject.SetActive(true);
            LvText.text = ExlDataMgr.GetText(2000173) + lv;
        }
    }

    /// <summary>
    /// Shows the countdown in the name label and switches layout on whether time remains. Example:
    /// time 90.7 prints the format for 90 seconds and, being above zero, asks for the no-gift
    /// layout; time 0 or less asks for the gift box. Only LiveGift is affected.
    /// </summary>
    public void InitGiftTime(int nametype, float time)
    {
        if (nametype == (int)BuildingType.LiveGift)
        {
            LvText.gameObject.SetActive(false);
            NameText.gameObject.SetActive(true);
            NameText.text = DateTimeExtend.ToSmartTimeFormatString((int)time);
            if (time > 0)
            {
                InitLiveGiftPosition(false);
            }
            else
            {
                InitLiveGiftPosition(true);
            }
        }
    }

    /// <summary>
    /// Acts only when the requested state differs from CanGetLiveGift. Because that flag starts
    /// false, a first call with false leaves the transform where it was; the no-gift layout is
    /// applied only after a switch to true and back.
    /// </summary>
    public void InitLiveGiftPosition(bool ifGetGift)
    {
        if (CanGetLiveGift != ifGetGift)
        {
            if (ifGetGift)
            {
                InitHaveLiveGiftPosition();
            }
            else
            {
                InitNoLiveGiftPosition();
            }
        }
    }

    /// <summary>
    /// Places the component at (x, y, 20), tilts it 330 degrees about z, and shows the countdown in
    /// place of the reward box. x and y take effect only on the first call, because the stored
    /// position is nonzero afterwards; with the defaults that is (6, 6, 20).
    /// </summary>
    public void InitNoLiveGiftPosition(float x = 6f, float y = 6f)
    {
        CanGetLiveGift = false;
        if (NoGiftPosition == Vector3.zero)
        {
            NoGiftPosition = new Vector3(x, y, 20);
        }
        if (NoGiftRotation == Vector3.zero)
        {
            NoGiftRotation = new Vector3(0, 0, 330);
        }
        transform.localPosition = NoGiftPosition;
        transform.localEulerAngles = NoGiftRotation;
        NameText.gameObject.SetActive(true);
        RewardBoxObj.SetActive(false);

    }

    /// <summary>
    /// Straightens the component at (-2, 10, 20), hides the countdown and shows the reward box with
    /// its texture; ClickRewardBox turns a tap on it into a claim through RewardUI.
    /// </summary>
    public void InitHaveLiveGiftPosition()
    {
        CanGetLiveGift = true;
        if (HaveGiftPosition == Vector3.zero)
        {
            HaveGiftPosition = new Vector3(-2, 10, 20);
        }
        transform.localPosition = HaveGiftPosition;
        transform.localEulerAngles = Vector3.zero;
        NameText.gameObject.SetActive(false);
        RewardBoxObj.SetActive(true);
        RewardBoxIcon.mainTexture = GameAssetCache.LoadTexture("Textures/NewCommonIcons/DL-huoyuedu");
    }

    /// <summary>
    /// Builds the store child once, then sets its lock and the promo box from role data, palace
    /// level and store cost. When the black-item entry is missing or zero, the method returns
    /// before the level check and leaves the lock and box as they were.
    /// </summary>
    public void InitStoreBox()
    {
        // add effect

        if (StoreEffect == null)
        {
            // A new child is attached under this object and locked until the checks below unlock
            // it. If the prefab fails to load, StoreEffect stays null and the next call tries
            // again.
            GameObject storeEffect = (GameObject)GameAssetCache.LoadPrefab("Prefabs/Store/StoreText");

            if (storeEffect != null)
            {
                GameObject o1 = NGUITools.AddChild(this.gameObject, storeEffect);
                StoreEffect = o1.GetComponent<StoreText>();
                StoreEffect.SetLock(true);
            }
        }

        if (!Game.Instance.RoleData.ContainsKey((int)RoleAttr.RA_BLACK_ITEM))
        {
            return;
        }
        // 未激活
        if (Game.Instance.RoleData[(int)RoleAttr.RA_BLACK_ITEM]==0)
        {
            
            return;
        }

        // The palace level counts as 0 when no palace record exists. It is compared against config
        // arg 121 parsed with int.Parse, which throws if that string is not a whole number.
        // Example: level 4 against a threshold of 5 locks the store and hides the box.
        int buildLv = 0;
        if (Game.CityMgr.GetBuildingInfoById((int)BuildingType.PalaceBuild) != null)
        {
            buildLv = Game.CityMgr.GetBuildingInfoById((int)BuildingType.PalaceBuild).level;
        }
        if (buildLv < int.Parse(ExlField_GameConfig.GetArg2(121)))
        {
            if (StoreEffect)
            {
                StoreEffect.SetLock(true);
            }
            RewardBoxObj.SetActive(false);
            return;
        }
        else
        {
            if (StoreEffect)
            {
                if (Game.Instance.RoleData[(int)RoleAttr.RA_BLACK_ITEM] == 0)
                {
                    StoreEffect.SetLock(true);
                }
                else
                {
                    StoreEffect.SetLock(false);
                }
            }
        }
        
       
        // GetCost reports the discount through its out value. The promo box shows only when the
        // cost is 0 and isDiscount is true; every other combination hides it.
        bool isDiscount = true;
        if (Game.StoreMgr.GetCost(out isDiscount) == 0)
        {
            if (isDiscount)
            {
                RewardBoxObj.SetActive(true);
                RewardBoxIcon.mainTexture = GameAssetCache.LoadTexture("Textures/Pay/CZ-cuxiao");  
            }
            else
            {
                RewardBoxObj.SetActive(false);
            }
        }
        else
        {
            RewardBoxObj.SetActive(false);
        }
    }

    /// <summary>
    /// Acts only on the alliance building. Both labels stay hidden, and only the name text switches
    /// between 4828 and 4829 on AllianceState, ready for ShowOrHideName.
    /// </summary>
    public void InitAlliance()
    {
        if (isAlliance)
        {
            LvText.gameObject.SetActive(false);
            NameText.gameObject.SetActive(false);
            if (!Game.AlliancesMgr.AllianceState)
            {
                NameText.text = ExlDataMgr.GetText(4828);//没有进入
            }
            else
            {
                NameText.text = ExlDataMgr.GetText(4829);//有进入
            }
        }
    }

    /// <summary>
    /// Unlike the other layouts, this one shows both labels: the name in green (87/255≈0.34,
    /// 242/255≈0.95, 173/255≈0.68) and the time in white, with the level label scaled to 0.2.
    /// </summary>
    public void InitActivityTime(int nametype, string activityName, string time)
    {
        if (nametype == (int)BuildingType.ImagesExchage)
        {
            LvText.gameObject.SetActive(true);
            NameText.gameObject.SetActive(true);
            NameText.text = activityName;
            NameText.color = new Color((float)87 / 255, (float)242 / 255, (float)173 / 255);
            LvText.text = time;
            LvText.color = Color.white;
            LvText.transform.localScale = new Vector3((float)0.2, (float)0.2, (float)0.2);
        }
    }

    /// <summary>
    /// Makes the state button's collider 240 units tall while keeping its width and depth. Does
    /// nothing when the button has no BoxCollider.
    /// </summary>
    void setGetShip()
    {
		BoxCollider box = BuildingStateBtn.GetComponent<BoxCollider>();
        if (box == null)
        {
            return;
        }
        Vector3 boundCenter = new Vector3(box.size.x, (float)240, box.size.z);
        box.size = boundCenter;
    }

    /// <summary>
    /// Draws the collect button and sleep effect from canGetShip, and does nothing while curIsLock
    /// is 0. With a ship waiting (1), the button shows; the sleep effect is hidden only when
    /// MainCityInfo exists and the CVBase level exceeds config arg 121, and is otherwise left as it
    /// is. With none waiting, the button hides and isActive decides the effect: true shows it,
    /// false hides it.
    /// </summary>
    void CheckCanMake(bool isActive)
    {
        if (curIsLock == 0)
        {
            return;
        }
        if (isActive)
        {
            if (canGetShip == 1)
            {
                BuildingStateBtn.SetActive(true);
                if (Game.CityMgr.MainCityInfo != null && Game.CityMgr.BuildLevel(BuildingType.CVBase) >
                    int.Parse(ExlField_GameConfig.GetArg2(121)))
                {
                    ShipSleepEffect.SetActive(false);
                }
            }
            else
            {
                BuildingStateBtn.SetActive(false);
                ShipSleepEffect.SetActive(true);
            }
        }
        else
        {
            if (canGetShip == 1)
            {
                BuildingStateBtn.SetActive(true);
                if (Game.CityMgr.MainCityInfo != null && Game.CityMgr.BuildLevel(BuildingType.CVBase) >
                    int.Parse(ExlField_GameConfig.GetArg2(121)))
                {
                    ShipSleepEffect.SetActive(false);
                }
            }
            else
            {
                BuildingStateBtn.SetActive(false);
                ShipSleepEffect.SetActive(false);
            }
        }
    }

    /// <summary>
    /// isQueue is cleared for every building, so a later queue finish skips its redraw. A delivered
    /// troop whose ship class matches this apron sets canGetShip to 1 and shows the button.
    /// </summary>
    void DeliverShipState(S2CTroopInfo info)
    {
        isQueue = false;
        LittleLoading.Close();
        if(ExlField_Ship.GetShipTypeInt(info.id) == curShipType)
        {
            canGetShip = 1;
            CheckCanMake(true);
        }
    }

    /// <summary>
    /// A newly made ship of this class clears canGetShip; CheckCanMake(true) then hides the button
    /// and turns the sleep effect on.
    /// </summary>
    void PlayMakedWarShipFunction(S2CTroopInfo bInfo)
    {
        LittleLoading.Close();
        if(ExlField_Ship.GetShipTypeInt(bInfo.id) == curShipType)
        {
            canGetShip = 0;
            CheckCanMake(true);
        }
    }

    /// <summary>
    /// Sets the text but leaves both labels hidden, as InitCommon does.
    /// </summary>
    void InitName(string name)
    {
        NameText.gameObject.SetActive(false);
        NameText.text = name;
        LvText.gameObject.SetActive(false);
    }

    /// <summary>
    /// Runs on every tower and role update for every building, so it first filters down to the arm
    /// tower. The level label is hidden, then shown again only when RA_ENERGY_CRYSTAL exists and is
    /// nonzero and the tower capacity is above zero. Example: cur 3 and max 10 give text 2000269
    /// followed by "3/10".
    /// </summary>
    void SetEnergy()
    {
        if (curBuildInfo == null)
        {
            return;
        }
        if (curBuildInfo.type != (int) BuildingType.ArmTower)
        {
            return;
        }
        LvText.gameObject.SetActive(false);
        int cur = Game.ArmTowerMgr.GetEnergy();
        int max = Game.ArmTowerMgr.GetAllEnergy();
        if (!Game.Instance.RoleData.ContainsKey((int) RoleAttr.RA_ENERGY_CRYSTAL))
        {
            return;
        }
        if (Game.Instance.RoleData[(int) RoleAttr.RA_ENERGY_CRYSTAL] != 0)
        {
            if (max > 0)
            {
                LvText.gameObject.SetActive(true);
                LvText.text = ExlDataMgr.GetText(2000269) + cur + "/" + max;
            }            
        }
    }

    /// <summary>
    /// Black-item updates matter only to the storehouse, which re-runs InitStoreBox.
    /// </summary>
    void RefreshBlackItems()
    {
        if (curBuildingId == (int)BuildingType.Storehouse)
        {
            InitStoreBox();
        }
    }

    // 展示升级Icon
    public void InitUpgrede(bool isActive)
    {
        if (UpgradeFlag != null)
        {
            UpgradeFlag.gameObject.SetActive(isActive);
        }
    }

    /// <summary>
    /// Applies a state flag supplied by the caller to the button and icon. It is keyed on the
    /// buildingId argument rather than on curBuildingId.
    /// </summary>
    public void InitBuildingState(bool isActive, int buildingId,int groundID)
    {
        // For CVBase the flag drives the reward box instead of the button. The braceless nested if
        // guards only the texture load, so isActive shows or hides the box at any level, and the
        // state button is always hidden.
        if (buildingId == (int)BuildingType.CVBase)
        {
            if (RewardBoxObj != null)
            {
                // 开启战舰基地之后KJ隐藏
                if (Game.CityMgr.MainCityInfo != null && Game.CityMgr.BuildLevel(BuildingType.CVBase) >
                    int.Parse(ExlField_GameConfig.GetArg2(121)))
                    if (isActive)
                    {
                        RewardBoxIcon.mainTexture = GameAssetCache.LoadTexture("Textures/NewCommonIcons/DL-huoyuedu");
                    }
                RewardBoxObj.SetActive(isActive);
            }
            if (BuildingStateBtn != null)
            {
                BuildingStateBtn.SetActive(false);
            }
            return;
        }
        // 船厂改变
        if (buildingId != (int)BuildingType.BBParkingApron && buildingId != (int)BuildingType.CCParkingApron &&
            buildingId != (int)BuildingType.DDParkingApron)
        {
            // 开启战舰基地的Btn隐藏
            if (BuildingStateBtn != null)
            {
                // Buildings that are not aprons follow isActive only when the CVBase level exceeds
                // config arg 121; below that, the button keeps its current state. Aprons are left
                // to CheckCanMake further down.
                if (Game.CityMgr.MainCityInfo != null && Game.CityMgr.BuildLevel(BuildingType.CVBase) >
                    int.Parse(ExlField_GameConfig.GetArg2(121)))
                {
                    BuildingStateBtn.SetActive(isActive);
                }
            }
        }
        
        // The repair factory and dock only swap sprites at 45 by 45; whether their button shows
        // was decided above.
        if (buildingId == (int)BuildingType.ShipRepairFactory)
        {

            BuildingStateIcon.height = 45;
            BuildingStateIcon.width = 45;
            BuildingStateIconBg.spriteName = "TY-tubiankuang_daisanjiao";
            BuildingStateIcon.spriteName = "DL-yanjiu_01";

        }
        else if (buildingId == (int)BuildingType.Dock)
        {

            BuildingStateIcon.height = 45;
            BuildingStateIcon.width = 45;
            BuildingStateIconBg.spriteName = "TY-tubiankuang_daisanjiaohuang";
            BuildingStateIcon.spriteName = "DL-weixiu_01";

        }
        else
        {
            if (buildingId == (int)BuildingType.AircraftFactory)
            {
                SetAircraftFactoryBtn(isActive);
            }
            else if (buildingId == (int)BuildingType.BBParkingApron)
            {
                // Each apron sizes the icon to its sprite and lets CheckCanMake decide visibility
                // from canGetShip, with isActive choosing the sleep effect.
                BuildingStateIconBg.spriteName = "TY-tubiankuang_daisanjiaohuang";
                BuildingStateIcon.spriteName = "DL-zhanliejian_01";
                BuildingStateIcon.MakePixelPerfect();
                CheckCanMake(isActive);
            }
            else if (buildingId == (int)BuildingType.CCParkingApron)
            {
                BuildingStateIconBg.spriteName = "TY-tubiankuang_daisanjiaohuang";
                BuildingStateIcon.spriteName = "DL-xunyangjan_01";
                BuildingStateIcon.MakePixelPerfect();
                CheckCanMake(isActive);
            }
            else if (buildingId == (int)BuildingType.DDParkingApron)
            {
                BuildingStateIconBg.spriteName = "TY-tubiankuang_daisanjiaohuang";
                BuildingStateIcon.spriteName = "DL-quzhujian_01";
                BuildingStateIcon.MakePixelPerfect();
                CheckCanMake(isActive);
            }
            else  if (buildingId == (int)BuildingType.OreField)
            {
                // All three resource fields reshape the collider (centre y -60, size 130 by 222
                // with zero depth) and switch the button message to OnPress.
                BuildingStateIconBg.spriteName = "TY-tubiankuang_daisanjiaohuang";
                BuildingStateIcon.spriteName = "ZY-uranium";
                BuildingStateBtn.GetComponent<BoxCollider>().center = new Vector3(
                    BuildingStateBtn.GetComponent<BoxCollider>().center.x, -60, BuildingStateBtn.GetComponent<BoxCollider>().center.z);
                BuildingStateBtn.GetComponent<BoxCollider>().size = new Vector3(130, 222, 0);
                BuildingStateBtn.GetComponent<UIButtonMessage>().trigger = UIButtonMessage.Trigger.OnPress;
            }
            else  if (buildingId == (int)BuildingType.OilField)
            {
                BuildingStateIconBg.spriteName = "TY-tubiankuang_daisanjiaohuang";
                BuildingStateIcon.spriteName = "ZY-oil";
                BuildingStateBtn.GetComponent<BoxCollider>().center = new Vector3(
            BuildingStateBtn.GetComponent<BoxCollider>().center.x, -60, BuildingStateBtn.GetComponent<BoxCollider>().center.z);
                BuildingStateBtn.GetComponent<BoxCollider>().size = new Vector3(130, 222, 0);
                BuildingStateBtn.GetComponent<UIButtonMessage>().trigger = UIButtonMessage.Trigger.OnPress;
            }
            else  if (buildingId == (int)BuildingType.PowerDeviceField)
            {
                BuildingStateIconBg.spriteName = "TY-tubiankuang_daisanjiaohuang";
                BuildingStateIcon.spriteName = "ZY-electric";
                BuildingStateBtn.GetComponent<BoxCollider>().center = new Vector3(
            BuildingStateBtn.GetComponent<BoxCollider>().center.x, -60, BuildingStateBtn.GetComponent<BoxCollider>().center.z);
                BuildingStateBtn.GetComponent<BoxCollider>().size = new Vector3(130, 222, 0);
                BuildingStateBtn.GetComponent<UIButtonMessage>().trigger = UIButtonMessage.Trigger.OnPress;
            }
        }
    }

    /// <summary>
    /// Shows or hides the state button directly, without the CVBase level check used in
    /// InitBuildingState.
    /// </summary>
    public void InitResState(bool isActive)
    {
        if (BuildingStateBtn != null)
        {
            BuildingStateBtn.SetActive(isActive);
        }
    }

    /// <summary>
    /// Toggles only the collider, so when IfShow is false the button stays visible but stops
    /// receiving taps.
    /// </summary>
    public void SetBox(bool IfShow)
    {
		BoxCollider boxCollider = BuildingStateBtn.GetComponent<BoxCollider>();
        if (boxCollider != null)
        {
            boxCollider.enabled = IfShow;
        }
    }

    /// <summary>
    /// Once the factory is unlocked and isHaveAirToGet is true, picks one icon by priority: a
    /// pending plane (opt nonzero), then a quality raise at factory level 6 or more, then building,
    /// then upgrading. Otherwise the button hides and AirBtnState becomes 0. Example: opt 0, level
    /// 5, with both quality and building possible, fails the level check and lands on state 2.
    /// </summary>
    void SetAircraftFactoryBtn(bool isHaveAirToGet)
    {
        if (Game.CityMgr.IfUnlock(BuildingType.AircraftFactory))
        {
            if (!isHaveAirToGet)
            {
                if (BuildingStateBtn != null)
                {
                    BuildingStateBtn.SetActive(false);
                }
                AirBtnState = 0;
            }
            else
            {
                if (isHaveAirToGet)
                {
                    if (Game.Instance.ClientRoleInfo.planeInfo.opt != 0)
                    {
                        BuildingStateIconBg.spriteName = "TY-tubiankuang_daisanjiaolv";
                        BuildingStateIcon.spriteName = "DL-zhencha_01";
                        BuildingStateIcon.width = 44;
                        BuildingStateIcon.height = 38;
                        if (BuildingStateBtn != null)
                        {
                            BuildingStateBtn.SetActive(true);
                        }
                        AirBtnState = 1;

                    }
                    else if (Game.AirPlaneMgr.IfCanQualityAir(true)
                        && Game.CityMgr.BuildLevel(BuildingType.AircraftFactory) >= 6)
                    {
                        BuildingStateIconBg.spriteName = "TY-tubiankuang_daisanjiao";
                        BuildingStateIcon.spriteName = "DL-shengpinzhi_01";
                        BuildingStateIcon.width = 45;
                        BuildingStateIcon.height = 42;

                        if (BuildingStateBtn != null)
                        {
                            BuildingStateBtn.SetActive(true);
                        }
                        AirBtnState = 4;
                    }
                    else if (Game.AirPlaneMgr.IfCanMakeAir())
                    {
                        BuildingStateIconBg.spriteName = "TY-tubiankuang_daisanjiaohuang";
                        BuildingStateIcon.spriteName = "DL-zhizao_01";
                        BuildingStateIcon.width = 44;
                        BuildingStateIcon.height = 38;
                        if (BuildingStateBtn != null)
                        {
                            BuildingStateBtn.SetActive(true);
                        }
                        AirBtnState = 2;
                    }
                    else if (Game.AirPlaneMgr.IfCanUpAir())
                    {
                        BuildingStateIcon.width = BuildingStateIcon.height = 45;
                        BuildingStateIconBg.spriteName = "TY-tubiankuang_daisanjiao";
                        BuildingStateIcon.spriteName = "DL-shengji_01";
                        BuildingStateIcon.width = 48;
                        BuildingStateIcon.height = 42;
                        if (BuildingStateBtn != null)
                        {
                            BuildingStateBtn.SetActive(true);
                        }
                        AirBtnState = 3;
                    }
                    else
                    {
                        if (BuildingStateBtn != null)
                        {
                            BuildingStateBtn.SetActive(false);
                        }
                        AirBtnState = 0;
                    }
                }
            }

        }
        else
        {

            if (BuildingStateBtn != null)
            {
                BuildingStateBtn.SetActive(false);
            }
            AirBtnState = 0;
        }
    }

    /// <summary>
    /// Handles a tap on the reward box by building type. The checks are separate ifs, but only one
    /// can match curBuildingId.
    /// </summary>
    public void ClickRewardBox()
    {
        if (curBuildingId == (int)BuildingType.CVBase)
        {
            // Every CVBase entry in the city list is handled, and entries with unlock 0 are
            // skipped silently. With an alliance, the DockArtiUI panel opens for that entry;
            // without one, a join prompt is added under the centre city UI.
            foreach (var building in Game.CityMgr.MainCityInfo.building_info)
            {
                if (building.type == (int)BuildingType.CVBase )
                {
                    if (building.unlock == 0)
                    {
                        continue;
                    }
                    if (Game.AlliancesMgr.AllianceState)
                    {
                        ComponentBase ui = WorldUIMain.Instance.OpenCommonUIPanelBase("Prefabs/DockArti/DockArtiUI",0);
                        if (ui == null)
                        {
                            return;
                        }
                        DockArtiUI dockUI = (DockArtiUI)ui;
                        dockUI.Init(building);
                    }
                    else
                    {
                        GameObject JoinTipUI = (GameObject)GameAssetCache.LoadPrefab("Prefabs/Alliance/AllianceJoinTipUI");
                        GameObject JoinTipObj = NGUITools.AddChild(WorldUIMain.Instance.CenterCityUI, JoinTipUI);
                    }
                }
            }
        }
        if (curBuildingId == (int)BuildingType.LiveGift)
        {
            //点击宝箱领取奖励
            if (LiveGiftRewardUI == null)
            {
                // The RewardUI is looked up among the parent's children and kept. If none is
                // found, the tap does nothing and the lookup repeats next time.
                LiveGiftRewardUI = gameObject.transform.parent.gameObject.GetComponentInChildren<RewardUI>();
            }
            if (LiveGiftRewardUI != null)
            {
                LiveGiftRewardUI.GetReward();
            }
        }

        if (curBuildingId == (int)BuildingType.RaffleAction)
        {
            BackPanel.Close();
            // A zero in role data entry 107 sends an unlock request when the CVBase level meets
            // config arg 64, or otherwise pushes a message carrying that required level. Any other
            // value opens the lottery panel and plays its sound.
            if (Game.Instance.RoleData[107] == 0)
            {
                var needBaseLv = int.Parse(ExlField_GameConfig.GetArg2(64));
                if (Game.CityMgr.BuildLevel(BuildingType.CVBase) >= needBaseLv)
                {
                    GameSendMsg.C2SUnlockLottery();
                }
                else
                {
                    // 基地等级不足
                    Singleton<MessageTotalMgr>.Instance.PushMessage(-20012, false, curBuildingId, 1, needBaseLv);
                }
            }
            else
            {
                ComponentBase ui = WorldUIMain.Instance.OpenCommonUIPanelBase("Prefabs/Lottery/LotteryUI", 0);
                if (ui != null)
                {
                    LotteryUI lotteryUI = (LotteryUI) ui;
                    lotteryUI.InitLottery();
                }
                // 播放音效
                AudioClip cv = (AudioClip) GameAssetCache.LoadAudioClip("Musics/gnmusic/GongNeng/LotteryBuilding");
                if (cv != null)
                {
                    BackSoundMgr.Instance.SoundRes.PlayOneShot(cv);
                }
            }
        }

        if (curBuildingId == (int)BuildingType.Storehouse)
        {
            // The same palace level check as InitStoreBox: below config arg 121, the tap is
            // ignored.
            int buildLv =0;
            if (Game.CityMgr.GetBuildingInfoById((int)BuildingType.PalaceBuild) != null)
            {
                buildLv = Game.CityMgr.GetBuildingInfoById((int)BuildingType.PalaceBuild).level;
            }
            if (buildLv < int.Parse(ExlField_GameConfig.GetArg2(121)))
            {
                return;
            }
            ComponentBase ui = WorldUIMain.Instance.OpenCommonUIPanelBase("Prefabs/Store/StoreUI", 0);
            StoreUI storeUI = (StoreUI)ui;
            storeUI.Init();
        }
    }
    /// <summary>
    /// Handles a tap on the state button by curBuildingId, and does nothing while
    /// JudgeIfContainBudingID returns true. The dock, repair factory, aircraft factory and aprons
    /// scan building_info for their type; for entries with unlock 0 they push a message instead of
    /// opening anything.
    /// </summary>
    public void OnClickStateBtn()
    {
        if (CityMainBackgroupMgr.Instance.JudgeIfContainBudingID())
        {
            return;
        }
        if (curBuildingId == (int)BuildingType.Dock)
        {
            foreach (var building in Game.CityMgr.MainCityInfo.building_info)
            {
                if (building.type == (int)BuildingType.Dock)
                {
                    if (building.unlock == 0)
                    {
                        Singleton<MessageTotalMgr>.Instance.PushMessage(-120012, false);
                    }
                    else
                    {
                        ComponentBase ui = WorldUIMain.Instance.OpenCommonUIPanelBase("Prefabs/Dock/DockUI", 0);
                        if (ui == null)
                        {
                            return;
                        }
                        DockUI dockUI = (DockUI)ui;
                        dockUI.StartOpenRepair();
                        dockUI.Init(building);
                        dockUI.OpenRepair();
                    }
                }
            }
        }

        else if (curBuildingId == (int)BuildingType.ShipRepairFactory)
        {
            foreach (var building in Game.CityMgr.MainCityInfo.building_info)
            {
                if (building.type == (int)BuildingType.ShipRepairFactory)
                {
                    if (building.unlock == 0)
                    {
                        Singleton<MessageTotalMgr>.Instance.PushMessage(-120013, false);
                    }
                    else
                    {
                        ComponentBase ui = WorldUIMain.Instance.OpenCommonUIPanelBase("Prefabs/LabImproved/LabImprovedUI", 0);
                        if (ui == null)
                        {
                            return;
                        }
                        StrengthenAcademyUI academyUI = (StrengthenAcademyUI)ui;
                        academyUI.Init(building);
                    }
                }
            }
        }
        else if (curBuildingId == (int)BuildingType.AircraftFactory)
        {
            // State 1 claims the plane with one request and skips the panel. Any other state opens
            // FactoryUI, and state 2 also opens its chip panel. The factory's weak guide opens in
            // either case.
            if (AirBtnState == 1)
            {
                GameSendMsg.C2SGetPlane();
            }
            else
            {
                foreach (var building in Game.CityMgr.MainCityInfo.building_info)
                {
                    if (building.type == (int)BuildingType.AircraftFactory)
                    {
                        if (building.unlock == 0)
                        {
                            Singleton<MessageTotalMgr>.Instance.PushMessage(-127005, false);
                        }
                        else
                        {
                            ComponentBase ui = WorldUIMain.Instance.OpenCommonUIPanelBase("Prefabs/Factory/FactoryUI", 0);
                            if (ui == null)
                            {
                                return;
                            }
                            AirPlaneUI airUI = (AirPlaneUI)ui;
                            airUI.Init(building);
                            if (AirBtnState == 2)
                            {
                                airUI.GetComponent<AirPlaneUI>().OpenChipPanel();
                            }
                        }
                    }
                }
            }
            WorldUIMain.WeakGuideBuildingID = (int)BuildingType.AircraftFactory;
            WorldUIMain.Instance.OpenWeakGuide();
        }
        else if (curBuildingId == (int)BuildingType.BBParkingApron)
        {
            foreach (var building in Game.CityMgr.MainCityInfo.building_info)
            {
                if (building.type == (int)BuildingType.BBParkingApron)
                {
                    if (building.unlock == 0)
                    {
                        Singleton<MessageTotalMgr>.Instance.PushMessage(-20012, false, curBuildingId, 1, 3);
                    }
                    else
                    {
                        // Plays the collect effect, then setShipBtn starts the tween; when it
                        // finishes, the ship animation plays and setShipBt2 hides the effect
                        // again.
                        if (ShipGetEffect != null)
                        {
                            ShipGetEffect.SetActive(true);
                            ParticleSystem ps = ShipGetEffect.GetComponent<ParticleSystem>();
                            if (ps != null)
                            {
                                ps.Play(true);
                            }
                        }
                        setShipBtn();
                    }
                }
            }
        }
        else if (curBuildingId == (int)BuildingType.CCParkingApron)
        {
            foreach (var building in Game.CityMgr.MainCityInfo.building_info)
            {
                if (building.type == (int)BuildingType.CCParkingApron)
                {
                    if (building.unlock == 0)
                    {
                        Singleton<MessageTotalMgr>.Instance.PushMessage(-20012, false, curBuildingId, 1, 3);
                    }
                    else
                    {
                        if (ShipGetEffect != null)
                        {
                            ShipGetEffect.SetActive(true);
                            ParticleSystem ps = ShipGetEffect.GetComponent<ParticleSystem>();
                            if (ps != null)
                            {
                                ps.Play(true);
                            }
                        }
                        setShipBtn();
                    }
                }
            }
        }
        else if (curBuildingId == (int)BuildingType.DDParkingApron)
        {
            foreach (var building in Game.CityMgr.MainCityInfo.building_info)
            {
                if (building.type == (int)BuildingType.DDParkingApron)
                {
                    if (building.unlock == 0)
                    {
                        Singleton<MessageTotalMgr>.Instance.PushMessage(-20012, false, curBuildingId, 1, 3);
                    }
                    else
                    {
                        if (ShipGetEffect != null)
                        {
                            ShipGetEffect.SetActive(true);
                            ParticleSystem ps = ShipGetEffect.GetComponent<ParticleSystem>();
                            if (ps != null)
                            {
                                ps.Play(true);
                            }
                        }
                        setShipBtn();
                    }
                }
            }
        }
        else if (curBuildingId == (int)BuildingType.OreField)
        {
            // The burst effect and the number popup at this position start immediately, while the
            // claim request waits for the tween to end in setResBtn2.
            if (GetResEffect != null)
            {
                GetResEffect.SetActive(true);
                ParticleSystem ps = GetResEffect.GetComponent<ParticleSystem>();
                if (ps != null)
                {
                    ps.Play(true);
                }
            }
            GetResourceNumEffect.Instance.InitClickPos(gameObject.transform.position, 2, (int)BuildingType.OreField, curGroundID);
            setResBtn();
        }
        else if (curBuildingId == (int) BuildingType.OilField)
        {
            if (GetResEffect != null)
            {
                GetResEffect.SetActive(true);
                ParticleSystem ps = GetResEffect.GetComponent<ParticleSystem>();
                if (ps != null)
                {
                    ps.Play(true);
                }
            }
            GetResourceNumEffect.Instance.InitClickPos(gameObject.transform.position, 2, (int)BuildingType.OilField, curGroundID);
            setResBtn();
        }
        else if (curBuildingId == (int)BuildingType.PowerDeviceField)
        {
            if (GetResEffect != null)
            {
                GetResEffect.SetActive(true);
                ParticleSystem ps = GetResEffect.GetComponent<ParticleSystem>();
                if (ps != null)
                {
                    ps.Play(true);
                }
            }
            GetResourceNumEffect.Instance.InitClickPos(gameObject.transform.position, 2, (int)BuildingType.PowerDeviceField, curGroundID);
            setResBtn();
        }
    }

    /// <summary>
    /// Reads the music column of this type's Building table row and plays it once; does nothing
    /// when the row is missing.
    /// </summary>
    void PlayGetResSound()
    {


        ExlRow exlRow = ExlDataMgr.Building.GetRowById(curBuildingId);
        if (exlRow == null)
        {
            return;
        }
        string sound = exlRow.GetRowField(ExlField_Building.music) as string;
        AudioClip cv = (AudioClip)GameAssetCache.LoadAudioClip(sound);
        if (cv != null)
        {
            BackSoundMgr.Instance.SoundRes.PlayOneShot(cv);
        }
    }

    /// <summary>
    /// Scales the button from 0.2 to 0.25 over 0.5 s (the duration overrides the 0.4 given to
    /// Begin) and keeps isClickGet set for that span. canClick stays false until setResBtn2 runs,
    /// so taps during the tween are dropped.
    /// </summary>
    public void setResBtn()
    {
        if (!canClick)
        {
            return;
        }
        canClick = false;
        isClickGet = true;
        TweenScale TW = TweenScale.Begin(BuildingStateBtn, 0.4f, Vector3.one);
        if (TW != null)
        {
            TW.enabled = true;
            TW.from = new Vector3(0.2f, 0.2f, 0.2f);
            TW.to = new Vector3(0.25f, 0.25f, 0.25f);
            TW.duration = 0.5f;
            TW.SetOnFinished(new EventDelegate(setResBtn2));
            TW.ResetToBeginning();
            TW.PlayForward();
        }
    }

    /// <summary>
    /// Runs when the tween ends. It reopens taps, sends the claim for curGroundID, and resets the
    /// timer on the parent's CityBuildingMgr, which must exist. It then returns the button to 0.2
    /// scale and hides it, ready for its next appearance.
    /// </summary>
    void setResBtn2()
    {
        canClick = true;
        GameSendMsg.C2S_DELIVER_RESOURCE(curGroundID);
        transform.parent.GetComponent<CityBuildingMgr>().reSetInfoTime();
        isClickGet = false;
        GetResEffect.SetActive(false);
        BuildingStateBtn.transform.localScale = new Vector3((float)0.2, (float)0.2, (float)0.2);
        BuildingStateBtn.SetActive(false);
    }

    /// <summary>
    /// The same tween pattern, guarded by canClickShip. It also plays the power button's add effect
    /// when that UI exists, and a completion sound right away without waiting for the tween.
    /// </summary>
    void setShipBtn()
    {
        GameDebug.Log("setShipBtn  click====" + canClickShip + ", build type===" + curBuildingId, "MyDebug=");
        if (!canClickShip)
        {
            return;
        }
        GameDebug.Log("====setShipBtn  click====", "MyDebug=");
        if (PowerBtnUI.Instance != null)
        {
            PowerBtnUI.Instance.PlayAddEffect();
        }
        canClickShip = false;
        TweenScale TW = TweenScale.Begin(BuildingStateBtn, 0.4f, Vector3.one);
        if (TW != null)
        {
            TW.enabled = true;
            TW.from = new Vector3(0.2f, 0.2f, 0.2f);
            TW.to = new Vector3(0.25f, 0.25f, 0.25f);
            TW.duration = 0.5f;
            TW.SetOnFinished(new EventDelegate(setShipBt2));
            TW.ResetToBeginning();
            TW.PlayForward();
        }
        AudioClip cv = (AudioClip) GameAssetCache.LoadAudioClip("Musics/gnmusic/GongNeng/Upgrade Complete");
        BackSoundMgr.Instance.SoundRes.PlayOneShot(cv);
    }

    /// <summary>
    /// Tween end for ship collection: reopens taps and asks BarrackMgr to play the animation for
    /// curShipType, then hides the effect and the button.
    /// </summary>
    void setShipBt2()
    {
        canClickShip = true;
        Game.BarrackMgr.PlayShipAnim(curShipType);
        ShipGetEffect.SetActive(false);
        BuildingStateBtn.transform.localScale = new Vector3((float)0.2, (float)0.2, (float)0.2);
        BuildingStateBtn.SetActive(false);
        GameDebug.Log("====setShipBtn  SetOnFinished curShipType==== " + curShipType, "MyDebug=");

    }

    /// <summary>
    /// Turns the building into a paid purchase marker. It hides the name, level and upgrade flag,
    /// forces the icon background on with the purchase sprites, hands taps over to the hot button
    /// through SetHotIcon, and switches the sleep effect off. The activeSelf checks only skip
    /// SetActive calls that would change nothing.
    /// </summary>
    public void GoldBuyCvInterface()
    {     
        if (NameText.gameObject.activeSelf != false)
        {
            NameText.gameObject.SetActive(false);
        }
        if (LvText.gameObject.activeSelf != false)
        {
            LvText.gameObject.SetActive(false);
        }
        if (UpgradeFlag.gameObject.activeSelf != false)
        {
            UpgradeFlag.gameObject.SetActive(false);
        }
        if (BuildingStateIconBg.gameObject.activeSelf != true)
        {
            BuildingStateIconBg.gameObject.SetActive(true);

        }
        BuildingStateIcon.spriteName = "HM-fufeihangmu";
        BuildingStateIconBg.spriteName = "TY-tubiankuang_daisanjiaohuang";
        SetHotIcon();
        ShipSleepEffect.gameObject.SetActive(false);
    }

    /// <summary>
    /// With visible false, only the hot button is hidden. Otherwise the state icon's parent is
    /// hidden and the hot button's UIButtonMessage is pointed at this object's parent with function
    /// name GoldCv, so taps go to a GoldCv method there.
    /// </summary>
    public void SetHotIcon(bool visible = true)
    {
        HotBtn.SetActive(visible);
        if (!visible)
        {
            return;
        }
        BuildingStateIcon.transform.parent.gameObject.SetActive(false);
        HotBtn.SetActive(true);
        UIButtonMessage msg = HotBtn.GetComponent<UIButtonMessage>();
        msg.target = gameObject.transform.parent.gameObject;
        msg.functionName = "GoldCv";
    }

    /// <summary>
    /// After each call, exactly one of the two hot buttons is active.
    /// </summary>
    public void SetNewBuyIcon(bool isNewBuy)
    {
        if (isNewBuy)
        {
            HotGoldBuyBtn.SetActive(false);
            HotNewBuyBtn.SetActive(true);
        }
        else
        {
            HotGoldBuyBtn.SetActive(true);
            HotNewBuyBtn.SetActive(false);
        }
    }

    /// <summary>
    /// Toggles only when the state would change and the name is not empty. Slots whose text was
    /// cleared, such as empty slots with a nonzero isLock, therefore never show a name.
    /// </summary>
    public void ShowOrHideName(bool visable)
    {
        if (NameText.gameObject.activeSelf != visable && NameText.text != String.Empty)
        {
            NameText.gameObject.SetActive(visable);
        }
    }
}
