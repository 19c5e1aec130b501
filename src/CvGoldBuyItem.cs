/*
 * Fills a window that offers a CV as a purchase, a new buy, or an upgrade to its next CV, paid in
 * gold or through a platform product, and shows a countdown until the offer closes. CvGoldInit is
 * the entry point: it picks the mode, fills price, title, icon, stars and special-boost labels,
 * then runs SetInfoShow, SetBarText and SetValueShowBar in that order to build stat totals, turn
 * upgrade totals into increments and convert both into bar fractions. Update ticks the countdown
 * once per real second and steps the six stat sliders toward their fractions, drawing the
 * increment bars once all have arrived. ClickBuyBt reads the same mode fields to start a platform
 * purchase or send an upgrade request, then closes the window.
 */
using System;
using UnityEngine;

public class CvGoldBuyItem : ComponentBase
{
	public GameObject SliderAllObj;

	public GameObject ItemGropObj;

	public CvComItem OneItem;

	public CvComItem TwoItem;

	public CvComItem ThreeItem;

	public UILabel CvNameTex;

	public UITexture CvIconTexture;

	public UISlider ForceSlider;

	public UISlider HpSlider;

	public UISlider ArmorSlider;

	public UISlider SpeedSlider;

	public UISlider TruckSlider;

	public UISlider ExplorationSlider;

	public UIGrid StarGrid;

	public GameObject StarGridItme99;

	/// <summary>
	/// Id of the CV an upgrade leads to, read from the current CV's NextCVID column in CvGoldInit;
	/// it is only read while _IsUpGrade is true.
	/// </summary>
	private int _UpCvID;

	private bool _IsUpGrade;

	/// <summary>
	/// Per-stat denominators for the bar fractions, zeroed by AllSliderInit and then read from the
	/// NormalCVId row in SetInfoShow.
	/// </summary>
	private float MaxForce;

	private float MaxHp;

	private float MaxArmor;

	private float MaxSpeed;

	private float MaxTruck;

	private float MaxExploration;

	/// <summary>
	/// Displayed stat totals for the CV at NormalCVId and NormalLevel, including its quality-table
	/// deltas.
	/// </summary>
	private int NowForce;

	private int NowHp;

	private int NowArmor;

	private int NowSpeed;

	private int NowTruck;

	private int NowExploration;

	/// <summary>
	/// Stat increments. In buy mode they hold boost bonuses; in upgrade mode SetInfoShow first
	/// fills them with the next CV's totals and SetBarText then turns them into differences.
	/// </summary>
	private int NowAddForce;

	private int NowAddHp;

	private int NowAddArmor;

	private int NowAddSpeed;

	private int NowAddTruck;

	private int NowAddExploration;

	/// <summary>
	/// Level used for every table lookup: reset to 1 in CvGoldInit and replaced by the owned CV's
	/// level when upgrading.
	/// </summary>
	private int NormalLevel = 1;

	private int NormalCVId = 1;

	/// <summary>
	/// Target fractions for the six sliders, computed in SetValueShowBar; Update animates each
	/// slider toward its target.
	/// </summary>
	private float SliderForce;

	private float SliderHp;

	private float SliderArmor;

	private float SliderSpeed;

	private float SliderTruck;

	private float SliderExploration;

	/// <summary>
	/// Increment fractions handed to each slider's AddValue once all base bars have reached their
	/// targets.
	/// </summary>
	private float AddSliderForce;

	private float AddSliderHp;

	private float AddSliderArmor;

	private float AddSliderSpeed;

	private float AddSliderTruck;

	private float AddSliderExploration;

	private int curCVTotalZhiHuiLi;

	public UILabel ForceTex;

	public UILabel HpTex;

	public UILabel ArmorTex;

	public UILabel SpeedTex;

	public UILabel TruckTex;

	public UILabel ExplorationTex;

	public UILabel AddForceTex;

	public UILabel AddHpTex;

	public UILabel AddArmorTex;

	public UILabel AddSpeedTex;

	public UILabel AddTruckTex;

	public UILabel AddExplorationTex;

	public UILabel AttributeOneTex;

	public UITexture AttributeOneIcon;

	public UILabel AttributeTwoTex1;

	public UITexture AttributeTwoIcon1;

	public UILabel AttributeTwoTex2;

	public UITexture AttributeTwoIcon2;

	public UILabel BuyCvTex;

	public UILabel BuyCvBtTex;

	public UILabel GoldFontLa;

	public UILabel GoldNumLa;

	public UISprite GoldIconBg;

	public UIButton BuyAndUp;

	public UILabel TimeCountLa;

	public UILabel TopTitleLa;

	public GameObject DisCountObj;

	public UILabel PriceTitleLa;

	public UILabel NoPriceLa;

	public UILabel PriceLa;

	/// <summary>
	/// Countdown text written to TimeCountLa on each tick.
	/// </summary>
	private string timeRes = "00:00:00";

	/// <summary>
	/// Seconds of real time between countdown ticks.
	/// </summary>
	private float delayCuredTime = 1f;

	/// <summary>
	/// Arrival flags for the six slider animations in Update, in the order HP, armor, speed,
	/// exploration, force, truck; only SetInfoShow clears them.
	/// </summary>
	private bool flag1;

	private bool flag2;

	private bool flag3;

	private bool flag4;

	private bool flag5;

	private bool flag6;

	/// <summary>
	/// Server info for the owned CV, looked up in CvGoldInit; when it is null, quality 1 is assumed
	/// wherever a quality is needed.
	/// </summary>
	private net_pb.S2CAirCraftCarrier _CurInfo;

	private bool isNewBuy;

	/// <summary>
	/// Platform product for the CV's goods id; when it is null, purchase calls fall back to the raw
	/// NeedGoldID.
	/// </summary>
	private Product_Pay payItemInfo;

	private string NeedGoldID;

	private string BtGoldString;

	private GameObject _StarPrefab;

	/// <summary>
	/// Pool of at most five star sprites created under StarGrid and reused across calls.
	/// </summary>
	private UISprite[] _StarGridChilds = new UISprite[5];

	private bool IsMaterialLack;

	private bool IsGoldlLack;

	/// <summary>
	/// Update animates only while both are true; isChange is cleared once all six sliders have
	/// arrived.
	/// </summary>
	private bool isChange;

	private bool isCanChange;

	/// <summary>
	/// Realtime at which the next countdown tick is due; because it starts at 0, the first Update
	/// ticks at once.
	/// </summary>
	private float nextCuredTime;

	/// <summary>
	/// Seconds left on the offer, lowered by one per tick; at zero or below the window closes.
	/// </summary>
	private float ResTime;

