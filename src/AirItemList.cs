/*
 * Shows one aircraft as a list cell. Init reads the plane's table row to set the icon, stars,
 * quality colour and level, then marks the cell with its formation number and with an upgrade or
 * quality-up marker. While enabled, the cell recomputes that marker on every item or resource
 * update. The marker state (0 none, 1 upgrade, 2 quality-up) is kept in BtnState and passed to the
 * info window that ClickRadioBtn opens.
 */
using UnityEngine;
using net_pb;

public class AirItemList : MonoBehaviour
{
	public UITexture FJIcon;
	public UISprite   QualitySpr;

	public UILabel  Level;
	public UISprite AirDot;
	public UISprite QualityLineSpr;
	public UISprite State;
	public GameObject Effect;
	public  UISprite BianduiSpr;
	public UILabel BianduiLabel;

	public TweenPosition Tp;

	/// <summary>
	/// When the upgrade marker replaces the quality-up marker, the tween is switched off and its
	/// target is put back to this position.
	/// </summary>
	private Vector3 TpPosition = new Vector3(-108f, 48f, 0f);


	[HideInInspector]
	public int ProduceId;
	private ExlRow AirRow;
	private PBPlaneInfo curPlaneInfo;
	private PBItem airItem;
	private bool IsOnAC;
	private int BtnState = 0;

	/// <summary>
	/// AirRow is dereferenced right away, so callers must pass a row even though it defaults to
	/// null. SetQualityAndUp runs last because it reads the airItem stored above.
	/// </summary>
	public void Init(PBItem airItem, PBPlaneInfo plane, ExlRow AirRow = null, bool isonac = false)
	{
		ProduceId = airItem.plane.produce_id;
		BtnState = 0;
		State.gameObject.SetActive(false);
		IsOnAC = isonac;
		this.airItem = airItem;
		curPlaneInfo = plane;
		this.AirRow = AirRow;
		FJIcon.mainTexture = GameAssetCache.LoadTexture(ExlField_AirPlane.GetRes((int)AirRow.GetRowField(ExlField_AirPlane.PlaneID)));

		// MakePixelPerfect first resets the widget to the texture's native size, and the 0.8 scale
		// is then applied on top of that.
		FJIcon.MakePixelPerfect();
		FJIcon.transform.localScale = new Vector3(0.8f,0.8f,0.8f);

		QualitySpr.spriteName = Game.DockMgr.GetqualityIcon((int)AirRow.GetRowField(ExlField_AirPlane.PlaneQuality));

		QualitySpr.gameObject.SetActive(false);

		int Star = (int)AirRow.GetRowField(ExlField_AirPlane.PlaneStart);
		PlaneStarsManager.AddPlanStars(Star, 28, gameObject, new Vector2(0, -86.52f), 1, PlaneStarsManager.AlignType.Center);

		QualityLineSpr.spriteName = "FJ-zhanshikuangdi_hui";
		QualityLineSpr.color =  GetqualityLineIcon((int)AirRow.GetRowField(ExlField_AirPlane.PlaneQuality));

		Level.color = GetqualityLineIcon((int)AirRow.GetRowField(ExlField_AirPlane.PlaneQuality));

		Level.text = ExlDataMgr.GetText(2000173) + airItem.plane.level;

		setBianDui();

		SetQualityAndUp();

	}


	void OnEnable()
	{
		Game.Instance.ItemUpdate += new Game.OnS2CItemUpdate(ItemS2CUpdate);
		Game.Instance.OnResourceUpdate += OnResourceUpdate;
	}

	void OnDisable()
	{
		// A new delegate built from the same instance and method compares equal, so this removes
		// the handler that OnEnable added.
		Game.Instance.ItemUpdate -= new Game.OnS2CItemUpdate(ItemS2CUpdate);
		Game.Instance.OnResourceUpdate -= OnResourceUpdate;
	}

	void ItemS2CUpdate(int itemid)
	{
		SetQualityAndUp();
	}
	
	void OnResourceUpdate(int type)
	{
		SetQualityAndUp();
	}
	
