/*
 * Shows the detail view for one carrier, with six attribute values that each have a slider and a
 * bonus label. Init caches the server record and static row and clears the view. It then computes
 * each attribute's value and slider target as a fraction of the row's maximum, adds flat bonuses
 * from the quality row's boosts, and fills the icon, texts, special attributes and experience.
 * SetDesActive(true) recomputes the same data and starts the animation. Update then moves every
 * slider toward its target and, once all six arrive, adds the bonus fractions on top. Deactivating
 * stops the animation and clears everything.
 */
using UnityEngine;

public class CVDesPanel : MonoBehaviour {

	public UITexture CVDesHeadIcon;
	public UILabel CVDesNameLabel;
	public UILabel CVDesLabel;
	public UILabel CVLvLabel;
	public CVBaseAttributeMgrUI BaseAttributeMgrUI;

	//显示基本属性
	public UILabel CVDesExpLabel;

	public UILabel HealthAttLab;
	public UISlider HealthSlider;
	public UILabel HealthAddAttLab;

	public UILabel DefValueLabel;
	public UISlider DefSlider;
	public UILabel DefAddValueLabel;

	public UILabel SpeedValueLabel;
	public UISlider SpeedSlider;
	public UILabel SpeedAddValueLabel;

	public UILabel ZhiHuiLiValueLab;
	public UISlider ZhiHuiLiSlider;
	public UILabel ZhiHuiLiAddValueLab;

	public UILabel LoadValueLabel;
	public UISlider LoadSlider;
	public UILabel LoadAddValueLabel;

	public UILabel GatherValueLabel;
	public UISlider GatherSlider;
	public UILabel GatherAddValueLabel;

	private int curCVProduceId;
	private int curCVInfoId;
	private int curCVQuality;

	/// <summary>
	/// Each value field is a slider target as a fraction of its _Max, and each add field is the
	/// bonus fraction applied after the animation ends.
	/// </summary>
	private float HealthValue;
	private float HealthAddValue;
	private int Health_Max;
	
	private float DefValue;
	private float DefAddValue;
	private int Def_Max;

	private float SpeedValue;
	private float SpeedAddValue;
	private int Speed_Max;

	private float ZhiHuiValue;
	private float ZhiHuiAddValue;
	private int ZhiHui_Max;

	private float LoadValue;
	private float LoadAddValue;
	private int Load_Max;

	private float GatherValue;
	private float GatherAddValue;
	private int Gather_Max;

	private ExlRow curCVLine;
	private int curCVLv;
	private long curCVExp;

	//记录网络请求数据
	private net_pb.S2CAirCraftCarrier curCVInfo;

	/// <summary>
	/// One flag per slider marks it as having reached its target, in Update's order: health, def,
	/// speed, gather, zhihui, load.
	/// </summary>
	private bool flag1 = false;
	private bool flag2 = false;
	private bool flag3 = false;
	private bool flag4 = false;
	private bool flag5 = false;
	private bool flag6 = false;

	/// <summary>
	/// Gates the animation in Update; only SetDesActive(true) sets it, so Init alone leaves the
	/// sliders at 0.
	/// </summary>
	private bool isChange = false;
	
	void Start()
	{

	}

	public void Init(net_pb.S2CAirCraftCarrier cvInfo)
	{
		curCVInfo = cvInfo;

		curCVLine = ExlDataMgr.CVData.GetRowById(cvInfo.infoId);
		curCVLv = cvInfo.level;
		curCVExp = cvInfo.exp;
		curCVQuality = (int)curCVLine.GetRowField(ExlField_CVData.CVQuality);

		// The clear must come first, and SetCVAttribute must run before SetAddProfileValue,
		// because the bonus fractions divide by the _Max fields set there.
		SetCVNullData();

		SetCVAttribute();

		SetAddProfileValue();

		SetDesPanel();
	}