	/// <summary>
	/// Recomputes every total, increment and maximum from the tables. CvGoldInit calls it after
	/// AllSliderInit, which zeroes the maxima, and before SetBarText, which depends on the
	/// increments built here.
	/// </summary>
	public void SetInfoShow()
	{
		flag1 = false;
		flag2 = false;
		flag3 = false;
		flag4 = false;
		flag5 = false;
		flag6 = false;
		ExlRow exlRow = null;
		exlRow = ExlDataMgr.CVData.GetRowById(NormalCVId);
		if (exlRow != null)
		{
			// The HP maximum comes from the row's CV_HP_Z field, parsed through its string form.
			MaxHp = int.Parse(exlRow.GetRowField(ExlField_CVData.CV_HP_Z).ToString());
		}
		// With no owned CV the HP comes from the table; otherwise the manager derives it from the
		// server info.
		if (_CurInfo == null)
		{
			NowHp = ExlField_CVData.GetHpRealValue(NormalCVId, NormalLevel);
		}
		else
		{
			NowHp = Game.CVMgr.GetCVHpByCvId(_CurInfo);
		}
		NowArmor = ExlField_CVData.GetDefRealValue(NormalCVId, NormalLevel);
		NowSpeed = ExlField_CVData.GetSpeedRealValue(NormalCVId, NormalLevel);
		NowForce = ExlField_CVData.GetCommandRealValue(NormalCVId, NormalLevel);
		NowTruck = ExlField_CVData.GetLoadRealValue(NormalCVId, NormalLevel);
		NowExploration = ExlField_CVData.GetGatherRealValue(NormalCVId, NormalLevel);
		// Increments restart at zero because SetQualityNewAttri and AddQualityValueByAttId only
		// ever add to them.
		NowAddHp = (NowAddArmor = (NowAddSpeed = (NowAddForce = (NowAddTruck = (NowAddExploration = 0)))));
		if (_CurInfo == null)
		{
			// In buy mode, quality deltas go into the totals and battle-type 4/6 boosts go into
			// the increments. In upgrade mode, for this CV, the deltas go into the increments and
			// the boosts go into the totals.
			SetQualityNewAttri(NormalCVId, 1, _IsUpGrade);
		}
		else
		{
			SetQualityNewAttri(NormalCVId, _CurInfo.colorQuality, _IsUpGrade);
		}
		// Upgrade example: base armor 100 with a quality delta of 20 leaves NowArmor 100 and
		// NowAddArmor 20, folded here into 120. If the next CV has armor 150 plus 30 from quality,
		// NowAddArmor ends at 180, and SetBarText shows "+60".
		if (_IsUpGrade)
		{
			NowArmor += NowAddArmor;
			NowSpeed += NowAddSpeed;
			NowForce += NowAddForce;
			NowTruck += NowAddTruck;
			NowExploration += NowAddExploration;
			// From here the increments hold the next CV's totals at the same level, replacing the
			// values just folded in. HP is not folded, so NowHp keeps the value set above.
			NowAddHp = ExlField_CVData.GetHpRealValue(_UpCvID, NormalLevel);
			NowAddArmor = ExlField_CVData.GetDefRealValue(_UpCvID, NormalLevel);
			NowAddSpeed = ExlField_CVData.GetSpeedRealValue(_UpCvID, NormalLevel);
			NowAddForce = ExlField_CVData.GetCommandRealValue(_UpCvID, NormalLevel);
			NowAddTruck = ExlField_CVData.GetLoadRealValue(_UpCvID, NormalLevel);
			NowAddExploration = ExlField_CVData.GetGatherRealValue(_UpCvID, NormalLevel);
			if (_CurInfo == null)
			{
				SetQualityNewAttri(_UpCvID, 1, _IsUpGrade);
			}
			else
			{
				SetQualityNewAttri(_UpCvID, _CurInfo.colorQuality, _IsUpGrade);
			}
		}
		// In both modes the maxima come from the NormalCVId row read at the top.
		if (exlRow != null)
		{
			MaxArmor = exlRow.GetRowField(ExlField_CVData.CVDef_Z);
		}
		if (exlRow != null)
		{
			MaxSpeed = exlRow.GetRowField(ExlField_CVData.Speed_Z);
		}
		if (exlRow != null)
		{
			MaxForce = exlRow.GetRowField(ExlField_CVData.Command_Z);
		}
		if (exlRow != null)
		{
			MaxTruck = exlRow.GetRowField(ExlField_CVData.Cargo_Z);
		}
		if (exlRow != null)
		{
			MaxExploration = exlRow.GetRowField(ExlField_CVData.Gather_Z);
		}
		// Arms the slider animation in Update.
		isChange = true;
		isCanChange = true;
	}

	/// <summary>
	/// Routes one boost value to a stat by attribute id: 2 armor, 4 speed, 5 truck, 11 force, 12
	/// exploration. Any other id is ignored, so boosts never reach HP. isAddValue chooses the
	/// increments over the totals.
	/// </summary>
	private void AddQualityValueByAttId(int attributeId, int val, bool isAddValue)
	{
		switch (attributeId)
		{
		case 2:
			if (!isAddValue)
			{
				NowArmor += val;
			}
			else
			{
				NowAddArmor += val;
			}
			break;
		case 4:
			if (!isAddValue)
			{
				NowSpeed += val;
			}
			else
			{
				NowAddSpeed += val;
			}
			break;
		case 5:
			if (!isAddValue)
			{
				NowTruck += val;
			}
			else
			{
				NowAddTruck += val;
			}
			break;
		case 11:
			if (!isAddValue)
			{
				NowForce += val;
			}
			else
			{
				NowAddForce += val;
			}
			break;
		case 12:
			if (!isAddValue)
			{
				NowExploration += val;
			}
			else
			{
				NowAddExploration += val;
			}
			break;
		}
	}

