/*
 * Shows one pay reward offer with its price, countdown and contents, and starts its purchase.
 * InitData fills the labels from the reward and its product data, picks the section matching res,
 * adds up to three package items and starts the countdown. Update runs that countdown and
 * re-enables the buy button 40 seconds after a click; at zero it raises UpdatePayActivityEvent,
 * and Refresh re-initialises PayUIS for a matching id. S2CPayCheck either shows message -10017 or
 * hands the product id to SdkforWin.ThroughArgs.
 */
using UnityEngine;
using System;
using net_pb;

public class PayActivity : MonoBehaviour
{
	private int curPayId;
	private float delatTime = 0;
    public double times;
    private string timeStr;
    private UIScrollView sView;
    public Product_Pay payItemInfo;
    public GameObject[] _ActivityPanel;
    public UILabel CurPriceLabel;
    public UILabel oldPriceTxt;
    public UILabel TimeLabel;
    public UILabel TotalGetGoldLab;
    public UILabel DayGetGoldLab;
    private int _PayIndex = 0;
    private int _bgp;
    private PBChargeActivity _chargeActivity;
    public UITexture mainTxt = null;
    public string itenCost;
    public int indexNum;

    private GameObject ItemListPrefab;
    public GameObject ItemListPanel;
    public GameObject ItemParents;
    private net_pb.S2CPayReward _curPayReward;
    public GameObject pace;
    public GameObject power;
    public GameObject airCraft;
    public GameObject CV;
    public GameObject fight;
	public GameObject MonthReward;
    public UILabel bonusCount;
    private string priceStr;


    public net_pb.S2CPayReward CurPayReward
    {
        get { return _curPayReward; }
        set { _curPayReward = value; }
    }
    public UITexture specialShow;
    public UITexture specialPlaneShow;
    public UILabel LabelSaleTitle;
    public UIButton PayBtn;

    void OnEnable()
    {
        Singleton<Game>.Instance.OnUpdatePayActivityEvt += Refresh;
        Singleton<Game>.Instance.S2CPayCheckEvent += S2CPayCheck;
    }

    void OnDisable()
    {
        Singleton<Game>.Instance.OnUpdatePayActivityEvt -= Refresh;
        Singleton<Game>.Instance.S2CPayCheckEvent -= S2CPayCheck;
    }

    void Awake()
    {
        // Loaded once per instance; CreateGoldPackage instantiates it for each package entry.
        ItemListPrefab = (GameObject)GameAssetCache.LoadPrefab("Prefabs/Pay/Pay_Package");
    }
    // Use this for initialization
    void Start()
    {
    }

    /// <summary>
    /// Keeps the expiry event from being raised more than once; Refresh clears it.
    /// </summary>
    private bool isFinish = false;
    /// <summary>
    /// Static, so it is shared by every PayActivity. Any InitData starts all countdowns, and the
    /// first instance to reach zero stops them all.
    /// </summary>
    public static bool bol = false;
	private bool isClickBuy = false;

    // Update is called once per frame
    void Update()
    {
        if (isClickBuy)
        {
            // Button cooldown, started by Btn_Pay.
            delatTime -= RealTime.deltaTime;
            if (delatTime <= 0)
            {
                isClickBuy = false;
                PayBtn.isEnabled = true;
            }
        }


        if (bol)
        {
            times -= RealTime.deltaTime;
            if ((int)times <= 0)
            {
                bol = false;
                if (!isFinish)
                {
                    isFinish = true;
                    Game.UpdatePayActivityEvent(curPayId);
                }
                return;
            }
            timeStr = DateTimeExtend.ToDayHourMinuteSecondString((int)times);
            TimeLabel.text = string.Format(ExlDataMgr.GetText(2905), timeStr);
        }
    }