	//保存航母属性
	void SetCVAttribute()
	{
		if( CVLvLabel != null )
		{
			CVLvLabel.text = curCVLv.ToString();
		}

		int hp = Game.CVMgr.GetCVBaseHpByCvId(curCVInfo);
		// When no quality row is found, every attribute below uses only its level-based value.
		ExlRow quality_cur = ExlField_CVQualityNew.GetQualityRow(curCVInfo.infoId,curCVInfo.colorQuality);
		Health_Max = int.Parse(curCVLine.GetRowField(ExlField_CVData.CV_HP_Z).ToString());
		HealthAttLab.text = GameCoinUtil.ToQianFenHaoString(hp);
		// Health fill is curved by a config exponent; for example, with exponent 0.5, 2500 of
		// 10000 gives 50 / 100 = 0.5 instead of the linear 0.25.
		float val = float.Parse(ExlField_GameConfig.GetArg1(83));
		HealthValue = Mathf.Pow(hp * 1.0f , val) / (Mathf.Pow(Health_Max * 1.0f , val));

		// Each remaining attribute is its level value plus the quality row's flat amount, shown
		// over a linear fill; for example, def 300 of 1200 gives 0.25.
		int def = ExlField_CVData.GetDefRealValue(curCVInfo.infoId , curCVInfo.level);
		if( quality_cur != null )
		{
			def = def + (int)quality_cur.GetRowField(ExlField_CVQualityNew.CVDef_Z);
		}
		DefValueLabel.text = GameCoinUtil.ToQianFenHaoString(def);
		Def_Max = (int)curCVLine.GetRowField(ExlField_CVData.CVDef_Z);
		DefValue = def * 1.0f/(Def_Max * 1.0f);

		int speed = ExlField_CVData.GetSpeedRealValue(curCVInfo.infoId , curCVInfo.level);
		if( quality_cur != null )
		{
			speed = speed + (int)quality_cur.GetRowField(ExlField_CVQualityNew.Speed_Z);
		}
		// A localized unit text is appended after the number.
		SpeedValueLabel.text = GameCoinUtil.ToQianFenHaoString(speed) + " " + ExlDataMgr.GetText(4901);
		Speed_Max = (int)curCVLine.GetRowField(ExlField_CVData.Speed_Z);
		SpeedValue = speed * 1.0f/(Speed_Max * 1.0f);

		int zhihui = ExlField_CVData.GetCommandRealValue(curCVInfo.infoId , curCVInfo.level);
		if( quality_cur != null )
		{
			zhihui = zhihui + (int)quality_cur.GetRowField(ExlField_CVQualityNew.Command_Z);
		}
		ZhiHuiLiValueLab.text = GameCoinUtil.ToQianFenHaoString(zhihui);
		ZhiHui_Max = (int)curCVLine.GetRowField(ExlField_CVData.Command_Z);
		ZhiHuiValue = zhihui * 1.0f/(ZhiHui_Max * 1.0f);

		int load = ExlField_CVData.GetLoadRealValue(curCVInfo.infoId , curCVInfo.level);
		if( quality_cur != null )
		{
			load = load + (int)quality_cur.GetRowField(ExlField_CVQualityNew.Cargo_Z);
		}
		LoadValueLabel.text = GameCoinUtil.ToQianFenHaoString(load) + " " + ExlDataMgr.GetText(4900);
		Load_Max = (int)curCVLine.GetRowField(ExlField_CVData.Cargo_Z);
		LoadValue = load * 1.0f/(Load_Max * 1.0f);

		int gather = ExlField_CVData.GetGatherRealValue(curCVInfo.infoId , curCVInfo.level);
		if( quality_cur != null )
		{
			gather = gather + (int)quality_cur.GetRowField(ExlField_CVQualityNew.Gather_Z);
		}
		GatherValueLabel.text = GameCoinUtil.ToQianFenHaoString(gather) + " " + ExlDataMgr.GetText(4904);
		Gather_Max = (int)curCVLine.GetRowField(ExlField_CVData.Gather_Z);
		GatherValue = gather * 1.0f/(Gather_Max * 1.0f);
	}