	/// <summary>
	/// Adds the quality row for infoId and colorQuality to the stats and makes no change when the
	/// table has no such row. isUpGrade sends the five table deltas to the increments instead of
	/// the totals.
	/// </summary>
	private void SetQualityNewAttri(int infoId, int colorQuality, bool isUpGrade)
	{
		ExlRow qualityRow = ExlField_CVQualityNew.GetQualityRow(infoId, colorQuality);
		if (qualityRow == null)
		{
			return;
		}
		if (isUpGrade)
		{
			NowAddArmor += qualityRow.GetRowField(ExlField_CVQualityNew.CVDef_Z);
		}
		else
		{
			NowArmor += qualityRow.GetRowField(ExlField_CVQualityNew.CVDef_Z);
		}
		if (isUpGrade)
		{
			NowAddSpeed += qualityRow.GetRowField(ExlField_CVQualityNew.Speed_Z);
		}
		else
		{
			NowSpeed += qualityRow.GetRowField(ExlField_CVQualityNew.Speed_Z);
		}
		if (isUpGrade)
		{
			NowAddForce += qualityRow.GetRowField(ExlField_CVQualityNew.Command_Z);
		}
		else
		{
			NowForce += qualityRow.GetRowField(ExlField_CVQualityNew.Command_Z);
		}
		if (isUpGrade)
		{
			NowAddTruck += qualityRow.GetRowField(ExlField_CVQualityNew.Cargo_Z);
		}
		else
		{
			NowTruck += qualityRow.GetRowField(ExlField_CVQualityNew.Cargo_Z);
		}
		if (isUpGrade)
		{
			NowAddExploration += qualityRow.GetRowField(ExlField_CVQualityNew.Gather_Z);
		}
		else
		{
			NowExploration += qualityRow.GetRowField(ExlField_CVQualityNew.Gather_Z);
		}
		// Up to three special boosts follow. Each counts only when its RoleBoosts row has battle
		// type 4 or 6; a missing RoleBoosts row leaves the battle type at 0, so the boost is
		// skipped.
		int rowField = qualityRow.GetRowField(ExlField_CVQualityNew.SpecialBoostID_1);
		if (rowField > 0)
		{
			ExlRow rowById = ExlDataMgr.RoleBoosts.GetRowById(rowField);
			int num = 0;
			int num2 = 0;
			if (rowById != null)
			{
				num = rowById.GetRowField(ExlField_RoleBoosts.AttributeID);
				num2 = rowById.GetRowField(ExlField_RoleBoosts.BattleType);
			}
			if (num2 == 4 || num2 == 6)
			{
				int rowField2 = qualityRow.GetRowField(ExlField_CVQualityNew.Num_1);
				// Buy mode adds the boost to the increments. Upgrade mode adds it to the totals
				// for the current CV and to the increments for the next CV.
				if (!isUpGrade)
				{
					AddQualityValueByAttId(num, rowField2, true);
				}
				else if (infoId == NormalCVId)
				{
					AddQualityValueByAttId(num, rowField2, false);
				}
				else
				{
					AddQualityValueByAttId(num, rowField2, true);
				}
			}
		}
		int rowField3 = qualityRow.GetRowField(ExlField_CVQualityNew.SpecialBoostID_2);
		if (rowField3 > 0)
		{
			ExlRow rowById2 = ExlDataMgr.RoleBoosts.GetRowById(rowField3);
			int num3 = 0;
			int num4 = 0;
			if (rowById2 != null)
			{
				num3 = rowById2.GetRowField(ExlField_RoleBoosts.AttributeID);
				num4 = rowById2.GetRowField(ExlField_RoleBoosts.BattleType);
			}
			if (num4 == 4 || num4 == 6)
			{
				int rowField4 = qualityRow.GetRowField(ExlField_CVQualityNew.Num_2);
				if (!isUpGrade)
				{
					AddQualityValueByAttId(num3, rowField4, true);
				}
				else if (infoId == NormalCVId)
				{
					AddQualityValueByAttId(num3, rowField4, false);
				}
				else
				{
					AddQualityValueByAttId(num3, rowField4, true);
				}
			}
		}
		int rowField5 = qualityRow.GetRowField(ExlField_CVQualityNew.SpecialBoostID_3);
		// An empty third slot ends the method here.
		if (rowField5 <= 0)
		{
			return;
		}
		ExlRow rowById3 = ExlDataMgr.RoleBoosts.GetRowById(rowField5);
		int num5 = 0;
		int num6 = 0;
		if (rowById3 != null)
		{
			num5 = rowById3.GetRowField(ExlField_RoleBoosts.AttributeID);
			num6 = rowById3.GetRowField(ExlField_RoleBoosts.BattleType);
		}
		if (num6 == 4 || num6 == 6)
		{
			int rowField6 = qualityRow.GetRowField(ExlField_CVQualityNew.Num_3);
			if (!isUpGrade)
			{
				AddQualityValueByAttId(num5, rowField6, true);
			}
			else if (infoId == NormalCVId)
			{
				AddQualityValueByAttId(num5, rowField6, false);
			}
			else
			{
				AddQualityValueByAttId(num5, rowField6, true);
			}
		}
	}