    private void Refresh(int id)
    {
        // Updates for other offers are ignored.
        if (curPayId != id)
        {
            return;
        }
        PayUIS.Instance.Init();
		isFinish = false;
    }
    public void InitData(net_pb.S2CPayReward payReward)
    {
        // Assigned before the null check, so a null reward clears the current one.
        _curPayReward = payReward;

        if (payReward == null)
        {
            return;
        }
        curPayId = payReward.id;
        string LabelChangeText = string.Empty;
        payItemInfo = Game.PayMsg.getProductItem(payReward.goodsId);

        string priceStr = string.Empty;

        SetLabelSaleTitle(ExlDataMgr.GetText(int.Parse(payReward.rewardStatus)));

        if (payItemInfo != null)
        {
            priceStr = payItemInfo.GetFormat_Price();
            // Drops digits and '.' to keep the currency text; for example, "US$4.99" leaves "US$",
            // which then prefixes the old price.
            for (int i = 0; i < priceStr.Length; i++)
            {
                int k = priceStr[i];
                if ((k >= 48 && k <= 57) || k == 46)
                    continue;
                LabelChangeText = LabelChangeText + priceStr[i];
            }

            // Here payShould is divided by 1,000,000: price 4.99 with payShould "2000000" gives
            // US$9.98.
            oldPriceTxt.text = LabelChangeText + string.Format("{0:f2}", payItemInfo.GetPrice() * (float.Parse(payReward.payShould) / 1000000f));

        }
        else
        {

            priceStr = string.Format("US${0}", payReward.pay);

            for (int i = 0; i < priceStr.Length; i++)
            {
                int k = priceStr[i];
                if ((k >= 48 && k <= 57) || k == 46)
                    continue;
                LabelChangeText = LabelChangeText + priceStr[i];
            }

            float PriceFloat = float.Parse(payReward.pay);
            float payShould = float.Parse(payReward.payShould);

            // Without product data, payShould is a plain factor: pay "4.99" with payShould "2"
            // gives US$9.98.
            oldPriceTxt.text = LabelChangeText + string.Format("{0:f2}", PriceFloat * payShould );
        }

        CurPriceLabel.text = priceStr;
        this.priceStr = priceStr;

        int rewardCND = payReward.rewardCnd;



        long SecondInt = long.Parse(PayAcvitityList.xDateSeconds());
        long SecondIntSTART = long.Parse(PayAcvitityList.endDateSeconds(payReward.startingTime));
        long SecondEND = long.Parse(PayAcvitityList.endDateSeconds(payReward.rewardTs));

        long SecondContinued = payReward.rewardHour * 3600;
        // Outside the reward window the method stops here, leaving times, the gold labels, the
        // sections, the packages and the countdown flag unchanged.
        if (SecondInt > SecondEND || SecondInt < SecondIntSTART)
        {
            return;
        }
        // Conditional rewards count down rewardHour from their start time, capped at the window
        // end. For example, start 1000, 1 hour, window end 5000 and now 2000 give 4600 - 2000 =
        // 2600.
        if (rewardCND == 0)
        {
            times = Double.Parse(PayAcvitityList.endDateSeconds(payReward.rewardTs)) - Double.Parse(PayAcvitityList.xDateSeconds());
        }
        else
        {
            if (SdkforWin.isTestBuy)
            {
                int CND_Start_Time = SdkforWin.testRewardGetItem(payReward.id);
                long CND_END_TIME = CND_Start_Time + SecondContinued;
                if (CND_END_TIME > SecondEND)
                {
                    times = SecondEND - SecondInt;
                }
                else if (CND_END_TIME <= SecondEND)
                {
                    times = CND_END_TIME - SecondInt;
                }
            }
            else
            {
                Product_Pay payInfo = Game.PayMsg.getProductItem(payReward.goodsId);
                int CND_Start_Time = payInfo.GetCND_Start_time();
                long CND_END_TIME = CND_Start_Time + SecondContinued;
                if (CND_END_TIME > SecondEND)
                {
                    times = SecondEND - SecondInt;
                }
                else if (CND_END_TIME <= SecondEND)
                {
                    times = CND_END_TIME - SecondInt;
                }
            }
        }


        if (payReward.specialGoods == 3)
        { 
            bonusCount.text = ExlDataMgr.GetText(2000215);
			// The null check guards only the next statement.
			if(DayGetGoldLab!=null)

            DayGetGoldLab.text = GameCoinUtil.ToQianFenHaoString(payReward.getgold);

            // Month cards show 31 times the daily gold as the total; for example, 100 a day shows
            // 3100.
            TotalGetGoldLab.text = GameCoinUtil.ToQianFenHaoString(payReward.getgold * 31);

        }
        else
        {
            TotalGetGoldLab.text = GameCoinUtil.ToQianFenHaoString(payReward.getgold);

            int bonus = payReward.rewardBonus;

            if (bonus > 0)
                bonusCount.text = "+ " + GameCoinUtil.ToQianFenHaoString(bonus) + " " + ExlDataMgr.GetText(10407);
            else
                bonusCount.text = string.Empty;
        }
        // Every decoration is hidden first so only the one chosen by res is visible. res 3 and 4
        // also show the carrierR texture.
        int resType = int.Parse(payReward.res);
        airCraft.SetActive(false);
        CV.SetActive(false);
        fight.SetActive(false);
        power.SetActive(false);
        pace.SetActive(false);
        MonthReward.SetActive(false);

        specialShow.gameObject.SetActive(false);
        specialPlaneShow.gameObject.SetActive(false);

        if (payReward.specialGoods == 3)
        {
            ItemListPanel.SetActive(false);
            MonthReward.SetActive(true);
        }
        else
        {
            ItemListPanel.SetActive(true);
            MonthReward.SetActive(false);
        }



        switch (resType)
        {
            case 1:
                fight.SetActive(true);
                break;
            case 2:
                power.SetActive(true);
                break;
            case 3:
                CV.SetActive(true);

                specialShow.gameObject.SetActive(true);

                specialShow.mainTexture = GameAssetCache.LoadTexture(payReward.carrierR);
                
                break;
            case 4:
                airCraft.SetActive(true);

                specialPlaneShow.gameObject.SetActive(true);

                specialPlaneShow.mainTexture = GameAssetCache.LoadTexture(payReward.carrierR);
                
                break;
            case 5:
                pace.SetActive(true);
                break;
        }

        // Packages are built only when none exist, so a later InitData with another reward keeps
        // the first reward's items.
        if (ItemParents.transform.childCount == 0)
        {
            CreateGoldPackage(payReward.reward);
        }
        
        bol = true;
    }