	void SetDesPanel()
	{
		if( curCVLine != null )
		{
			string HeadRes = curCVLine.GetRowField(ExlField_CVData.HeadRes).ToString();
			CVDesHeadIcon.mainTexture = GameAssetCache.LoadTexture(HeadRes);
			CVDesNameLabel.text = ExlDataMgr.GetTranslation(curCVLine.GetRowField(ExlField_CVData.CVName).ToString()) + ExlDataMgr.GetText(5018);
			CVDesLabel.text = ExlDataMgr.GetTranslation(curCVLine.GetRowField(ExlField_CVData.CVDescription).ToString());

			if( BaseAttributeMgrUI != null )
			{
				// Values of 0 or below are raised to 1 on the stored record itself, so later
				// quality lookups in SetCVAttribute and SetAddProfileValue see 1.
				if( curCVInfo.colorQuality <= 0 ) curCVInfo.colorQuality = 1;
				ExlRow quality_cur = ExlField_CVQualityNew.GetQualityRow(curCVInfo.infoId , curCVInfo.colorQuality);
				// The same quality row is passed for both row arguments.
				BaseAttributeMgrUI.InitSpecialAttribute(curCVInfo, quality_cur, quality_cur);
			}

			long LvMaxExp = ExlField_CVLevel.GetMaxExpByLv(curCVQuality, curCVLv);
			// Shown as current experience over the cap for this quality and level.
			CVDesExpLabel.text = GameCoinUtil.ToQianFenHaoString(curCVExp) + "/" + GameCoinUtil.ToQianFenHaoString(LvMaxExp);
		}
	}

	private void SetAddProfileValue()
	{
		ExlRow quality_cur = ExlField_CVQualityNew.GetQualityRow(curCVInfo.infoId , curCVInfo.colorQuality);
		if( quality_cur == null ) return; 
		int BoostId_Head_1 = (int)quality_cur.GetRowField(ExlField_CVQualityNew.SpecialBoostID_1);
		int ValueType_Head_1 = (int)0;
		if( BoostId_Head_1 > 0 )
		{
			ExlRow RoleBoosts_1 = ExlDataMgr.RoleBoosts.GetRowById(BoostId_Head_1);
			int attributeId_1 = 0;
			int battleType_1 = 0;
			if( RoleBoosts_1 != null )
			{
				attributeId_1 = (int)RoleBoosts_1.GetRowField(ExlField_RoleBoosts.AttributeID);
				battleType_1 = (int)RoleBoosts_1.GetRowField(ExlField_RoleBoosts.BattleType);

				ValueType_Head_1 = (int)RoleBoosts_1.GetRowField(ExlField_RoleBoosts.ValueType);
			}
			if( battleType_1 ==4 || battleType_1 == 6 )
			{
				int Num_1 = (int)quality_cur.GetRowField(ExlField_CVQualityNew.Num_1);
				if( ValueType_Head_1 != 1 )
				{
					AddValueByAttId( attributeId_1, Num_1);
				}
			}
		}


		int BoostId_Head_2 = (int)quality_cur.GetRowField(ExlField_CVQualityNew.SpecialBoostID_2);
		int ValueType_Head_2 = (int)0;
		if( BoostId_Head_2 > 0 )
		{
			ExlRow RoleBoosts_2 = ExlDataMgr.RoleBoosts.GetRowById(BoostId_Head_2);
			int attributeId_2 = 0;
			int battleType_2 = 0;
			if( RoleBoosts_2 != null )
			{
				attributeId_2 = (int)RoleBoosts_2.GetRowField(ExlField_RoleBoosts.AttributeID);
				battleType_2 = (int)RoleBoosts_2.GetRowField(ExlField_RoleBoosts.BattleType);

				ValueType_Head_2 = (int)RoleBoosts_2.GetRowField(ExlField_RoleBoosts.ValueType);
			}
			if( battleType_2 ==4 || battleType_2 == 6)
			{
				int Num_2 = (int)quality_cur.GetRowField(ExlField_CVQualityNew.Num_2);
				if( ValueType_Head_2 != 1 )
				{
					AddValueByAttId(attributeId_2, Num_2);
				}
			}
		}

		int BoostId_Head_3 = (int)quality_cur.GetRowField(ExlField_CVQualityNew.SpecialBoostID_3);
		int ValueType_Head_3 = (int)0;
		// Unlike the first two slots, this one is looked up without an id check; a missing row
		// leaves the battle type at 0, so nothing is added.
		ExlRow RoleBoosts_3 = ExlDataMgr.RoleBoosts.GetRowById(BoostId_Head_3);
		int attributeId_3 = 0;
		int battleType_3 = 0;
		if( RoleBoosts_3 != null )
		{
			attributeId_3 = (int)RoleBoosts_3.GetRowField(ExlField_RoleBoosts.AttributeID);
			battleType_3 = (int)RoleBoosts_3.GetRowField(ExlField_RoleBoosts.BattleType);

			ValueType_Head_3 = (int)RoleBoosts_3.GetRowField(ExlField_RoleBoosts.ValueType);
		}
		if( battleType_3 ==4 || battleType_3 == 6)
		{
			int Num_3 = (int)quality_cur.GetRowField(ExlField_CVQualityNew.Num_3);
			if( ValueType_Head_3 != 1 )
			{
				AddValueByAttId(attributeId_3, Num_3);
			}
		}
	}

