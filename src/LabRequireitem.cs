/*
 * Shows one upgrade requirement row with an icon chosen by condition kind, requirement text tinted
 * green or red, a check or cross sprite, and an optional button that navigates to where the
 * requirement can be met. InitRequireItem and InitQueueTime are alternative setups. Each records
 * in the fields what ClickGoTo later reads, so one of them must run before the button is clicked.
 */
using UnityEngine;
using System.Collections.Generic;

public class LabRequireitem : MonoBehaviour {
	//Logo是道具front，文字，向右箭头的总开关，获得更多哪里有的btn button文字，灰色背景，√/×logoSprite
	public UILabel nameLabel;
	public UISprite gouchaSprite;  //gou lv cha hong
	public GameObject getMoreBtn;
	public UITexture logo;
	
	private Color Green=new Color(155f/255f,1,124f/255f);
	private Color Red=new Color(1,83f/255f,83f/255f);
	private const string gouStr = "TY-shengjitiaojia_lv";
	private const string chaStr = "TY-shengjitiaojia_hong";

	private int Condition;
	private int Restype;
	private int ResId;
  private bool SpeedUp =false;
	public StrengthenOneSkill OneSkill; 
	private StrengthenAcademyUI AcademyUI;
  /// <summary>
  /// AcademyUI is kept for ClickGoTo, which calls it on every path except the resource path.
  /// </summary>
  public void InitRequireItem(string text,bool satisfy,int condition,int Restype=0,int resID=0,StrengthenAcademyUI AcademyUI=null)
	{
		this.AcademyUI=AcademyUI;
		ResId = resID;
		gameObject.SetActive(true);
		nameLabel.text = text;
		Condition = condition;
		this.Restype = Restype;
		// Restype 1 and 2 have their own icons, and any other value uses the third.
		if(condition == 3)//资源3
		{
			//资源条件前置文字普通，描述
			if(Restype==1)//石油
				logo.mainTexture = GameAssetCache.LoadTexture("Textures/Item/ICON-DJ-shiyou",true,true,true,true,true);
			else if(Restype == 2)//电力
				logo.mainTexture = GameAssetCache.LoadTexture("Textures/Item/ICON-DJ-dianli",true,true,true,true,true);
			else//木材
				logo.mainTexture =GameAssetCache.LoadTexture("Textures/Item/ICON-DJ-you",true,true,true,true,true);
		}
		else if(condition == 2)//兵种技能
		{
			logo.mainTexture = GameAssetCache.LoadTexture(ExlField_SkillType.GetSkillIcon(resID),true,true,true,true,true);
		}
		else //建筑
		{
			logo.mainTexture = GameAssetCache.LoadTexture(ExlField_Building.GetBuildingIcon(resID),true,true,true,true,true);
		}
		if(satisfy)
		{
				nameLabel.color = Green;
				getMoreBtn.SetActive(false);
				gouchaSprite.spriteName = gouStr;
		}
		else 
		{
				nameLabel.color = Red;
				// Only condition kinds other than 1 offer the button. SpeedUp is cleared so that a
				// row last set up by InitQueueTime navigates by condition again.
				if(condition != 1)
				{
					SpeedUp = false;
					getMoreBtn.SetActive(true);
					getMoreBtn.GetComponentInChildren<UILabel>().text = ExlDataMgr.GetText(1622);
				}
				else
				{
					getMoreBtn.SetActive(false);
				}

				gouchaSprite.spriteName = chaStr;
		}
	}
	
	public void InitQueueTime()
	{
		logo.mainTexture = GameAssetCache.LoadTexture("Textures/CommonIcons/TY-jinzhi",true,true,true,true,true);
		gouchaSprite.spriteName = chaStr;
		nameLabel.text = ExlDataMgr.GetText(1611);
		nameLabel.color = Red;
		getMoreBtn.SetActive(true);
		getMoreBtn.GetComponentInChildren<UILabel>().text = ExlDataMgr.GetText(1623);
		// This makes ClickGoTo open the speed-up window instead of navigating by condition.
		SpeedUp = true;
	}
	
	public void ClickGoTo()
	{
		if(SpeedUp)
		{
			// An entry chosen from the science queue by NumSortTime opens the speed-up window with
			// its type, index and third argument value. If the list is empty or nothing is chosen,
			// control falls through to the condition-based navigation below.
			List<net_pb.PBQueueTimeInfo> queueInfo= Game.QueTimeMgr.GetBuildingTimeInfo(QueueTimeType.QUEUE_SCIENCE);
			if(queueInfo != null && queueInfo.Count > 0)
			{
				 net_pb.PBQueueTimeInfo qInfo = CityTimeInfoControl.NumSortTime(queueInfo);
				if(qInfo!=null)
				{
					//降额减时去
					ComponentBase btn=WorldUIMain.Instance.OpenUIWindowBase("Prefabs/QueueTimePrefab/QueueTimeSpeedUp");
					if(btn == null)
					{
						return;
					}
					((QueueTimeSpeedUp)btn).InitQueueSpeedUp(qInfo.type,qInfo.index,int.Parse(qInfo.args.values[2]));
					return;
				}
			}
		}
		if(Condition == 3)//资源
		{
			ComponentBase btn=WorldUIMain.Instance.OpenUIWindowBase("Prefabs/Items/ItemCommon"); //打开资源道具购买
			if(btn == null)
			{
				return;
			}
			ItemCommon curBtn = (ItemCommon)btn;
			switch (Restype)
			{
			case 1://石油
				curBtn.InitItemResources(ItemBox.ResourcesStone);//打开对应界面
					break;
			case 2://电力
				curBtn.InitItemResources(ItemBox.ResourcesWood);//打开对应界面
					break;
			case 3://木材
				curBtn.InitItemResources(ItemBox.ResourcesSilver);//打开对应界面
					break;
			default:
				break;
			}//对资源的打开对应界面的方式

		}
		else//兵种技能研究跳转上升
		{
			ExlRow row = ExlDataMgr.SkillType.GetRowById(ResId);
			if(row!=null)
			{
				if((int)row.GetRowField(ExlField_SkillType.SkillType)==1)
					AcademyUI.ClickWarSkill();
				else
					AcademyUI.ClickDevelopSkill();
				// Only the second comma-separated value of SkillPlace is used, as the scroll
				// position. For "x,4" in the war tab this gives (4-1)*180 = 540. The tab switch
				// must come first because ChangDragAmount reads the State it sets.
				string[] callArray=row.GetRowField(ExlField_SkillType.SkillPlace).ToString().Split(',');
				float position = float.Parse(callArray[1]);
				AcademyUI.ChangDragAmount(position);
				AcademyUI.SetLightEffect((int)row.GetRowField(ExlField_SkillType.SkillID));
			}
			// This runs whether or not the skill row was found.
			WorldUIMain.Instance.CloseUIWindow();
		}
	}
}
