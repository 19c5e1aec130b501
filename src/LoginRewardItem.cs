/*
 * Renders one day cell of the login reward panel and handles its claim button. InitLoginRewardItem
 * runs first: it reads the day ID, item ID and item type from a reward row, then lays out either a
 * large icon (types 1 and 2) or a standard icon with digit sprites and a quality background.
 * InitIfCanGetReward then uses the last claimed ID and the claimable ID to put the cell into a
 * claimable, past or future state, and may start a countdown that Update ticks. The static flags
 * LoginRewardUI.CanGet and LoginRewardUI.ShowCountDown are shared with the panel, so while
 * ShowCountDown is true, no further cell starts its own timer.
 */
using UnityEngine;
/// <summary>
/// 每日登陆item
/// </summary>
public class LoginRewardItem : MonoBehaviour
{
    /// <summary>
    /// ColorGray is the darker gray and TextGray is the lighter one that TurnGray applies to
    /// labels.
    /// </summary>
    Color ColorGray = new Color(147.0f / 255.0f, 147.0f / 255.0f, 147.0f / 255.0f);
    Color TextGray = new Color(200.0f / 255.0f, 200.0f / 255.0f, 200.0f / 255.0f);
    /// <summary>
    /// Applied after MakePixelPerfect so large icons appear at 80% of their texture size.
    /// </summary>
    Vector3 ScaleV3 = new Vector3(0.8f, 0.8f, 0.8f);
    /// <summary>
    /// Positions used only for the day-7 cell when OutLast is set: lower without the claim button
    /// and higher with it.
    /// </summary>
    Vector3 NoBtnPosition = new Vector3(0, 110, 0);
    Vector3 HaveBtnPosition = new Vector3(0, 160, 0);
    public GameObject CanGetBtn;
    public UITexture ItemBack;
    public UISprite Bg;
    public UITexture ItemKuang;
    public UITexture ItemIcon;
    public UITexture ACOrAirIcon;
    public UITexture IconBack;
    public UITexture ACOrAirBack;
    public GameObject ItemAll;
    public GameObject ThreeDay;
    public UILabel ItemName;
    public UISprite[] ItemNumSpr;
    public UITexture Back;
    public UISprite RewardDaySpr;
    public UILabel DayLeft;
    public UILabel CountDownLabel;
    float CountDown;
    bool StartCountDown;
    /// <summary>
    /// Day ID from the reward row; it drives the object name, the day sprite, the state chosen in
    /// InitIfCanGetReward and the claim request.
    /// </summary>
    int ID;
    int ItemID;
    /// <summary>
    /// Set only by SetCanGet and checked by ClickFreeGetBtn, so only the claimable cell can send a
    /// claim.
    /// </summary>
    bool CanGet;
    public UITexture[] Wangge;
    // 领取奖励时候的的效果，黄
    public GameObject YellowGetRewardSprs;
    //灰色领取效果
    public GameObject GotRewardSprs;
    //蓝色领取效果
    public GameObject BlueGetRewardSprs;
    public GameObject AlreadyGot;
    public UISprite Line;
    /// <summary>
    /// Last position set by SetFreeBtn, which writes it only for the OutLast day-7 cell. Other
    /// cells keep the default of zero, so SetPosition moves them only if their y is negative.
    /// </summary>
    Vector3 currentPosition;
    bool OutLast;
    /// <summary>
    /// 初始化每日登陆
    /// </summary>
    /// <param name="line"></param>
    public void InitLoginRewardItem(ExlRow line)
    {
        //设置三天图标
        if (ThreeDay)
        {
            ThreeDay.SetActive(false);
        }
        //设置日期
        ID = (int)line.GetRowField(ExlField_LoginReward.ID);
        // The day sprite is shown only for IDs below 10, though its sprite name is set either way.
        if (ID < 10)
        {
            RewardDaySpr.gameObject.SetActive(true);
        }
        else
        {
            RewardDaySpr.gameObject.SetActive(false);
        }
        RewardDaySpr.spriteName = "JS-" + ID;
        // Zero-padding gives names such as LoginReward07, which keeps text ordering equal to
        // numeric ordering up to 99.
        this.gameObject.name = "LoginReward" + ID.ToString("00");
        //设置道具名称
        ItemID = (int)line.GetRowField(ExlField_LoginReward.ItemId);
        ItemName.text = ExlField_Item.GetItemName(ItemID);
        int ItemType = (int)line.GetRowField(ExlField_LoginReward.ItemType);
        // Type 1 loads the item's own resource. Type 2 looks up a CV ID through the item's Arg1
        // and loads that body resource. Both hide the standard item block.
        if (ItemType == 1)
        {
            ItemAll.SetActive(false);
            ACOrAirIcon.gameObject.SetActive(true);
            ACOrAirIcon.mainTexture = GameAssetCache.LoadTexture(ExlField_Item.GetItemRes(ItemID));
            ACOrAirIcon.MakePixelPerfect();
            ACOrAirIcon.transform.localScale = ScaleV3;
            YellowGetRewardSprs.SetActive(true);
            BlueGetRewardSprs.SetActive(false);
        }
        else if (ItemType == 2)
        {
            ItemAll.SetActive(false);
            ACOrAirIcon.gameObject.SetActive(true);
            int cvid = ExlField_Item.GetItemArg1(ItemID);
            ACOrAirIcon.mainTexture = GameAssetCache.LoadTexture(ExlField_CVData.GetBodyRes(cvid));
            ACOrAirIcon.MakePixelPerfect();
            ACOrAirIcon.transform.localScale = ScaleV3;
            YellowGetRewardSprs.SetActive(true);
            BlueGetRewardSprs.SetActive(false);
        }
        else
        {
            // Day 3 with an ordinary item shows the ThreeDay art instead of the standard item
            // block.
            if (ID == 3)
            {
                if (ThreeDay)
                {
                    ThreeDay.SetActive(true);
                }
                ItemAll.SetActive(false);
            }
            else
            {
                if (ThreeDay)
                {
                    ThreeDay.SetActive(false);
                }
                ItemAll.SetActive(true);
            }
            ACOrAirIcon.gameObject.SetActive(false);
            // 设置图标
            ItemIcon.mainTexture = GameAssetCache.LoadTexture(ExlField_Item.GetItemRes(ItemID));
            // 设置数量
            int num = (int)line.GetRowField(ExlField_LoginReward.ItemNumber);
            string numstr = num.ToString();
            // Each digit maps to a JL- sprite. For example, 250 gives JL-2, JL-5 and JL-0, with
            // slot 3 hidden. Counts of 10000 or more match no branch and leave the sprites as they
            // were.
            if (num < 10)
            {
                ItemNumSpr[1].gameObject.SetActive(false);
                ItemNumSpr[2].gameObject.SetActive(false);
                ItemNumSpr[3].gameObject.SetActive(false);
                ItemNumSpr[0].spriteName = "JL-" + numstr;
            }
            else if (num < 100)
            {
                ItemNumSpr[2].gameObject.SetActive(false);
                ItemNumSpr[3].gameObject.SetActive(false);
                ItemNumSpr[0].spriteName = "JL-" + numstr.Substring(0, 1);
                ItemNumSpr[1].spriteName = "JL-" + numstr.Substring(1, 1);
            }
            else if (num < 1000)
            {
                ItemNumSpr[3].gameObject.SetActive(false);
                ItemNumSpr[0].spriteName = "JL-" + numstr.Substring(0, 1);
                ItemNumSpr[1].spriteName = "JL-" + numstr.Substring(1, 1);
                ItemNumSpr[2].spriteName = "JL-" + numstr.Substring(2, 1);
            }
            else if (num < 10000)
            {
                ItemNumSpr[0].spriteName = "JL-" + numstr.Substring(0, 1);
                ItemNumSpr[1].spriteName = "JL-" + numstr.Substring(1, 1);
                ItemNumSpr[2].spriteName = "JL-" + numstr.Substring(2, 1);
                ItemNumSpr[3].spriteName = "JL-" + numstr.Substring(3, 1);
            }
            // 设置背景
            ExlRow exlRow = ExlDataMgr.Item.GetRowById(ItemID);
            if (exlRow != null)
            {
                int itemquality = (int)exlRow.GetRowField(ExlField_Item.ItemQuality);
                SetItemBg(itemquality);
            }
            YellowGetRewardSprs.SetActive(false);
            BlueGetRewardSprs.SetActive(true);
        }
    }
    /// <summary>
    /// 设置背景
    /// </summary>
    /// <param name="itemquality">Itemquality.</param>
    void SetItemBg(int itemquality)
    {
        // Quality 1 to 5 picks a colored background, and -1 hides it. Any other value only logs a
        // message and leaves Bg unchanged.
        switch (itemquality)
        {
            case -1:
                {
                    Bg.gameObject.SetActive(false);
                    break;
                }
            case 1:
                {
                    Bg.gameObject.SetActive(true);
                    Bg.spriteName = "FJ-tongyong_bai";
                    break;
                }
            case 2:
                {
                    Bg.gameObject.SetActive(true);
                    Bg.spriteName = "FJ-tongyong_lv";
                    break;
                }
            case 3:
                {
                    Bg.gameObject.SetActive(true);
                    Bg.spriteName = "FJ-tongyong_lan";
                    break;
                }
            case 4:
                {
                    Bg.gameObject.SetActive(true);
                    Bg.spriteName = "FJ-tongyong_zi";
                    break;
                }
            case 5:
                {
                    Bg.gameObject.SetActive(true);
                    Bg.spriteName = "FJ-tongyong_jin";
                    break;
                }
            default:
                {
                    Debug.Log("出现了不同颜色的背景");
                    break;
                }
        }
    }
    /// <summary>
    /// 初始化是否已经领取判断表现
    /// </summary>
    public void InitIfCanGetReward(int lastId, int shouldGetID, bool OutLast = false)
    {
        this.OutLast = OutLast;
        AlreadyGot.SetActive(false);
        // A negative claimable ID closes the window and returns before CanGet, the countdown or
        // the visuals are reset.
        if (shouldGetID < 0)
        {
            WorldUIMain.Instance.CloseWindowsBase(null);
            return;
        }
        CanGet = false;
        StartCountDown = false;
        CountDownLabel.gameObject.SetActive(false);
        // For example, with lastId 2 and shouldGetID 3, cell 3 becomes claimable, cells 1 and 2
        // turn gray and cells above 3 are future days. When shouldGetID equals lastId, that cell
        // is already claimed and goes down the gray path instead.
        if (shouldGetID == ID && shouldGetID > lastId)
        {
            SetCanGet(lastId);
        }
        else if (ID <= shouldGetID)
        {
            SetFreeBtn(false);
            Line.height = 72;
            YellowGetRewardSprs.SetActive(false);
            GotRewardSprs.SetActive(true);
            BlueGetRewardSprs.SetActive(false);
            TurnGray();
            // The already-got stamp appears only if this ID is in the manager's claimed list,
            // found by a linear scan.
            for (int i = 0; i < Game.LoginRewardMgr.GetRewardList.Count; i++)
            {
                if (Game.LoginRewardMgr.GetRewardList[i] == ID)
                {
                    AlreadyGot.SetActive(true);
                    break;
                }
            }
        }
        else if (ID > shouldGetID)
        {
            SetFreeBtn(false);
            Line.height = 72;
            // The timer is shown only after at least one day has been claimed.
            if (lastId > 0)
            {
                ShowCountDown();
            }
            GotRewardSprs.SetActive(false);
        }
        // The connecting line is hidden for IDs above 6, so the last cell has no line.
        if (ID > 6)
        {
            Line.gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// 灰掉已领取的项
    /// </summary>
    void TurnGray()
    {
        // Icons and frames are tinted black, labels turn light gray without their effect style,
        // and the line turns gray. Only ThreeDay and the Wangge entries are null-checked.
        ItemIcon.color = Color.black;
        ACOrAirIcon.color = Color.black;
        ItemKuang.color = Color.black;
        ItemBack.color = Color.black;
        ItemName.color = TextGray;
        ItemName.effectStyle = UILabel.Effect.None;
        RewardDaySpr.color = Color.black;
        IconBack.color = Color.black;
        ACOrAirBack.color = Color.black;
        Bg.color = Color.black;
        DayLeft.color = TextGray;
        DayLeft.effectStyle = UILabel.Effect.None;
        ItemNumSpr[0].color = Color.black;
        ItemNumSpr[1].color = Color.black;
        ItemNumSpr[2].color = Color.black;
        ItemNumSpr[3].color = Color.black;
        if (ThreeDay)
        {
            UITexture temp = ThreeDay.GetComponent<UITexture>();
            if (temp != null)
            {
                temp.color = Color.black;
            }
        }
        Line.color = Color.gray;
        for (int i = 0; i < Wangge.Length; i++)
        {
            if (Wangge[i] != null)
            {
                Wangge[i].color = Color.black;
            }
        }
    }
    /// <summary>
    /// 设置倒计时显示
    /// </summary>
    void ShowCountDown()
    {
        // The shared static flag lets the first cell that reaches this point claim the single
        // panel timer, taking its start value from the manager.
        if (!LoginRewardUI.ShowCountDown)
        {
            LoginRewardUI.ShowCountDown = true;
            StartCountDown = true;
            CountDownLabel.gameObject.SetActive(true);
            CountDown = Game.LoginRewardMgr.GetCountDown();
        }
    }
    /// <summary>
    /// 更新倒计时
    /// </summary>
    void Update()
    {
        if (StartCountDown)
        {
            CountDown -= RealTime.deltaTime;
            // 到点了 刷新
            if (CountDown < 0)
            {
                // Clamping to zero keeps the label at 0 rather than showing a negative time.
                CountDown = 0;
                Game.S2CLoginReward();
            }
            CountDownLabel.text = ((int)CountDown).ToSmartTimeFormatString();
        }
    }
    void OnClick()
    {
        // Builds a tooltip from the item row, treating a description of "0" as empty. With no
        // description, the name format filled with the owned count (thousands-separated) becomes
        // the body with an empty title. Otherwise the title is the name, formatted with CoinFormat
        // when GetItemTypeState is true.
        ExlRow exlRow = ExlDataMgr.Item.GetRowById(ItemID);
        if (exlRow != null)
        {
            string des = ExlDataMgr.GetTranslation(exlRow.GetRowField(ExlField_Item.ItemDescription).ToString());
            string itemName = string.Empty;
            string ItemCount = string.Format(ExlDataMgr.GetTranslation(exlRow.GetRowField(ExlField_Item.ItemName).ToString()), (Game.ItemsMgr.ItemOwnCount(ItemID)).ToQianFenHaoString());
            if (ExlField_Item.GetItemTypeState(ItemID))
            {
                itemName = string.Format(ExlDataMgr.GetTranslation(exlRow.GetRowField(ExlField_Item.ItemName).ToString()), GameCoinUtil.CoinFormat(Game.ItemsMgr.ItemOwnCount(ItemID)));
            }
            else
            {
                itemName = ExlDataMgr.GetTranslation(exlRow.GetRowField(ExlField_Item.ItemName).ToString());
            }
            if (des == "0")
            {
                des = string.Empty;
            }
            if (des == string.Empty)
            {
                DesTipMgr.OnenTip(string.Empty, ItemCount, this.gameObject, new Vector3(10, 150, 0), false, true);
            }
            else
            {
                DesTipMgr.OnenTip(itemName, des, this.gameObject, new Vector3(0, 150, 0), true, true);
            }
        }
        //显示详情 
    }
    /// <summary>
    /// 设置自己可以领取红点
    /// </summary>
    void SetCanGet(int lastId)
    {
        // Marks the panel-wide CanGet flag and makes the line taller (120 rather than 72) for the
        // cell that shows the claim button.
        LoginRewardUI.CanGet = true;
        SetFreeBtn(true);
        Line.height = 120;
        CanGet = true;
        if (lastId > 0)
        {
            ShowCountDown();
        }
        GotRewardSprs.SetActive(false);
    }
    /// <summary>
    /// 设置免费领取按钮的显隐
    /// </summary>
    /// <param name="temp"></param>
    void SetFreeBtn(bool temp)
    {
        CanGetBtn.SetActive(temp);
        // Only the day-7 cell in OutLast mode moves with the button, and its new position is
        // remembered for SetPosition.
        if (OutLast && ID == 7)
        {
            if (temp)
            {
                this.gameObject.transform.localPosition = HaveBtnPosition;
            }
            else
            {
                this.gameObject.transform.localPosition = NoBtnPosition;
            }
            currentPosition = this.gameObject.transform.localPosition;
        }
    }
    /// <summary>
    /// 直接赠送
    /// </summary>
    public void ClickFreeGetBtn()
    {
        if (CanGet)
        {
            // The claim is recorded locally through AddGetReward right after sending, and
            // LittleLoading opens while the response is pending.
            GameSendMsg.C2SGetLoginReward(ID);
            Game.LoginRewardMgr.AddGetReward(ID);
            LittleLoading.Open(3);
        }
    }
    public void SetPosition()
    {
        // Moves the cell back only if it has drifted below the stored position; it is never moved
        // down.
        if (this.gameObject.transform.localPosition.y < currentPosition.y)
        {
            this.gameObject.transform.localPosition = currentPosition;
        }
    }
}