	/// <summary>
	/// Maps attribute ids 2, 3, 4, 5, 11 and 12 to def, health, speed, load, zhihui and gather, and
	/// ignores other ids. Bonuses are linear even for health, so 200 against Def_Max 1000 gives 0.2
	/// and the label "+ 200". A second boost on the same attribute replaces the first one.
	/// </summary>
	private void AddValueByAttId(int attributeId, int val)
	{
		switch( attributeId )
		{
		case 2:
			DefAddValue = val * 1.0f / (Def_Max * 1.0f);
			DefAddValueLabel.text = "+ " + val;
			break;
		case 3:
			HealthAddValue = val * 1.0f / (Health_Max * 1.0f);
			HealthAddAttLab.text = "+ " + val;
			break;
		case 4:
			SpeedAddValue = val * 1.0f / (Speed_Max * 1.0f);
			SpeedAddValueLabel.text = "+ " + val;
			break;
		case 5:
			LoadAddValue = val * 1.0f / (Load_Max * 1.0f);
			LoadAddValueLabel.text = "+ " + val;
			break;
		case 11:
			ZhiHuiAddValue = val * 1.0f / (ZhiHui_Max * 1.0f);
			ZhiHuiLiAddValueLab.text = "+ " + val;
			break;
		case 12:
			GatherAddValue = val * 1.0f / (Gather_Max * 1.0f);
			GatherAddValueLabel.text = "+ " + val;
			break;
		}
	}

	/// <summary>
	/// Clears the flags, bonus fractions, labels and sliders, so the next animation starts from
	/// zero.
	/// </summary>
	private void SetCVNullData()
	{
		flag1 = false;
		flag2 = false;
		flag3 = false;
		flag4 = false;
		flag5 = false;
		flag6 = false;
		
		DefAddValue = 0;
		HealthAddValue = 0;
		SpeedAddValue = 0;
		LoadAddValue = 0;
		ZhiHuiAddValue = 0;
		GatherAddValue = 0;
		
		DefAddValueLabel.text = string.Empty;
		HealthAddAttLab.text = string.Empty;
		SpeedAddValueLabel.text = string.Empty;
		LoadAddValueLabel.text = string.Empty;
		ZhiHuiLiAddValueLab.text = string.Empty;
		GatherAddValueLabel.text = string.Empty;

		HealthAttLab.text = string.Empty;
		HealthSlider.value = 0;
		HealthAddAttLab.text = string.Empty;

		DefValueLabel.text = string.Empty;
		DefSlider.value = 0;
		DefAddValueLabel.text = string.Empty;

		SpeedValueLabel.text = string.Empty;
		SpeedSlider.value = 0;
		SpeedAddValueLabel.text = string.Empty;

		ZhiHuiLiValueLab.text = string.Empty;
		ZhiHuiLiSlider.value = 0;
		ZhiHuiLiAddValueLab.text = string.Empty;

		LoadValueLabel.text = string.Empty;
		LoadSlider.value = 0;
		LoadAddValueLabel.text = string.Empty;

		GatherValueLabel.text = string.Empty;
		GatherSlider.value = 0;
		GatherAddValueLabel.text = string.Empty;
	}