	/// <summary>
	/// Quality-up is checked before upgrade, so only one marker shows. If neither applies, State
	/// is hidden and BtnState goes back to 0.
	/// </summary>
	void SetQualityAndUp()
	{
		if(airItem == null)
		{
			return;
		}
			
		// Quality-up also needs the aircraft factory at level 6 or higher. At level 5, an item
		// that could quality-up falls through to the upgrade check instead.
		if(AirQuality.CanQualityUp(airItem,true) && (Game.CityMgr.BuildLevel(BuildingType.AircraftFactory) >= 6))
		{
			BtnState = 2;
			State.gameObject.SetActive(true);
			State.spriteName = "DL-shengpinzhi";
			Tp.enabled = true;
		}
		else if(AirUpgrade.CanUpgraade(airItem,true))    //是否可以升级
		{
			// While UIGuideMgr.gettype() is true, BtnState keeps its earlier value, although the
			// upgrade marker still shows.
			if(!UIGuideMgr.gettype())
			{
				BtnState = 1;
			}
			State.gameObject.SetActive(true);
			State.spriteName = "DL-shengji";
			Tp.enabled = false;
			Tp.transform.localPosition = TpPosition;
		}
		else
		{
			BtnState = 0;
			State.gameObject.SetActive(false);
		}
	}


	void setBianDui() 
	{

		// This stays 0 if no carrier's battle planes hold this produce id. If several entries
		// match, the last one scanned wins. A ProduceId of 0 never matches.
		int FormationID = 0;

		for (int i = 0; i < Game.CVMgr.CVInfoList.Count; i++)
		{
			if(Game.CVMgr.CVInfoList[i].battlePlane != null)
			{
				for (int j = 0; j < Game.CVMgr.CVInfoList[i].battlePlane.Count; j++)
				{
					if(Game.CVMgr.CVInfoList[i].battlePlane[j].info != null)
					{
						if(ProduceId != 0 && Game.CVMgr.CVInfoList[i].battlePlane[j].info.produce_id == ProduceId)
						{
							FormationID = Game.CVMgr.CVInfoList[i].formationId;
						}
					}
				}
			}
		}

		if(BianduiSpr != null)
		{
			BianduiSpr.gameObject.SetActive(true);
		}

		// Only a positive id shows the sprite and its number. Otherwise the sprite is hidden, and
		// the label keeps whatever text it had before.
		if (FormationID > 0)
		{
			if(BianduiSpr != null)
			{
				BianduiSpr.gameObject.SetActive(true);
			}


			if(BianduiLabel != null)
			{
				BianduiLabel.text = FormationID.ToString();
			}
		}
		else
		{

			if(BianduiSpr != null)
			{
				BianduiSpr.gameObject.SetActive(false);
			}
		}
	}

	/// <summary>
	/// Maps quality 1 to 5 to the frame and level colour, and any other value to white. For
	/// example, 3 gives (123, 207, 255) / 255.
	/// </summary>
	public static Color GetqualityLineIcon(int quality)
	{
		Color QualityLineColor = Color.white;
		
		switch(quality)
		{
		case 1:
			QualityLineColor = new Color(255f/255f,255f/255f,255f/255f);
			break;
		case 2:
			QualityLineColor = new Color(155f/255f,255f/255f,124f/255f);
			break;
		case 3:
			QualityLineColor = new Color(123f/255f,207f/255f,255f/255f);
			break;
		case 4:
			QualityLineColor = new Color(255f/255f,122f/255f,228f/255f);
			break;
		case 5:
			QualityLineColor = new Color(255f/255f,231f/255f,69f/255f);
			break;
		}
		
		return QualityLineColor;
	}

	public void ClickRadioBtn ()
	{
		ComponentBase AirInfoUIBase = WorldUIMain.Instance.OpenWindowsBase("Prefabs/Factory/AirInfoUI", false);
		AirInfoUI AirInfoUIPanel = (AirInfoUI)AirInfoUIBase;

		AirInfoUIPanel.InitAirInfoState(airItem, AirRow, BtnState, IsOnAC);
		WorldUIMain.Instance.HideWeakGuide();
	}
}
