/*
 * Drives one row of the carrier research list. Init reads a CVData table row into labels, a
 * texture, a piece-progress slider and a description panel, then picks which button group to show
 * from the row's Button and BuyWay fields. While the row is enabled it listens to two Game events:
 * a granted carrier sets isGetThis, and a receive update reruns CanReveice to recheck the claim
 * button. Init must run before that event matters, because CanReveice reads _line. Refresh pulls
 * piece counts from Game.CVMgr, and the click handlers send claim, gold-buy, exchange or payment
 * requests. SetPromotion reuses the row for a store sale by calling Init and then laying sale
 * prices and a countdown over it.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using net_pb;

public class CVResearchList : MonoBehaviour {

	public UITexture CVHeadTexture;
	public UILabel CVNameLabel;
	public UILabel GoldCVNameLabel;
	public UISprite CVNameTiaoSpr;
	public UISprite CVPinZhiSpr;//战机等级描述
	public CVDesPanel CVDesObj;//战机描述
	public CVSortSpColor cvResearchBgColor;
	public UISprite CVPinZhiBg;
	public UISprite CVPinZhiBgYun;
	public UISprite CVPinZhiBgXiao1;
	public UISprite CVPinZhiBgXiao2;

	public GameObject GetBuyObj;//领取购买这俩按钮
	public UILabel RequireLabel;//领取战机要求描述
	public UIButton GetBtn;//领取按钮
	public UILabel GetBtnLabel;
	public UILabel HaveGetBtnLabel;//已经领取

	public GameObject OnlyBuyObj;//购买按钮
	public UIButton PayButBtn;
	public UILabel PayBuyBtnLabel;
	public UILabel HavePayBtnLabel;

	public UISlider PatchNumSlider;
	public UILabel CurPatchNumLabel;
	public GameObject ResearchEffectParent;

	public GameObject ResearchEffect;//战机研究进度条时的特效

	private GameObject ResearchEffectPrefab;//战机研究进度条时的特效
	private UISpriteAnimation _UIResearchEffect;//战机研究进度条时的特效

	/// <summary>
	/// Refresh compares against this value and skips unchanged counts, so Init resets it to 0
	/// before the first Refresh.
	/// </summary>
	private int curPatchNum = 0;//已经研究到的战机数量

	private string name;//战机姓名
	private string detailStr;//战机描述
	/// <summary>
	/// Stays -1 until Init reads CVImageID. GetCV and CanReveice ignore events whose id differs
	/// from it.
	/// </summary>
	private int _CVInfoId = -1;
	private Texture bannerTexture;//战机国家方面图片
	private int _CVNeedPieceId;//战机碎片Id
	private int _CVNeedPieceNum;//战机需要碎片数量
	/// <summary>
	/// Number of times this carrier was already claimed, read from Game.CVMgr in CanReveice.
	/// </summary>
	private int readyGetCount = 0;//已领取次数
	/// <summary>
	/// Maximum claims from the row's GetNum. It is 0 or less when the row cannot be claimed, and
	/// CanReveice then only hides the requirement label.
	/// </summary>
	private int canGetCount = 0;//可以领取次数
	private string GetNeedBaseLv = string.Empty;//领取要求基地等级
	private int GoldCost;//金币值 购买价格
	/// <summary>
	/// Set by GetCV and by Refresh once enough pieces are held. It is cleared by Init for Button 0
	/// rows, by Refresh when pieces fall short, and after an exchange request in OnClick2, which it
	/// gates.
	/// </summary>
	private bool isGetThis;//已获得
	private float CountDown;//小时
	private bool StartCountDown;
	private Product_Pay payItemInfo;
	private int buyWay;//购买方式 金币OR充值
	/// <summary>
	/// When true, OnClickPayBuyBtn buys the store sale item instead of a product id.
	/// </summary>
	private bool Promotion;//是否是商店促销
	private bool _isBaseUI;//是否是基地界面的战机研究列表

	public GameObject GuideTarget;
    //促销 
    public GameObject SaleBuyObj;
    public GameObject PriceObj;
    public GameObject DiscountObj;

    public UILabel OldCost;
    public UILabel NowCost;
    public UILabel Price;
    public UISprite[] CostTypeSpr;

    public GameObject PromotionObj;
    public UILabel PromotionCountDown;
    public GameObject GooseObj1,GooseObj2;

    public CVBasicInfoUI BasicInfoUI;

    /// <summary>
    /// Row last passed to Init. CanReveice reads its BaseLevel column, and OnClickPayBuyBtn falls
    /// back to its Goods_ID.
    /// </summary>
    private ExlRow _line;
    /// <summary>
    /// InitPromotion returns at once while this is 0 or -1.
    /// </summary>
    private int SaleItemID = 0;
    private int curCurrency;
    private S2CPayReward salePromotion;
    /// <summary>
    /// Set from the sale reward's id in InitPromotion.
    /// </summary>
    private int thisPayID = 0;

    /// <summary>
    /// Subscriptions live only while the row is active, and OnDisable removes the same two
    /// handlers. A disabled row therefore misses grants and receive updates until Init or Refresh
    /// runs again.
    /// </summary>
    void OnEnable()
	{
		Singleton<Game>.Instance.S2CGetCVEvent+=GetCV;
		Singleton<Game>.Instance.S2CCVReveiceEvent+=CanReveice;
	}
	
	void OnDisable()
	{
		Singleton<Game>.Instance.S2CGetCVEvent-=GetCV;
		Singleton<Game>.Instance.S2CCVReveiceEvent-=CanReveice;
	}

	/// <summary>
	/// A carrier granted by the server marks this row as obtained when its id matches this row.
	/// </summary>
	private void GetCV(S2CAirCraftCarrier newinfo)
	{
		if (newinfo != null && newinfo.infoId == _CVInfoId)
			isGetThis = true;
	}

	/// <summary>
	/// 传出数据到 列表中
	/// </summary>
    public void Init(ExlRow line, bool isBaseUI = false)
	{
		// With a null line only these two fields change, and every widget keeps its previous
		// content.
		_isBaseUI = isBaseUI;
		curPatchNum = 0;
		if(line != null)
		{
            _line = line;
            // Product looked up by the row's Goods_ID. For BuyWay 2 it is replaced below by the
            // lookup through GetPayIDbyCVID.
            payItemInfo = Game.PayMsg.getProductItem((line.GetRowField(ExlField_CVData.Goods_ID)).ToString());//通过商品的ID 拿到商品信息

			_CVInfoId = int.Parse((line.GetRowField(ExlField_CVData.CVImageID)).ToString());//战机信息的ID
			_CVNeedPieceId = int.Parse((line.GetRowField(ExlField_CVData.CVPieceID)).ToString());//战机碎片
			_CVNeedPieceNum = int.Parse((line.GetRowField(ExlField_CVData.CVPieceNum)).ToString());//战机碎片数量
			string body = (line.GetRowField(ExlField_CVData.BodyRes)).ToString();
            //战机图片
            CVHeadTexture.mainTexture = GameAssetCache.LoadTexture(body);

			name = ExlDataMgr.GetTranslation((line.GetRowField(ExlField_CVData.CVName)).ToString());//获取战机载体准备列表中的战机名字
			CVNameLabel.text = name;
			GoldCVNameLabel.text = name;
			// The stars follow the row's CVQuality. The quality background and the name colors use
			// fixed quality 1 in both places below.
			BasicInfoUI.SetStarByQualityOld((int)line.GetRowField(ExlField_CVData.CVQuality));
            SetQualityNew(1);
			CVNameLabel.color = Game.DockMgr.GetQualityColor(1);
			CVNameTiaoSpr.color = Game.DockMgr.GetQualityColor(1);
			detailStr = ExlDataMgr.GetTranslation((line.GetRowField(ExlField_CVData.CVDescription)).ToString());
			PatchNumSlider.value = curPatchNum * 1f / (_CVNeedPieceNum * 1f);
			CurPatchNumLabel.text = curPatchNum + " / " + _CVNeedPieceNum;
			CurPatchNumLabel.color = new Color (205 / 255f, 240 / 255f, 1);
			// A fresh carrier record at level 1 with 0 exp is passed to the description panel, so
			// it shows the carrier's base values.
			S2CAirCraftCarrier cvInfo = new S2CAirCraftCarrier();
			cvInfo.exp = 0;
			cvInfo.infoId = _CVInfoId;
			cvInfo.level = 1;
			CVDesObj.Init(cvInfo);
			buyWay = int.Parse((line.GetRowField(ExlField_CVData.BuyWay)).ToString());//获取购买方式 1金币 2充值
            canGetCount = int.Parse((line.GetRowField(ExlField_CVData.GetNum)).ToString());//获取战机可获取数量
            // Button 1 shows only the text_1 label inside GetBuyObj, with the claim button hidden.
            // Button 0 chooses between claim and purchase. Any other value leaves the button
            // groups as they were.
            int getButtonType = int.Parse((line.GetRowField(ExlField_CVData.Button)).ToString());//区分是领取购买还是充值购买的标记
            if (getButtonType == 1)
            {
				RequireLabel.gameObject.SetActive(false);
				GetBuyObj.SetActive(true);
				GetBtn.gameObject.SetActive(false);
				OnlyBuyObj.SetActive(false);
				HaveGetBtnLabel.gameObject.SetActive(true);
                    HaveGetBtnLabel.text = ExlDataMgr.GetTranslation(line.GetRowField(ExlField_CVData.text_1).ToString());
			}
            else if (getButtonType == 0)//功勋战机列表 不是领取就是购买
            {
				if(buyWay == 1)//战机购买方式为 金币购买
                {
                    // GoldCost must be set here, because OnClickBuyBtn compares it with the
                    // player's gold.
                    GoldCost = ExlField_CVData.GetReceiveCVPriceGold(_CVInfoId);//获取购买战机价格
					// Called directly with this row's own id, so the claim button is correct
					// before any server receive event arrives.
					CanReveice(_CVInfoId);
					if(canGetCount > 0)//功勋战机可领取数量》0 领取按钮显示
                    {
						SetVisable(SaleBuyObj, false);
						GetBuyObj.SetActive(true);
						OnlyBuyObj.SetActive(false);
                    }
					else//战机不可领取 直接显示购买按钮
                    {
						RequireLabel.gameObject.SetActive(false);
						SetVisable(SaleBuyObj, false);
						GetBuyObj.SetActive(false);
						OnlyBuyObj.SetActive(true);
					}
                }
                else if (buyWay == 2)//战机购买方式为充值购买
                {
					RequireLabel.gameObject.SetActive(false);
					SetVisable(SaleBuyObj, false);
					GetBuyObj.SetActive(false);
					OnlyBuyObj.SetActive(true); 
					// The price label prefers the store product's formatted price and otherwise
					// shows the table's price text for this carrier.
					payItemInfo = Game.PayMsg.getProductItem(ExlField_CVData.GetPayIDbyCVID(_CVInfoId));
                    if (payItemInfo != null)
                    {
						PayBuyBtnLabel.text = payItemInfo.GetFormat_Price();
					}
                    else
                    {
						PayBuyBtnLabel.text = ExlField_CVData.GetReceiveCVPrice(_CVInfoId);
                    }
					// Hides the pay button and shows the purchased label if the carrier is already
					// owned.
					CanPayBuy(_CVInfoId);
                }
				isGetThis = false;
                // The description panel is moved to local y 380 for carrier id 10001 and to 140
                // for every other Button 0 row. Its x and z are kept.
                if(_CVInfoId == 10001)
                {
					Vector3 vec3 = new Vector3 (CVDesObj.transform.localPosition.x, 380, CVDesObj.transform.localPosition.z);
					CVDesObj.transform.localPosition = vec3;
                }
                else
                {
					Vector3 vec3 = new Vector3(CVDesObj.transform.localPosition.x,140,CVDesObj.transform.localPosition.z);
					CVDesObj.transform.localPosition = vec3;
				}
			}
		}
	}

	/// <summary>
	/// 判断是否可领取（基地等级条件）
	/// </summary>
	private void CanReveice(int infoId)
	{
		// The spinner opened by OnClickGetBtn closes before the id check, so a receive event for
		// any carrier closes it.
		LittleLoading.Close();
		if(_CVInfoId != infoId)//判断标识符是否一致 一致则精确判断战机的领取 否则推出判断
        {
			return;
        }
		RequireLabel.gameObject.SetActive(false);//领取要求
		readyGetCount = Game.CVMgr.GetCVReceiveCount(infoId);//获取当前战机已经领取的次数
		// BaseLevel holds comma-separated base-level thresholds, one per claim. For example,
		// "5,10" with GetNum 2 means the first claim needs level 5 and the second needs level 10.
		// int.Parse throws on a non-numeric entry.
		string[] RequireList = _line.GetRowField(ExlField_CVData.BaseLevel).ToString().Split (',');//战机领取时 根据基地等级不同区分可领取数量
		int neebasenum = 0;
        if (canGetCount > 0)//可获取数量
        {
			// The level of building id 1 is the base level compared against the thresholds.
			int baselv = Game.CityMgr.GetBuildingInfoById(1).level;//获取当前基地等级
			// Starts disabled and grey. Only the branches below that find the threshold met turn
			// it back on.
			GetBtn.isEnabled = false;//先设置 不可领取
			GetBtnLabel.color = new Color(142/255f,142/255f,142/255f);
            // First claim: the threshold is RequireList[0]. For example, with "5" and base level 3
            // the button stays grey and the requirement label reads 5. With base level 6 the
            // button becomes white and active.
            if (readyGetCount == 0)//已领取次数为0次
            {
				neebasenum = int.Parse(RequireList[0]);//确认所有基地等级均可获取
				if (baselv >= neebasenum)//当前基地等级大于领取要求
                {
					if(canGetCount - readyGetCount <= 0)//可获取数量小于已领取数量
                    {
						GetBtn.isEnabled = false;
						GetBtnLabel.color = new Color(142 / 255f, 142 / 255f, 142 / 255f);
						GetBtn.gameObject.SetActive(false);//隐去领取按钮
						HaveGetBtnLabel.gameObject.SetActive(true);//显示已领取标签
                        HaveGetBtnLabel.text = ExlDataMgr.GetText(2000252);
					}
                    else
                    {
						GetBtn.isEnabled = true;
						GetBtnLabel.color = Color.white;
						GetBtn.gameObject.SetActive(true);
						HaveGetBtnLabel.gameObject.SetActive(false);
					}
				}
				RequireLabel.gameObject.SetActive(true);//领取要求始终显示
			}
            else if(readyGetCount == 1 && baselv >= neebasenum)//已领取数量为1次
            {
				RequireLabel.gameObject.SetActive(true);
				if(canGetCount == 1)
                {
					neebasenum = int.Parse(RequireList[0]);
				}
                else if(canGetCount == 2)
                {
					neebasenum = int.Parse(RequireList[1]);
				}
                if(baselv >=neebasenum)
                {
                    if (canGetCount - readyGetCount <= 0)//可获取数量小于已领取数量
                    {
                        GetBtn.isEnabled = false;
                        GetBtnLabel.color = new Color(142 / 255f, 142 / 255f, 142 / 255f);
                        GetBtn.gameObject.SetActive(false);//隐去领取按钮
                        HaveGetBtnLabel.gameObject.SetActive(true);//显示已领取标签
                        HaveGetBtnLabel.text = ExlDataMgr.GetText(2000252);
                    }
                    else
                    {
                        GetBtn.isEnabled = true;
                        GetBtnLabel.color = Color.white;
                        GetBtn.gameObject.SetActive(true);
                        HaveGetBtnLabel.gameObject.SetActive(false);
                    }
                }
			}
            else if (readyGetCount == 2)//已领取2次
            {
                if (baselv >= neebasenum)
                {
					RequireLabel.gameObject.SetActive(false);
				}
			} 
			else
            {
				RequireLabel.gameObject.SetActive(false);
            }
				// Formats text 5055 with the threshold chosen by the branch that ran.
				RequireLabel.text = string.Format(ExlDataMgr.GetText(5055), neebasenum);//提示基地防御要求的基地等级
		}
		else
        {
			RequireLabel.gameObject.SetActive(false);
		}
	}
	/// <summary>
	/// 充值购买按钮
	/// </summary>

	private void CanPayBuy(int infoId)
    {
		// Linear search of owned carriers by infoId. A match hides the pay button and shows the
		// purchased label. No match enables the pay button with a white label.
		bool alreadyToGet = false;
		for (int i = 0; i < Game.CVMgr.CVInfoList.Count; i++)
		{
			if (infoId == Game.CVMgr.CVInfoList[i].infoId)
			{
				alreadyToGet = true;
				break;
			}
		}

		   if (alreadyToGet)
		   {
			   PayButBtn.isEnabled = false;
			   PayBuyBtnLabel.color = new Color(142 / 255f, 142 / 255f, 142 / 255f);
			   PayButBtn.gameObject.SetActive(false);//隐去购买按钮
			   HavePayBtnLabel.gameObject.SetActive(true);//显示已领取标签
		   }
		   else
		   {
			   PayButBtn.isEnabled = true;
			   PayBuyBtnLabel.color = Color.white;
			   PayButBtn.gameObject.SetActive(true);
			   HavePayBtnLabel.gameObject.SetActive(false);
		   }
	}
	/// <summary>
	/// 刷新碎片碎片数量
	/// </summary>
	public void Refresh ()
	{
		// Only the entry whose key equals this row's piece id counts, and nothing changes when it
		// is missing. For example, 12 of 30 pieces gives slider 0.4 and a white "12 / 30" label.
		// Holding 30 gives slider 1, a green label and isGetThis true.
		foreach(KeyValuePair<int,int> kv in Game.CVMgr.CVPieceList)
		{
            //判断碎片id和战机领取得碎片id是否对应 不对应 下一个
			if(kv.Key != _CVNeedPieceId)
				continue;
            //碎片数量相等，直接下一个
			if(kv.Value == curPatchNum)
				continue;
			curPatchNum = kv.Value;//当前碎片数量
			CurPatchNumLabel.text = curPatchNum + " / " + _CVNeedPieceNum;
			if(curPatchNum >= _CVNeedPieceNum)//如果当前碎片数》= 需要的
			{
				isGetThis = true;
				PatchNumSlider.value = 1;
				CurPatchNumLabel.color = Color.green;
			}
			else
			{
				isGetThis = false;
				PatchNumSlider.value = curPatchNum * 1f / (_CVNeedPieceNum * 1f);
				CurPatchNumLabel.color = Color.white;
			}
		}
	}

	/// <summary>
	/// Creates the effect once under ResearchEffectParent and caches its UISpriteAnimation. Later
	/// calls return the cache, and the method returns null when no parent is assigned. The prefab
	/// is loaded only on first need.
	/// </summary>
	private UISpriteAnimation GetResearchEffect()
	{
		if(_UIResearchEffect != null)
			return _UIResearchEffect;
		if(ResearchEffectParent == null)
			return null;
		if(ResearchEffectPrefab == null)
			ResearchEffectPrefab = GameAssetCache.LoadPrefab("Prefabs/Base/CVStrongEffect") as GameObject;
		GameObject dsEffectObj = NGUITools.AddChild(ResearchEffectParent,ResearchEffectPrefab);
		// The prefab's own local position, rotation and scale are copied onto the child after
		// NGUITools.AddChild places it.
		dsEffectObj.transform.localPosition = ResearchEffectPrefab.transform.localPosition;
		dsEffectObj.transform.localRotation = ResearchEffectPrefab.transform.localRotation;
		dsEffectObj.transform.localScale = ResearchEffectPrefab.transform.localScale;
		_UIResearchEffect = dsEffectObj.GetComponent<UISpriteAnimation>();
		
		return _UIResearchEffect;
	}

	/// <summary>
	/// Maps quality 1 to 5 onto colors for three optional widgets, skipping any that are null. Any
	/// other value changes nothing. Quality 1 is opaque white everywhere, while 2 to 5 give the
	/// cloud layer alpha 180/255.
	/// </summary>
	private void SetQualityNew(int quality)
	{
		switch (quality)
		{
			case 1:
                if (CVPinZhiBg != null)
                {
					CVPinZhiBg.color = new Color(255 / 255f, 255 / 255f, 255 / 255f);
				}
				if (cvResearchBgColor != null)
				{
					cvResearchBgColor.SetPinColor(new Color(255 / 255f, 255 / 255f, 255 / 255f));
					cvResearchBgColor.SetDiColor(new Color(255 / 255f, 255 / 255f, 255 / 255f));
				}
				if (CVPinZhiBgYun != null)
				{
					CVPinZhiBgYun.color = new Color(255 / 255f, 255 / 255f, 255 / 255f);
				}
				break;
			case 2:
                
				if (CVPinZhiBg != null)
				{
					CVPinZhiBg.color = new Color(44 / 255f, 77 / 255f, 32 / 255f);//绿色
				}
				if (cvResearchBgColor != null)
				{
					cvResearchBgColor.SetPinColor(new Color(109 / 255f, 246 / 255f, 60 / 255f));
					cvResearchBgColor.SetDiColor(new Color(99 / 255f, 219 / 255f, 52 / 255f));
				}
				if (CVPinZhiBgYun != null)
				{
					CVPinZhiBgYun.color = new Color(33 / 255f, 150 / 255f, 41 / 255f, 180/255f);
				}
				break;
			case 3:
				if (CVPinZhiBg != null)
				{
					CVPinZhiBg.color = new Color(38 / 255f, 68 / 255f, 96/255f);//蓝色
				}
				if (cvResearchBgColor != null)
				{
					cvResearchBgColor.SetPinColor(new Color(105 / 255f, 200 / 255f, 246 / 255f));
					cvResearchBgColor.SetDiColor(new Color(15 / 255f, 146 / 255f, 255 / 255f));
				}
				if (CVPinZhiBgYun != null)
				{
					CVPinZhiBgYun.color = new Color(35 / 255f, 99 / 255f, 163 / 255f, 180 / 255f);
				}
				break;
			case 4:
				if (CVPinZhiBg != null)
				{
					CVPinZhiBg.color = new Color(95 / 255f, 53 / 255f, 94 / 255f);
				}
				if (cvResearchBgColor != null)
				{
					cvResearchBgColor.SetPinColor(new Color(243 / 255f, 105 / 255f, 246 / 255f));
					cvResearchBgColor.SetDiColor(new Color(255 / 255f, 68 / 255f, 250 / 255f));
				}
				if (CVPinZhiBgYun != null)
				{
					CVPinZhiBgYun.color = new Color(185 / 255f, 55 / 255f, 188 / 255f, 180 / 255f);
				}
				break;
			case 5:
				if (CVPinZhiBg != null)
				{
					CVPinZhiBg.color = new Color(144 / 255f, 51 / 255f, 0 / 255f);
				}
				if (cvResearchBgColor != null)
				{
					cvResearchBgColor.SetPinColor(new Color(255 / 255f, 142 / 255f, 0 / 255f));
					cvResearchBgColor.SetDiColor(new Color(214 / 255f, 66 / 255f, 0 / 255f));
				}
				if (CVPinZhiBgYun != null)
				{
					CVPinZhiBgYun.color = new Color(255 / 255f, 142 / 255f, 0 / 255f, 180 / 255f);
				}
				break;
		}
	}


	public void OnClickGetBtn()
	{
        //领取战机时需要等服务器端返回 期间菊花转一下
        LittleLoading.Open(10f);
		GameSendMsg.C2SGetCV(_CVInfoId);
	}

	/// <summary>
	/// 金币购买
	/// </summary>
	public void OnClickBuyBtn()
    {
        // The gold check runs first, so the player gets message -10100 and no dialog when gold is
        // short.
        if (GoldCost > Singleton<Game>.Instance.ClientRoleInfo.gold)
        {
			Singleton<MessageTotalMgr>.Instance.PushMessage(-10100, false);
            return;//判断金币是否购买 不足不购买
        }
		// A non-zero RoleData[209] asks for confirmation first, showing the formatted cost, with
		// OnClickBuyBtn2 as the confirm callback. Otherwise the buy request goes out directly.
		if (Singleton<Game>.Instance.RoleData[209] != 0)
        {
			MessageCase mc = new MessageCase();
			mc.Show(string.Format(ExlDataMgr.GetText(222), GameCoinUtil.ToQianFenHaoString(GoldCost)), WorldUIMain.Instance.CenterCityUI, OnClickBuyBtn2, null);
		}
        else
        {
			OnClickBuyBtn2(null);
		}

	}

	/// <summary>
	/// Shared end of both buy paths. The callback argument is ignored.
	/// </summary>
	void OnClickBuyBtn2(object obj)
    {
        LittleLoading.Open(10f);
        GameSendMsg.C2SBuyCV(_CVInfoId);
	}

	/// <summary>
	/// 充值购买按钮
	/// </summary>
	public void OnClickPayBuyBtn()
    {
        // Priority order: the store sale item, then the looked-up product's id, then the raw
        // Goods_ID from _line.
        if (Promotion)//是否是商店促销
        {
            Game.StoreMgr.BuySaleItem();
        }
        else if (payItemInfo != null)
        {
			 SdkforWin.ThroughArgs(payItemInfo.GetProductID());
		}
		else
		{
            SdkforWin.ThroughArgs(_line.GetRowField(ExlField_CVData.Goods_ID).ToString());
		}
	}
	/// <summary>
	/// 研究/装备 战机
	/// </summary>
	private void OnClick2()
    {
		// The exchange needs isGetThis and a real id. It is sent only while the owned-carrier list
		// has fewer than 20 entries. exchangeCVId is recorded for CVBaseUI, and isGetThis is
		// cleared so a second click waits for the next Refresh or grant.
		if(isGetThis)
        {
			if(_CVInfoId ==-1 || _CVInfoId == 0)
				return;
            if(Game.CVMgr.CVInfoList.Count<20)
            {
				LittleLoading.Open(10f);
				GameSendMsg.C2SExchangeCV(_CVInfoId);
				CVBaseUI.exchangeCVId = _CVInfoId;
				isGetThis = false;
            }
            else
            {
				Singleton<MessageTotalMgr>.Instance.PushMessage(-19310, false);
            }
		}
        else
        {
			Singleton<MessageTotalMgr>.Instance.PushMessage(-19304, false);
        }
	}

	public void ClickWidget()
	{
	}

	public void OnClickCVDown()
	{
		ShowDes(detailStr, name);
	}

	public void OnClickCVUp()
	{
		HideDes();
	}

	/// <summary>
	/// Closes the base UI's tip through CVBaseUI.Instane before activating this row's description
	/// panel. Each step is skipped when its object is null.
	/// </summary>
	private void ShowDes(string des, string cvname)
	{
		if(CVBaseUI.Instane != null)	
		{
			CVBaseUI.Instane.SetCVRTipsClose();
		}
		if(CVDesObj != null)	
		{
			CVDesObj.SetDesActive(true);
		}
	}
	
	private void HideDes()
	{
		if(CVDesObj != null)	
		{
			CVDesObj.SetDesActive(false);
		}
	}

	/// <summary>
	/// Returns the part before ':' of the first comma-separated entry, so "301:5,302:1" gives 301.
	/// It returns 0 when that entry has no ':', and int.Parse throws on a non-numeric id.
	/// </summary>
	private int GetACItemId(string temp)
	{
		int itemId = 0;
		string[] arr = temp.Split(',');
		if (arr != null && arr.Length >= 1)
		{
			string[] tempArr = arr[0].Split(':');
			if (tempArr != null && tempArr.Length >= 2)
			{
				return int.Parse(tempArr[0]);
			}
		}
		return itemId;
	}

    /// <summary>
    /// Does nothing when Promotion is false, and then this.Promotion keeps its old value. Otherwise
    /// the reward's first item maps through the item's Arg1 to a CVData row that re-initializes the
    /// row. Init runs before the button groups are hidden below, because Init switches them on.
    /// </summary>
    public void SetPromotion(ExlRow saleRandomLine,bool Promotion)
    {
        if (Promotion)
        {
            //关于促销控件的赋值
            string GoodsId = string.Empty;
            // saleRandomLine may be null here; the null check further down then hides the sale button.
            if (saleRandomLine != null)
            {
                GoodsId = (string)saleRandomLine.GetRowField(ExlField_SaleRandom.Goods_ID);

                GoodsId = (string)saleRandomLine.GetRowField(ExlField_SaleRandom.Goods_ID);
            }
            salePromotion = saleRandomLine != null ? Game.PayMsg.GetPayRewardByGoodsId(GoodsId) : null;

            if(salePromotion != null)
            {
                int itemId = GetACItemId(salePromotion.reward);
                int arg = (int)ExlField_Item.GetItemArg1(itemId);
                ExlRow line = ExlDataMgr.CVData.GetRowById(arg);
                if(line != null)
                {
                    Init(line);
                }
            }

            // Stored before the early return, so a null sale row still routes the pay button to
            // BuySaleItem.
            this.Promotion = Promotion;
            SetVisable(this.PromotionObj, Promotion);

            SetVisable(this.GooseObj1, !Promotion);
            SetVisable(this.GooseObj2, !Promotion);

            //设置促销按钮和原先的功能按钮的显示
            SetVisable(this.GetBuyObj, false);
            SetVisable(this.OnlyBuyObj, false);
            if(saleRandomLine == null)
            {
                SetVisable(this.SaleBuyObj, false);
                return;
            }
            else
            {
                SetVisable(this.SaleBuyObj, true);
            }

            //开始倒计时的设置
            SetRefreshTime();

            // Every cost icon shows the sprite for the row's currency.
            int currency = (int)saleRandomLine.GetRowField(ExlField_SaleRandom.currency);
            for (int i = 0; i < this.CostTypeSpr.Length; i++)
            {
                this.CostTypeSpr[i].spriteName = Game.StoreMgr.GetResSprName(currency);
            }

            // With a payment reward, prices come from InitPromotion. Otherwise the table cost
            // decides. A cost of 0 or less hides the sale button. A cost of 800 against an
            // original of 1000 shows DiscountObj with both values. Equal values show the single
            // price.
            if (salePromotion != null)
            {
                SaleItemID = (int)saleRandomLine.GetRowField(ExlField_SaleRandom.ID);
                curCurrency = (int)saleRandomLine.GetRowField(ExlField_SaleRandom.currency);
                InitPromotion();
            }
            else
            {
                int cost = (int)saleRandomLine.GetRowField(ExlField_SaleRandom.Cost);
                int originalcost = (int)saleRandomLine.GetRowField(ExlField_SaleRandom.Qrginal_Cost);
                if (cost <= 0)
                {
                    SetVisable(this.SaleBuyObj, false);
                }
                else if (cost != originalcost)
                {
                    SetVisable(this.DiscountObj, true);
                    SetVisable(this.PriceObj, false);

                    this.NowCost.text = GameCoinUtil.ToQianFenHaoString(cost);
                    this.OldCost.text = GameCoinUtil.ToQianFenHaoString(originalcost);
                }
                else
                {
                    SetVisable(this.PriceObj, true);
                    SetVisable(this.DiscountObj, false);
                    this.Price.text = GameCoinUtil.ToQianFenHaoString(cost);
                }
            }
        }
    }

    public void InitPromotion()
    {
        // Guards against a missing sale id. SetPromotion sets it only when a payment reward
        // exists.
        if (this.SaleItemID == 0 || this.SaleItemID == -1)
        {
            return;
        }
        long serverTime = Game.GetServerTimeSeconds() / 1000;
        string timeStr = DateTimeExtend.ToTimeFormatStringByQuan((int)serverTime);
        string date = timeStr + " 23:59:59";

        double endTime = double.Parse(PayAcvitityList.endDateSeconds(date));

        curCurrency = ExlField_SaleRandom.GetSPCurrency(SaleItemID);
        float orignalValue = ExlField_SaleRandom.GetSPOrginalAmount(SaleItemID);
        int saleValue = ExlField_SaleRandom.GetSPAmount(SaleItemID);
        // Only currency value 100 updates the price widgets here. Other values leave them
        // untouched. Without a reward the method returns before touching payItemInfo.
        if (curCurrency == 100)
        {
            int itemId = ExlField_SaleRandom.GetSPItemId(SaleItemID);
            if (salePromotion == null)
            {
                return;
            }

            thisPayID = salePromotion.id;
            payItemInfo = Game.PayMsg.getProductItem(salePromotion.goodsId);
            string costStr = string.Empty;
            string costStr2 = string.Empty;
            if (payItemInfo != null)
            {
                costStr2 = payItemInfo.GetFormat_Price();
                // Keeps everything except digits and '.', leaving the currency prefix. For
                // example, "US$4.99" gives "US$".
                for (int i = 0; i < costStr2.Length; i++)
                {
                    int num = costStr2[i];
                    if ((num >= 48 && num <= 57) || num == '.')
                    {
                        continue;
                    }
                    costStr += costStr2[i];
                }

                // An original amount of -1 or 0 means no discount, so only the formatted price
                // shows.
                if (orignalValue == -1 || orignalValue == 0)
                {
                    this.DiscountObj.SetActive(false);
                    this.PriceObj.SetActive(true);
                    this.Price.text = costStr2;
                }
                else
                {
                    this.DiscountObj.SetActive(true);
                    this.PriceObj.SetActive(false);
                    // The old price is the product price times payShould divided by 1,000,000,
                    // shown to two decimals. For example, 4.99 with payShould "2000000" gives
                    // "US$9.98". float.Parse throws on non-numeric text.
                    this.OldCost.text = costStr + string.Format("{0:f2}", payItemInfo.GetPrice() * float.Parse(salePromotion.payShould) / 1000000f);
                    this.NowCost.text = costStr2;
                }
            }
            else
            {
                // Without a store product the price text is built from the reward's pay field, so
                // the prefix kept below is always "US$".
                costStr2 = string.Format("US${0}", salePromotion.pay);
                for (int i = 0; i < costStr2.Length; i++)
                {
                    int num = costStr2[i];
                    if ((num >= 48 && num <= 57) || num == '.')
                    {
                        continue;
                    }
                    costStr += costStr2[i];
                }

                // Both values must parse as floats. The old price then follows the same formula,
                // pay × payShould / 1,000,000.
                float pay = float.Parse(salePromotion.pay);
                float payShould = float.Parse(salePromotion.payShould);

                if (orignalValue == -1 || orignalValue == 0)
                {
                    this.DiscountObj.SetActive(false);
                    this.PriceObj.SetActive(true);
                    this.Price.text = costStr2;
                }
                else
                {
                    this.DiscountObj.SetActive(true);
                    this.PriceObj.SetActive(false);
                    this.OldCost.text = costStr + string.Format("{0:f2}", pay * payShould / 1000000f);
                    this.NowCost.text = costStr2;
                }
            }
        }
    }

    private void SetRefreshTime()
    {
        StartCoroutine(CountSeconds());
    }

    /// <summary>
    /// Counts down from StoreMgr's value by real frame time and stops subtracting once below zero,
    /// so it can settle slightly under 0. The label refreshes every frame. The loop only ends when
    /// the coroutine is stopped, for example when the GameObject is deactivated.
    /// </summary>
    IEnumerator CountSeconds()
    {
        float seconds = Game.StoreMgr.GetCountDown();
        while (true)
        {
            if (seconds >= 0)
            {
                seconds = seconds - RealTime.deltaTime;
            }

            if (this.PromotionCountDown)
            {
                this.PromotionCountDown.text = DateTimeExtend.ToSmartTimeFormatString((int)seconds);
            }
            yield return 0;
        }
    }

    /// <summary>
    /// Unity's implicit bool check skips null and destroyed objects.
    /// </summary>
    private void SetVisable(GameObject obj, bool visible)
    {
        if (obj)
        {
            obj.SetActive(visible);
        }
    }
}