    void CreateGoldPackage(string Reward)
    {
        // Reward is a comma-separated list. Only the first three entries become items, each named
        // after the text before its first ':'; for example, "7:500" gives PayPackage7.
        string[] keyString = (Reward).Split(new char[] { ',' });

        int indes = 0;
        foreach (string Keys in keyString)
        {
            indes++;
            //只读前三个
            if (indes > 3)
            {
                break;
            }
            GameObject ob = NGUITools.AddChild(ItemParents, ItemListPrefab);
            ob.name = "PayPackage" + string.Format("{0:d3}", Keys.Split(new char[] { ':' })[0]);
            Paypackage_info paypackage = ob.GetComponent<Paypackage_info>();
            paypackage.InitItemList(Keys, 145);
        }

        ItemParents.GetComponent<UITable>().Reposition();
    }


    /// <summary>
    /// 当选中一种充值额侯，显示选中的充值额下边的内容
    /// </summary>
    /// <param name="PayIndex"></param>
    private void SetActivePabel(int PayIndex)
    {
        // Written for three panels: the chosen one is shown and the other two are hidden. Any
        // other index only activates that entry.
        _ActivityPanel[PayIndex].SetActive(true);
        if (PayIndex == 0)
        {
            _ActivityPanel[PayIndex + 1].SetActive(false);
            _ActivityPanel[PayIndex + 2].SetActive(false);
        }
        else if(PayIndex == 1)
        {
            _ActivityPanel[PayIndex - 1].SetActive(false);
            _ActivityPanel[PayIndex + 1].SetActive(false);
        }
        else if (PayIndex == 2)
        {
            _ActivityPanel[PayIndex - 1].SetActive(false);
            _ActivityPanel[PayIndex - 2].SetActive(false);
        }

    }

    public void Btn_PayToPopuForWindow()
    {
		ComponentBase opanel = WorldUIMain.Instance.OpenWindowsBase ("Prefabs/Pay/PayPopupPayUI", false);
		if (opanel == null) {
			return;			
		}
		Pay_ToPopup pop = (Pay_ToPopup)opanel;
		if (payItemInfo != null) {
			// Passes the product's formatted price, or the fallback price string stored by
			// InitData.
			pop.PayGetChargeActivityResp (_curPayReward, payItemInfo.GetFormat_Price ());
		} else {
			pop.PayGetChargeActivityResp (_curPayReward, priceStr);
		}
    }

    public void Btn_Pay()
    {
		// Update re-enables the button after these 40 seconds; S2CPayCheck closes the loading
		// indicator.
		delatTime = 40.0f;
		isClickBuy = true;
        PayBtn.isEnabled = false;

		LittleLoading.Open (20);
		GameSendMsg.SendC2SPayCheck(curPayId);
    }

    private void S2CPayCheck(PBIntKeyValue info)
    {
		// Closed before the id check, so a reply for any offer closes it.
		LittleLoading.Close ();

		if (info == null) {
			return;
		}
		if (info.key == curPayId) {
			// A value of 1 shows message -10017 and stops. Any other value starts the purchase
			// with the product id, or with the reward's goodsId when there is no product data.
			if (info.value == 1) {
				Singleton<MessageTotalMgr>.Instance.PushMessage(-10017, false);
			} else {
				if (payItemInfo != null)
				{
					SdkforWin.ThroughArgs(payItemInfo.GetProductID());
				}
				else
				{
					SdkforWin.ThroughArgs(_curPayReward.goodsId);
				}
			}
		}
    }

    public void SetLabelSaleTitle(string label)
    {
        GUIDebugger.AddDebugString("Pay Activeity . SetLabelScaleTitle : " + label);
		if (LabelSaleTitle == null) {
			return;
		}
        LabelSaleTitle.text = label;
        // The label is hidden for null, empty, "0" and "-1", and shown otherwise.
        if (string.IsNullOrEmpty(label) || label == "0" || label == "-1")
            LabelSaleTitle.gameObject.SetActive(false);
        else
            LabelSaleTitle.gameObject.SetActive(true);
    }
}