	/// <summary>
	/// Hides all six increment labels so that SetBarText re-shows only those with a positive
	/// increment.
	/// </summary>
	private void SetAddTextActive()
	{
		if (AddForceTex.gameObject.activeSelf)
		{
			AddForceTex.gameObject.SetActive(false);
		}
		if (AddHpTex.gameObject.activeSelf)
		{
			AddHpTex.gameObject.SetActive(false);
		}
		if (AddArmorTex.gameObject.activeSelf)
		{
			AddArmorTex.gameObject.SetActive(false);
		}
		if (AddSpeedTex.gameObject.activeSelf)
		{
			AddSpeedTex.gameObject.SetActive(false);
		}
		if (AddTruckTex.gameObject.activeSelf)
		{
			AddTruckTex.gameObject.SetActive(false);
		}
		if (AddExplorationTex.gameObject.activeSelf)
		{
			AddExplorationTex.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Zeroes slider positions, maxima and all fractions so the animation starts from empty;
	/// SetInfoShow refills the maxima afterwards.
	/// </summary>
	private void AllSliderInit()
	{
		ForceSlider.value = 0f;
		HpSlider.value = 0f;
		ArmorSlider.value = 0f;
		SpeedSlider.value = 0f;
		TruckSlider.value = 0f;
		ExplorationSlider.value = 0f;
		MaxForce = 0f;
		MaxHp = 0f;
		MaxArmor = 0f;
		MaxSpeed = 0f;
		MaxTruck = 0f;
		MaxExploration = 0f;
		SliderForce = 0f;
		SliderHp = 0f;
		SliderArmor = 0f;
		SliderSpeed = 0f;
		SliderTruck = 0f;
		SliderExploration = 0f;
		AddSliderForce = 0f;
		AddSliderHp = 0f;
		AddSliderArmor = 0f;
		AddSliderSpeed = 0f;
		AddSliderTruck = 0f;
		AddSliderExploration = 0f;
	}

	/// <summary>
	/// Entry point. CvId is the CV shown, or the one being upgraded from; IsUpGrade selects the
	/// upgrade mode; _isNewBuy uses resTime as the countdown instead of the manager's stored times.
	/// </summary>
	public void CvGoldInit(int CvId = 0, bool IsUpGrade = false, bool _isNewBuy = false, int resTime = 0)
	{
		SetAddTextActive();
		_IsUpGrade = IsUpGrade;
		NormalCVId = CvId;
		BuyAndUp.enabled = true;
		SetGoldBtColor();
		NormalLevel = 1;
		isNewBuy = _isNewBuy;
		// For an ordinary offer, the countdown comes from the manager's buy or upgrade time,
		// depending on the mode.
		if (!_isNewBuy)
		{
			if (!IsUpGrade)
			{
				ResTime = Game.CVMgr.GoldCvStrctInfoC.GoldBuyTime;
			}
			else
			{
				ResTime = Game.CVMgr.GoldCvStrctInfoC.GoldUpGradeTime;
			}
		}
		else
		{
			ResTime = resTime;
		}
		// May be null for a CV the player does not own.
		_CurInfo = Game.CVMgr.GetCVInfo(CvId);
		ExlRow exlRow = null;
		exlRow = ExlDataMgr.CVData.GetRowById(NormalCVId);
		if (_IsUpGrade)
		{
			// The upgrade layout moves the slider group to x -58; buy mode uses -15.
			SliderAllObj.transform.localPosition = new Vector3(-58f, SliderAllObj.transform.localPosition.y, SliderAllObj.transform.localPosition.z);
			if (TopTitleLa != null)
			{
				TopTitleLa.text = ExlDataMgr.GetText(10401);
			}
			// _CurInfo must be non-null in upgrade mode because its level is read here.
			NormalLevel = _CurInfo.level;
			ExlRow rowById = ExlDataMgr.CVData.GetRowById(CvId);
			if (rowById != null)
			{
				_UpCvID = rowById.GetRowField(ExlField_CVData.NextCVID);
			}
			// exlRow now points at the next CV, so the icon, name, stars and price below describe
			// the upgrade target.
			exlRow = ExlDataMgr.CVData.GetRowById(_UpCvID);
			if (Game.CVMgr.GoldCvStrctInfoC.BuyType == 1)
			{
				UnityEngine.Debug.Log(float.Parse(ExlField_GameConfig.GetArg1(103).ToString()));
				// Price factor from game config 103. When UpdataCount is 2, the shown price is
				// multiplied by it: a price of 1000 and a factor of 0.8 give "800". Otherwise the
				// raw price is shown, and the discount labels are filled whenever the factor is
				// not 1.
				float num = float.Parse(ExlField_GameConfig.GetArg1(103).ToString());
				if (Game.CVMgr.GoldCvStrctInfoC.UpdataCount != 2)
				{
					if (num != 1f)
					{
						if (exlRow != null)
						{
							SetGoldBtInfo(exlRow.GetRowField(ExlField_CVData.GoldPrice).ToString());
						}
						if (exlRow != null)
						{
							SetDisCountInfo(int.Parse(exlRow.GetRowField(ExlField_CVData.GoldPrice).ToString()));
						}
					}
					else if (exlRow != null)
					{
						SetGoldBtInfo(exlRow.GetRowField(ExlField_CVData.GoldPrice).ToString());
					}
				}
				else if (num != 1f)
				{
					if (exlRow != null)
					{
						float num2 = float.Parse(exlRow.GetRowField(ExlField_CVData.GoldPrice).ToString());
						SetGoldBtInfo((num2 * num).ToString());
					}
				}
				else if (exlRow != null)
				{
					SetGoldBtInfo(exlRow.GetRowField(ExlField_CVData.GoldPrice).ToString());
				}
				// Runs after the price is written because SetNeedItem parses GoldNumLa.
				SetNeedItem(exlRow);
			}
			else
			{
				// Non-gold upgrades hide the item group and show the next CV's product price.
				SetBuyCvAnr();
				SetGoodIdTex(_UpCvID);
			}
		}
		else
		{
			// Buy and new-buy titles differ; both hide the item group and price the CV itself.
			SliderAllObj.transform.localPosition = new Vector3(-15f, SliderAllObj.transform.localPosition.y, SliderAllObj.transform.localPosition.z);
			if (!_isNewBuy)
			{
				if (TopTitleLa != null)
				{
					TopTitleLa.text = ExlDataMgr.GetText(10400);
				}
			}
			else if (TopTitleLa != null)
			{
				TopTitleLa.text = ExlDataMgr.GetText(2000381);
			}
			NormalCVId = CvId;
			SetBuyCvAnr();
			SetGoodIdTex(NormalCVId);
		}
		// Must precede SetInfoShow, which refills the maxima this zeroes.
		AllSliderInit();
		if (exlRow != null)
		{
			CvIconTexture.mainTexture = GameAssetCache.LoadTexture(exlRow.GetRowField(ExlField_CVData.BodyRes_2).ToString(), true, true, true, true, true);
			CvNameTex.text = ExlDataMgr.GetTranslation(exlRow.GetRowField(ExlField_CVData.CVName).ToString());
			SetStarByQualityOld(exlRow.GetRowField(ExlField_CVData.CVQuality));
			if (_IsUpGrade)
			{
				AttributeTwoTex1.gameObject.SetActive(true);
				AttributeOneTex.gameObject.SetActive(false);
				// Upgrade and new-buy modes use the two-line special panel; a plain buy uses the
				// single line.
				SetSpecialProile(exlRow, _UpCvID, (_CurInfo == null) ? 1 : _CurInfo.colorQuality, 2);
				AttributeTwoIcon1.mainTexture = GameAssetCache.LoadTexture(exlRow.GetRowField(ExlField_CVData.Special_Icon_1).ToString(), true, true, true, true, true);
				AttributeTwoIcon2.mainTexture = GameAssetCache.LoadTexture(exlRow.GetRowField(ExlField_CVData.Special_Icon_2).ToString(), true, true, true, true, true);
			}
			else if (isNewBuy)
			{
				AttributeTwoTex1.gameObject.SetActive(true);
				AttributeOneTex.gameObject.SetActive(false);
				SetSpecialProile(exlRow, CvId, 1, 2);
				AttributeTwoIcon1.mainTexture = GameAssetCache.LoadTexture(exlRow.GetRowField(ExlField_CVData.Special_Icon_1).ToString(), true, true, true, true, true);
				AttributeTwoIcon2.mainTexture = GameAssetCache.LoadTexture(exlRow.GetRowField(ExlField_CVData.Special_Icon_2).ToString(), true, true, true, true, true);
				AttributeTwoIcon1.MakePixelPerfect();
				AttributeTwoIcon2.MakePixelPerfect();
			}
			else
			{
				AttributeTwoTex1.gameObject.SetActive(false);
				AttributeOneTex.gameObject.SetActive(true);
				SetSpecialProile(exlRow, CvId, (_CurInfo == null) ? 1 : _CurInfo.colorQuality);
				AttributeOneIcon.mainTexture = GameAssetCache.LoadTexture(exlRow.GetRowField(ExlField_CVData.Special_Icon_1).ToString(), true, true, true, true, true);
				AttributeOneIcon.MakePixelPerfect();
			}
		}
		// Order matters: SetBarText turns upgrade totals into differences, and SetValueShowBar
		// divides those differences by the maxima.
		SetInfoShow();
		SetBarText();
		SetValueShowBar();
	}

	/// <summary>
	/// Writes the special-boost text for up to attCount boosts, each a translated name followed by
	/// returnValue's formatted number. With attCount 1, the first boost with a positive Num fills
	/// AttributeOneTex and returns. With 2, the first positive boost fills line one and the next
	/// fills line two. Example: Num_1 0, Num_2 500, Num_3 300 puts boost 2 on line one (num still
	/// 2) and boost 3 on line two.
	/// </summary>
	private void SetSpecialProile(ExlRow cvRow, int infoId, int colorQuality, int attCount = 1)
	{
		ExlRow qualityRow = ExlField_CVQualityNew.GetQualityRow(infoId, colorQuality);
		if (qualityRow == null)
		{
			return;
		}
		int num = attCount;
		int rowField = qualityRow.GetRowField(ExlField_CVQualityNew.SpecialBoostID_1);
		if (rowField > 0)
		{
			ExlRow rowById = ExlDataMgr.RoleBoosts.GetRowById(rowField);
			int num2 = 0;
			int num3 = 0;
			int num4 = 0;
			if (rowById != null)
			{
				num2 = rowById.GetRowField(ExlField_RoleBoosts.AttributeID);
				num3 = rowById.GetRowField(ExlField_RoleBoosts.BattleType);
				num4 = rowById.GetRowField(ExlField_RoleBoosts.ValueType);
			}
			int rowField2 = qualityRow.GetRowField(ExlField_CVQualityNew.Num_1);
			if (rowField2 > 0)
			{
				if (attCount == 1)
				{
					AttributeOneTex.text = ExlDataMgr.GetTranslation(cvRow.GetRowField(ExlField_CVData.CVSpecial).ToString()) + returnValue(num4, rowField2);
					return;
				}
				AttributeTwoTex1.text = ExlDataMgr.GetTranslation(cvRow.GetRowField(ExlField_CVData.CVSpecial).ToString()) + returnValue(num4, rowField2);
				// num counts the two-line slots still free.
				num--;
			}
		}
		int rowField3 = qualityRow.GetRowField(ExlField_CVQualityNew.SpecialBoostID_2);
		if (rowField3 > 0)
		{
			ExlRow rowById2 = ExlDataMgr.RoleBoosts.GetRowById(rowField3);
			int num5 = 0;
			int num6 = 0;
			int num7 = 0;
			if (rowById2 != null)
			{
				num5 = rowById2.GetRowField(ExlField_RoleBoosts.AttributeID);
				num6 = rowById2.GetRowField(ExlField_RoleBoosts.BattleType);
				num7 = rowById2.GetRowField(ExlField_RoleBoosts.ValueType);
			}
			int rowField4 = qualityRow.GetRowField(ExlField_CVQualityNew.Num_2);
			if (rowField4 > 0)
			{
				if (attCount == 1)
				{
					AttributeOneTex.text = ExlDataMgr.GetTranslation(cvRow.GetRowField(ExlField_CVData.CVSpecial).ToString()) + returnValue(num7, rowField4);
					return;
				}
				// num above 1 means line one is still empty.
				if (num > 1)
				{
					AttributeTwoTex1.text = ExlDataMgr.GetTranslation(cvRow.GetRowField(ExlField_CVData.CVSpecial).ToString()) + returnValue(num7, rowField4);
				}
				else
				{
					AttributeTwoTex2.text = ExlDataMgr.GetTranslation(cvRow.GetRowField(ExlField_CVData.CVSpecial_2).ToString()) + returnValue(num7, rowField4);
				}
				num--;
			}
		}
		// Stops once both lines are filled.
		if (num < 1)
		{
			return;
		}
		int rowField5 = qualityRow.GetRowField(ExlField_CVQualityNew.SpecialBoostID_3);
		if (rowField5 <= 0)
		{
			return;
		}
		ExlRow rowById3 = ExlDataMgr.RoleBoosts.GetRowById(rowField5);
		int num8 = 0;
		int num9 = 0;
		int num10 = 0;
		if (rowById3 != null)
		{
			num8 = rowById3.GetRowField(ExlField_RoleBoosts.AttributeID);
			num9 = rowById3.GetRowField(ExlField_RoleBoosts.BattleType);
			num10 = rowById3.GetRowField(ExlField_RoleBoosts.ValueType);
		}
		int rowField6 = qualityRow.GetRowField(ExlField_CVQualityNew.Num_3);
		if (rowField6 > 0)
		{
			if (attCount == 1)
			{
				AttributeOneTex.text = ExlDataMgr.GetTranslation(cvRow.GetRowField(ExlField_CVData.CVSpecial).ToString()) + returnValue(num10, rowField6);
				return;
			}
			if (num > 1)
			{
				AttributeTwoTex1.text = ExlDataMgr.GetTranslation(cvRow.GetRowField(ExlField_CVData.CVSpecial).ToString()) + returnValue(num10, rowField6);
			}
			else
			{
				AttributeTwoTex2.text = ExlDataMgr.GetTranslation(cvRow.GetRowField(ExlField_CVData.CVSpecial_2).ToString()) + returnValue(num10, rowField6);
			}
		}
	}

	/// <summary>
	/// Formats a boost value with NGUI colour markup. A value type of 0 gives " +val"; any other
	/// type yields an empty string.
	/// </summary>
	private string returnValue(int valueyType, int val)
	{
		if (valueyType == 0)
		{
			return "[1AFF4B] +" + val + "[-]";
		}
		if (valueyType == 0)
		{
			return "[1AFF4B]" + (float)val * 1f / 10000f * 100f + "%[-]";
		}
		return string.Empty;
	}

	/// <summary>
	/// Hides every pooled star, shows StarGridItme99, then activates qualityOld stars, names them
	/// star0, star1 and so on, and repositions the grid.
	/// </summary>
	public void SetStarByQualityOld(int qualityOld)
	{
		int num = 0;
		if (!(StarGrid == null))
		{
			SetStarsActive(false);
			StarGridItme99.gameObject.SetActive(true);
			for (int i = 0; i < qualityOld; i++)
			{
				UISprite freeStar = GetFreeStar();
				freeStar.gameObject.name = "star" + num;
				num++;
			}
			StarGrid.Reposition();
		}
	}

	/// <summary>
	/// Reuses the first inactive pooled star. The scan stops at the first empty slot, so a new star
	/// from the prefab is created under StarGrid and stored in that slot.
	/// </summary>
	private UISprite GetFreeStar()
	{
		int num = 0;
		for (int i = 0; i < _StarGridChilds.Length; i++)
		{
			num = i;
			if (_StarGridChilds[i] == null)
			{
				break;
			}
			if (!_StarGridChilds[i].gameObject.activeSelf)
			{
				_StarGridChilds[i].gameObject.SetActive(true);
				return _StarGridChilds[i];
			}
		}
		if (_StarPrefab == null)
		{
			// The prefab is loaded once and cached for later calls.
			_StarPrefab = GameAssetCache.LoadPrefab("Prefabs/Base/CVBaseStarsPrefab", false, true, true) as GameObject;
		}
		GameObject go = NGUITools.AddChild(StarGrid.gameObject, _StarPrefab);
		if (go == null)
		{
			return null;
		}
		UISprite component = go.GetComponent<UISprite>();
		if (num > _StarGridChilds.Length - 1)
		{
			return null;
		}
		_StarGridChilds[num] = component;
		return _StarGridChilds[num];
	}

	private void SetStarsActive(bool active)
	{
		for (int i = 0; i < _StarGridChilds.Length; i++)
		{
			if (_StarGridChilds[i] != null && _StarGridChilds[i].gameObject.activeSelf != active)
			{
				_StarGridChilds[i].gameObject.SetActive(active);
			}
		}
	}

	/// <summary>
	/// Takes the CV's Goods_ID and shows the platform's formatted price on the buy label. If no
	/// product exists, it uses "$" plus the Pay column of the PayReward row with the same goods id;
	/// each match overwrites the label, so the last one wins. With no CV row, NeedGoldID keeps its
	/// previous value.
	/// </summary>
	private void SetGoodIdTex(int inputid)
	{
		ExlRow rowById = ExlDataMgr.CVData.GetRowById(inputid);
		if (rowById != null)
		{
			NeedGoldID = rowById.GetRowField(ExlField_CVData.Goods_ID).ToString();
		}
		payItemInfo = Game.PayMsg.getProductItem(NeedGoldID);
		if (payItemInfo != null)
		{
			SetGoldBtInfo(payItemInfo.GetFormat_Price(), true);
			return;
		}
		int rowCount = ExlDataMgr.PayReward.GetRowCount();
		ExlRow exlRow = null;
		for (int i = 0; i < rowCount; i++)
		{
			exlRow = ExlDataMgr.PayReward.GetRowByIndex(i);
			if (exlRow != null && NeedGoldID == exlRow.GetRowField(ExlField_Pay.Goods_ID).ToString())
			{
				SetGoldBtInfo("$" + exlRow.GetRowField(ExlField_Pay.Pay).ToString(), true);
			}
		}
	}

	/// <summary>
	/// Splits the row's comma-separated NextCVItemNum into three required counts and NextCVItemID
	/// into three item ids for the three slots. The ids are applied only when the count list had
	/// exactly three entries.
	/// </summary>
	private void SetNeedItem(ExlRow Cvline = null)
	{
		string[] array = null;
		string rowField = Cvline.GetRowField(ExlField_CVData.NextCVItemNum).ToString();
		if (rowField != null)
		{
			array = rowField.Split(',');
			if (array.Length == 3)
			{
				OneItem.NeedItemNum = int.Parse(array[0]);
				TwoItem.NeedItemNum = int.Parse(array[1]);
				ThreeItem.NeedItemNum = int.Parse(array[2]);
			}
		}
		rowField = Cvline.GetRowField(ExlField_CVData.NextCVItemID).ToString();
		string[] array2 = rowField.Split(',');
		if (rowField != null && array.Length == 3)
		{
			OneItem.InitItem(int.Parse(array2[0]));
			TwoItem.InitItem(int.Parse(array2[1]));
			ThreeItem.InitItem(int.Parse(array2[2]));
		}
		// In upgrade mode, compares the shown gold price with the player's gold and colours the
		// label to match.
		if (_IsUpGrade)
		{
			GoldFontLa.text = ExlDataMgr.GetText(3254);
			// GoldNumLa must already hold a plain numeric price, because float.Parse throws on a
			// formatted value. IsGoldlLack is true when the player has enough gold, and
			// ClickBuyBt relies on that meaning.
			if (float.Parse(GoldNumLa.text) <= (int)Singleton<Game>.Instance.ClientRoleInfo.gold)
			{
				IsGoldlLack = true;
				SetGoldBtColor();
			}
			else
			{
				IsGoldlLack = false;
				SetGoldBtColor(false);
			}
		}
	}

	/// <summary>
	/// Writes the totals with thousands separators. Speed, truck and exploration get a unit suffix
	/// text.
	/// </summary>
	private void SetBarText()
	{
		HpTex.text = GameCoinUtil.ToQianFenHaoString(NowHp);
		ArmorTex.text = GameCoinUtil.ToQianFenHaoString(NowArmor);
		SpeedTex.text = GameCoinUtil.ToQianFenHaoString(NowSpeed) + " " + ExlDataMgr.GetText(4901);
		ForceTex.text = GameCoinUtil.ToQianFenHaoString(NowForce);
		TruckTex.text = GameCoinUtil.ToQianFenHaoString(NowTruck) + " " + ExlDataMgr.GetText(4900);
		ExplorationTex.text = GameCoinUtil.ToQianFenHaoString(NowExploration) + " " + ExlDataMgr.GetText(4904);
		if (_IsUpGrade)
		{
			// Turns upgrade increments from next-CV totals into differences. Running this twice
			// without SetInfoShow in between would subtract again.
			NowAddArmor -= NowArmor;
			NowAddHp -= NowHp;
			NowAddSpeed -= NowSpeed;
			NowAddTruck -= NowTruck;
			NowAddForce -= NowForce;
			NowAddExploration -= NowExploration;
		}
		// Each increment label is shown only for a positive increment, so zero or negative changes
		// stay hidden.
		if (NowAddArmor > 0)
		{
			if (!AddArmorTex.gameObject.activeSelf)
			{
				AddArmorTex.gameObject.SetActive(true);
			}
			AddArmorTex.text = "+" + GameCoinUtil.ToQianFenHaoString(NowAddArmor);
		}
		if (NowAddHp > 0)
		{
			if (!AddHpTex.gameObject.activeSelf)
			{
				AddHpTex.gameObject.SetActive(true);
			}
			AddHpTex.text = "+" + GameCoinUtil.ToQianFenHaoString(NowAddHp);
		}
		if (NowAddSpeed > 0)
		{
			if (!AddSpeedTex.gameObject.activeSelf)
			{
				AddSpeedTex.gameObject.SetActive(true);
			}
			AddSpeedTex.text = "+" + GameCoinUtil.ToQianFenHaoString(NowAddSpeed);
		}
		if (NowAddTruck > 0)
		{
			if (!AddTruckTex.gameObject.activeSelf)
			{
				AddTruckTex.gameObject.SetActive(true);
			}
			AddTruckTex.text = "+" + GameCoinUtil.ToQianFenHaoString(NowAddTruck);
		}
		if (NowAddForce > 0)
		{
			if (!AddForceTex.gameObject.activeSelf)
			{
				AddForceTex.gameObject.SetActive(true);
			}
			AddForceTex.text = "+" + GameCoinUtil.ToQianFenHaoString(NowAddForce);
		}
		if (NowAddExploration > 0)
		{
			if (!AddExplorationTex.gameObject.activeSelf)
			{
				AddExplorationTex.gameObject.SetActive(true);
			}
			AddExplorationTex.text = "+" + GameCoinUtil.ToQianFenHaoString(NowAddExploration);
		}
	}

	/// <summary>
	/// Fractions are total over maximum. HP alone uses a config-133 exponent... both sides raised
	/// to the config 83 exponent: with NowHp 400, MaxHp 1600 and an exponent of 0.5, the fraction
	/// is 20 / 40 = 0.5. Increment fractions are linear for every stat, HP included.
	/// </summary>
	private void SetValueShowBar()
	{
		float num = float.Parse(ExlField_GameConfig.GetArg1(83));
		SliderHp = Mathf.Pow(NowHp, num) * 1f / (Mathf.Pow(MaxHp, num) * 1f);
		SliderArmor = ((float)NowArmor * 1f / (MaxArmor * 1f));
		SliderSpeed = ((float)NowSpeed * 1f / (MaxSpeed * 1f));
		SliderForce = ((float)NowForce * 1f / (MaxForce * 1f));
		SliderTruck = ((float)NowTruck * 1f / (MaxTruck * 1f));
		SliderExploration = ((float)NowExploration * 1f / (MaxExploration * 1f));
		AddSliderArmor = ((float)NowAddArmor * 1f / (MaxArmor * 1f));
		AddSliderHp = ((float)NowAddHp * 1f / (MaxHp * 1f));
		AddSliderSpeed = ((float)NowAddSpeed * 1f / (MaxSpeed * 1f));
		AddSliderTruck = ((float)NowAddTruck * 1f / (MaxTruck * 1f));
		AddSliderForce = ((float)NowAddForce * 1f / (MaxForce * 1f));
		AddSliderExploration = ((float)NowAddExploration * 1f / (MaxExploration * 1f));
	}

	private void CloseThisWorld()
	{
		WorldUIMain.Instance.CloseAllWindows();
	}

	/// <summary>
	/// Runs every frame: a countdown tick once per delayCuredTime of real time, then one slider
	/// animation step.
	/// </summary>
	private void Update()
	{
		if (Time.realtimeSinceStartup > nextCuredTime)
		{
			nextCuredTime = Time.realtimeSinceStartup + delayCuredTime;
			ResTime -= 1f;
			if (ResTime <= 0f)
			{
				timeRes = "00:00:00";
				// At zero the countdown shows zeros and all windows close.
				CloseThisWorld();
			}
			else
			{
				timeRes = ((int)ResTime).ToDayHourMinuteSecondString();
			}
			if (TimeCountLa != null)
			{
				TimeCountLa.text = timeRes;
			}
		}
		// Each slider moves 0.1 per frame toward its target and is clamped onto it when it gets
		// there. Example: from 0 toward 0.35 takes four frames (0.1, 0.2, 0.3, then 0.4 clamped to
		// 0.35). A slider already at its target steps down once and is clamped straight back.
		if (isChange && isCanChange)
		{
			if (HpSlider.value < SliderHp)
			{
				HpSlider.value += 0.1f;
				if (HpSlider.value >= SliderHp)
				{
					HpSlider.value = SliderHp;
					flag1 = true;
				}
			}
			else
			{
				HpSlider.value -= 0.1f;
				if (HpSlider.value <= SliderHp)
				{
					HpSlider.value = SliderHp;
					flag1 = true;
				}
			}
			if (ArmorSlider.value < SliderArmor)
			{
				ArmorSlider.value += 0.1f;
				if (ArmorSlider.value >= SliderArmor)
				{
					ArmorSlider.value = SliderArmor;
					flag2 = true;
				}
			}
			else
			{
				ArmorSlider.value -= 0.1f;
				if (ArmorSlider.value <= SliderArmor)
				{
					ArmorSlider.value = SliderArmor;
					flag2 = true;
				}
			}
			if (SpeedSlider.value < SliderSpeed)
			{
				SpeedSlider.value += 0.1f;
				if (SpeedSlider.value >= SliderSpeed)
				{
					SpeedSlider.value = SliderSpeed;
					flag3 = true;
				}
			}
			else
			{
				SpeedSlider.value -= 0.1f;
				if (SpeedSlider.value <= SliderSpeed)
				{
					SpeedSlider.value = SliderSpeed;
					flag3 = true;
				}
			}
			if (ExplorationSlider.value < SliderExploration)
			{
				ExplorationSlider.value += 0.1f;
				if (ExplorationSlider.value >= SliderExploration)
				{
					ExplorationSlider.value = SliderExploration;
					flag4 = true;
				}
			}
			else
			{
				ExplorationSlider.value -= 0.1f;
				if (ExplorationSlider.value <= SliderExploration)
				{
					ExplorationSlider.value = SliderExploration;
					flag4 = true;
				}
			}
			if (ForceSlider.value < SliderForce)
			{
				ForceSlider.value += 0.1f;
				if (ForceSlider.value >= SliderForce)
				{
					ForceSlider.value = SliderForce;
					flag5 = true;
				}
			}
			else
			{
				ForceSlider.value -= 0.1f;
				if (ForceSlider.value <= SliderForce)
				{
					ForceSlider.value = SliderForce;
					flag5 = true;
				}
			}
			if (TruckSlider.value < SliderTruck)
			{
				TruckSlider.value += 0.1f;
				if (TruckSlider.value >= SliderTruck)
				{
					TruckSlider.value = SliderTruck;
					flag6 = true;
				}
			}
			else
			{
				TruckSlider.value -= 0.1f;
				if (TruckSlider.value <= SliderTruck)
				{
					TruckSlider.value = SliderTruck;
					flag6 = true;
				}
			}
			// Once all six have arrived, animation stops and each increment fraction is drawn
			// through AddValue with the same -16 offset.
			if (flag1 && flag2 && flag3 && flag4 && flag5 && flag6)
			{
				isChange = false;
				ArmorSlider.SetAddValueOffset(-16f);
				ArmorSlider.AddValue(AddSliderArmor);
				HpSlider.SetAddValueOffset(-16f);
				HpSlider.AddValue(AddSliderHp);
				SpeedSlider.SetAddValueOffset(-16f);
				SpeedSlider.AddValue(AddSliderSpeed);
				TruckSlider.SetAddValueOffset(-16f);
				TruckSlider.AddValue(AddSliderTruck);
				ForceSlider.SetAddValueOffset(-16f);
				ForceSlider.AddValue(AddSliderForce);
				ExplorationSlider.SetAddValueOffset(-16f);
				ExplorationSlider.AddValue(AddSliderExploration);
			}
		}
	}

	/// <summary>
	/// Hides the upgrade item group for product-priced offers.
	/// </summary>
	private void SetBuyCvAnr()
	{
		if (ItemGropObj.activeSelf)
		{
			ItemGropObj.SetActive(false);
		}
	}

	private void SetUpdataCvAnr()
	{
		if (!ItemGropObj.activeSelf)
		{
			ItemGropObj.SetActive(true);
		}
	}

	/// <summary>
	/// Non-new offers need the CV state to be 0, 1 or 2. An active buy time starts a platform
	/// purchase. An active upgrade time either sends a gold upgrade (BuyType 1) or starts a
	/// platform purchase. New buys only purchase while the countdown is above zero.
	/// </summary>
	public void ClickBuyBt()
	{
		if (!isNewBuy)
		{
			int cVStateByInfoId = Game.CVMgr.GetCVStateByInfoId(NormalCVId);
			if (cVStateByInfoId == 0 || cVStateByInfoId == 1 || cVStateByInfoId == 2)
			{
				if (Game.CVMgr.GoldCvStrctInfoC.GoldBuyTime > 0)
				{
					if (payItemInfo != null)
					{
						SdkforWin.ThroughArgs(payItemInfo.GetProductID());
					}
					else
					{
						SdkforWin.ThroughArgs(NeedGoldID);
					}
				}
				else if (Game.CVMgr.GoldCvStrctInfoC.GoldUpGradeTime > 0)
				{
					if (Game.CVMgr.GoldCvStrctInfoC.BuyType == 1)
					{
						// IsGoldlLack is set by SetNeedItem; returning here keeps the window open.
						if (!IsGoldlLack)
						{
							Singleton<MessageTotalMgr>.Instance.PushMessage(-10100);
							return;
						}
						int num = 0;
						// Finds the produceId of the owned CV with this info id; the last match
						// wins, and 0 means none was found.
						for (int i = 0; i < Game.CVMgr.CVInfoList.Count; i++)
						{
							if (Game.CVMgr.CVInfoList[i].infoId == NormalCVId)
							{
								num = Game.CVMgr.CVInfoList[i].produceId;
							}
						}
						if (num == 0)
						{
							Singleton<MessageTotalMgr>.Instance.PushMessage(-13115);
						}
						else
						{
							GameSendMsg.C2SUpGradeCV(num);
						}
					}
					else if (payItemInfo != null)
					{
						SdkforWin.ThroughArgs(payItemInfo.GetProductID());
					}
					else
					{
						SdkforWin.ThroughArgs(NeedGoldID);
					}
				}
			}
			else
			{
				Singleton<MessageTotalMgr>.Instance.PushMessage(-19320);
			}
		}
		else if (ResTime > 0f)
		{
			if (payItemInfo != null)
			{
				SdkforWin.ThroughArgs(payItemInfo.GetProductID());
			}
			else
			{
				SdkforWin.ThroughArgs(NeedGoldID);
			}
		}
		// Closes the window on every path that gets here, whether or not a purchase started.
		DelObj();
	}

	private void DelObj()
	{
		WorldUIMain.Instance.CloseWindowsBase();
	}

	/// <summary>
	/// Shows either the product-price label or the gold caption and amount, never both.
	/// </summary>
	private void SetGoldBtShow(bool isBuy = true)
	{
		if (isBuy)
		{
			if (!BuyCvBtTex.gameObject.activeSelf)
			{
				BuyCvBtTex.gameObject.SetActive(true);
			}
			if (GoldFontLa.gameObject.activeSelf)
			{
				GoldFontLa.gameObject.SetActive(false);
			}
			if (GoldNumLa.gameObject.activeSelf)
			{
				GoldNumLa.gameObject.SetActive(false);
			}
		}
		else
		{
			if (BuyCvBtTex.gameObject.activeSelf)
			{
				BuyCvBtTex.gameObject.SetActive(false);
			}
			if (!GoldFontLa.gameObject.activeSelf)
			{
				GoldFontLa.gameObject.SetActive(true);
			}
			if (!GoldNumLa.gameObject.activeSelf)
			{
				GoldNumLa.gameObject.SetActive(true);
			}
		}
	}

	/// <summary>
	/// isGoodid sends the text to the product-price label; otherwise it goes to the gold amount
	/// that SetNeedItem parses.
	/// </summary>
	private void SetGoldBtInfo(string btGoldString, bool isGoodid = false)
	{
		if (isGoodid)
		{
			BuyCvBtTex.text = btGoldString;
		}
		else
		{
			GoldNumLa.text = btGoldString;
		}
	}

	/// <summary>
	/// Applies one colour to both gold labels when IsNorom is true and another when false;
	/// SetNeedItem passes false when gold falls short.
	/// </summary>
	private void SetGoldBtColor(bool IsNorom = true)
	{
		Color lhs;
		if (IsNorom)
		{
			lhs = new Color(0f, 0.36862746f, 0.10980392f);
			GoldNumLa.color = lhs;
			GoldFontLa.color = lhs;
		}
		else
		{
			lhs = new Color(1f, 0.3254902f, 0.3254902f);
			GoldNumLa.color = lhs;
			GoldFontLa.color = lhs;
		}
	}

	/// <summary>
	/// Fills the discount labels: NoPriceLa gets the price multiplied by the config 103 factor and
	/// PriceLa the raw price, so 1000 with a factor of 0.8 shows 800 and 1000.
	/// </summary>
	private void SetDisCountInfo(int _pirce)
	{
		PriceTitleLa.text = ExlDataMgr.GetText(10415);
		NoPriceLa.text = (_pirce * float.Parse(ExlField_GameConfig.GetArg1(103).ToString())).ToString();
		PriceLa.text = _pirce.ToString();
	}

	/// <summary>
	/// Shows or hides DisCountObj and does nothing when it is not assigned.
	/// </summary>
	private void IsShowDiscount(bool isShow = false)
	{
		if (!(DisCountObj != null))
		{
			return;
		}
		if (isShow)
		{
			if (!DisCountObj.activeSelf)
			{
				DisCountObj.SetActive(true);
			}
		}
		else if (DisCountObj.activeSelf)
		{
			DisCountObj.SetActive(false);
		}
	}
}