	void Update()
	{
		// Each slider moves 0.1 per frame and is clamped on overshoot; a target of 0.25 from 0
		// goes 0.1, 0.2, then 0.25. A slider already equal to its target takes the else branch,
		// drops 0.1 and is clamped back in the same frame.
		if( isChange )
		{
			if( HealthSlider.value < HealthValue )
			{
				HealthSlider.value += 0.1f;
				if( HealthSlider.value >= HealthValue )
				{
					HealthSlider.value = HealthValue;
					flag1 = true;
				}
			}
			else
			{
				HealthSlider.value -= 0.1f;
				if( HealthSlider.value <= HealthValue )
				{
					HealthSlider.value = HealthValue;
					flag1 = true;
				}
			}

			if( DefSlider.value < DefValue )
			{
				DefSlider.value += 0.1f;
				if( DefSlider.value >= DefValue )
				{
					DefSlider.value = DefValue;
					flag2 = true;
				}
			}
			else
			{
				DefSlider.value -= 0.1f;
				if( DefSlider.value <= DefValue )
				{
					DefSlider.value = DefValue;
					flag2 = true;
				}
			}

			if( SpeedSlider.value < SpeedValue )
			{
				SpeedSlider.value += 0.1f;
				if( SpeedSlider.value >= SpeedValue )
				{
					SpeedSlider.value = SpeedValue;
					flag3 = true;
				}
			}
			else
			{
				SpeedSlider.value -= 0.1f;
				if( SpeedSlider.value <= SpeedValue )
				{
					SpeedSlider.value = SpeedValue;
					flag3 = true;
				}
			}

			if( GatherSlider.value < GatherValue )
			{
				GatherSlider.value += 0.1f;
				if( GatherSlider.value >= GatherValue )
				{
					GatherSlider.value = GatherValue;
					flag4 = true;
				}
			}
			else
			{
				GatherSlider.value -= 0.1f;
				if( GatherSlider.value <= GatherValue )
				{
					GatherSlider.value = GatherValue;
					flag4 = true;
				}
			}

			if( ZhiHuiLiSlider.value < ZhiHuiValue )
			{
				ZhiHuiLiSlider.value += 0.1f;
				if( ZhiHuiLiSlider.value >= ZhiHuiValue )
				{
					ZhiHuiLiSlider.value = ZhiHuiValue;
					flag5 = true;
				}
			}
			else
			{
				ZhiHuiLiSlider.value -= 0.1f;
				if( ZhiHuiLiSlider.value <= ZhiHuiValue )
				{
					ZhiHuiLiSlider.value = ZhiHuiValue;
					flag5 = true;
				}
			}

			if( LoadSlider.value < LoadValue )
			{
				LoadSlider.value += 0.1f;
				if( LoadSlider.value >= LoadValue )
				{
					LoadSlider.value = LoadValue;
					flag6 = true;
				}
			}
			else
			{
				LoadSlider.value -= 0.1f;
				if( LoadSlider.value <= LoadValue )
				{
					LoadSlider.value = LoadValue;
					flag6 = true;
				}
			}

			// The flags stay set until SetCVNullData clears them, so the bonuses are added only
			// once per run.
			if( flag1 && flag2 && flag3 && flag4 && flag5 && flag6 )
			{
				isChange = false;
				DefSlider.AddValue(DefAddValue);
				HealthSlider.AddValue(HealthAddValue);
				SpeedSlider.AddValue(SpeedAddValue);
				LoadSlider.AddValue(LoadAddValue);
				ZhiHuiLiSlider.AddValue(ZhiHuiAddValue);
				GatherSlider.AddValue(GatherAddValue);
			}
		}
	}

	public void SetDesActive(bool isActive)
	{
		// Activation recomputes every target, and the sliders start from whatever values they
		// hold.
		gameObject.SetActive(isActive);
		if( isActive )
		{
			SetCVAttribute();
			SetAddProfileValue();
			SetDesPanel();
			isChange = true;
		}
		else
		{
			isChange = false;
			SetCVNullData();
		}
	}

	private void HideDes() // 2015-9-8該方法沒有地方使用了
	{
		SetDesActive(false);
	}
}
