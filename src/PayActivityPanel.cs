/*
 * Drives a pay-promotion window with up to four tabs, each bound to one of the first four entries
 * of Game.PayMsg.PromotePayNew. Refresh copies those entries into four slots and fills each tab's
 * icon, title and countdown from the PromotePayNew table, then setRedSpr decides each tab's red
 * dot. Selecting a tab marks its entry read, highlights that tab and hands the entry to one of
 * five sub-panels chosen by the row's PromoteID. Update ticks the four countdowns once a second.
 * Game event handlers are added in Awake/OnEnable and removed in OnDestroy/OnDisable, and
 * GetFreeItem pools PayActivityPanelEntry rows under a caller-given parent.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using net_pb;
public class PayActivityPanel : ComponentBase
{
	public GameObject Btn1;

	public GameObject Btn2;

	public GameObject Btn3;

	public GameObject Btn4;

	public UITexture BtnBg1;

	public UITexture BtnBg2;

	public UITexture BtnBg3;

	public UITexture BtnBg4;

	public UISprite BtnRedSpr1;

	public UISprite BtnRedSpr2;

	public UISprite BtnRedSpr3;

	public UISprite BtnRedSpr4;

	public UILabel BtnTitleLab1;

	public UILabel BtnTitleLab2;

	public UILabel BtnTitleLab3;

	public UILabel BtnTitleLab4;

	public UILabel BtnTimeLab1;

	public UILabel BtnTimeLab2;

	public UILabel BtnTimeLab3;

	public UILabel BtnTimeLab4;

	public PayActivityTotalPanel totalPayPanel;

	public PayActivityConsumePanel consumePanel;

	public PayActivityContinuousPanel continuousPanel;

	public PayAcitivityInvestPlanPanel investPlanPanel;

	public PayActivityConsume_2Panel consumePanel_2;

	public UITexture BtnIcon1;

	public UITexture BtnIcon2;

	public UITexture BtnIcon3;

	public UITexture BtnIcon4;

	public UITexture ActivityPhoto;

	public UILabel ActivityTiltleLab;

	public UILabel ActivityDesLab;

	public GameObject HelpBtn;

	/// <summary>
	/// Background for the selected tab; N_BtnTexture below is the unselected one. Both are loaded
	/// once in Awake and swapped by clickBtnType and radioBtnUnactive.
	/// </summary>
	private Texture S_BtnTexture;

	private Texture N_BtnTexture;

	private UITexture ConsumeBtnTexture;

	private UITexture ContinuousPayBtnTexture;

	private UITexture InvestBtnTexture;

	/// <summary>
	/// The four tab slots, in list order. Refresh resets each to a new S2CPromotePay before copying
	/// from the list, and every check in this class treats promotePayId 0 as an empty tab.
	/// </summary>
	private S2CPromotePay promotePayEntey0;

	private S2CPromotePay promotePayEntey1;

	private S2CPromotePay promotePayEntey2;

	private S2CPromotePay promotePayEntey3;

	/// <summary>
	/// Seconds left on each tab's countdown, set in Refresh and lowered by 1 per Update tick.
	/// Refresh only overwrites a value when the row's PromoteID is not 3 and its OverTime is not
	/// -1.
	/// </summary>
	private float promoteCDTime1;

	private float promoteCDTime2;

	private float promoteCDTime3;

	private float promoteCDTime4;

	/// <summary>
	/// Translated Info text of the last selected promotion that has a table row, shown by
	/// OnClickHelpBtn.
	/// </summary>
	private string promoteHelpInfo;

	/// <summary>
	/// Set by the most recent Awake and never cleared here.
	/// </summary>
	private static PayActivityPanel _instance;

	/// <summary>
	/// Time.realtimeSinceStartup value after which Update runs its next countdown tick.
	/// </summary>
	private float nexttime;

	/// <summary>
	/// Last selected tab (1 to 4), replayed by OnEnable when the panel is shown again.
	/// </summary>
	private int curBtnType;

	/// <summary>
	/// Entry-row prefab, loaded on the first GetFreeItem that finds no free pooled row.
	/// </summary>
	private GameObject entrylistPrefab;

	/// <summary>
	/// Every row GetFreeItem has created; a row whose GameObject is inactive is free for reuse.
	/// </summary>
	private List<PayActivityPanelEntry> totalEntry = new List<PayActivityPanelEntry>();

	/// <summary>
	/// True until the first Refresh. While true, OnEnable leaves loading to InitUI/Init.
	/// </summary>
	private bool isfrist = true;

	/// <summary>
	/// Countdown tick interval in real seconds; Update subtracts exactly 1 per tick.
	/// </summary>
	private float delattime = 1f;

	public static PayActivityPanel Instance
	{
		get
		{
			return _instance;
		}
	}

	/// <summary>
	/// Registers the static instance, adds the reward-update handler for the whole lifetime of the
	/// object, and loads the two tab backgrounds only if they are not set yet.
	/// </summary>
	private void Awake()
	{
		PayActivityPanel._instance = this;
		// Added here and removed in OnDestroy rather than OnDisable, so red dots keep updating
		// while the panel is hidden.
		Singleton<Game>.Instance.HaveRewardUpdateEvt += new Game.OnHaveRewardUpdate(this.setRedSpr);
		if (this.S_BtnTexture == null)
		{
			this.S_BtnTexture = GameAssetCache.LoadTexture("Textures/NewCommonIcons/HD-anniu-01", true, true, true, true, true);
		}
		if (this.N_BtnTexture == null)
		{
			this.N_BtnTexture = GameAssetCache.LoadTexture("Textures/NewCommonIcons/HD-anniu-02", true, true, true, true, true);
		}
	}

	/// <summary>
	/// Each handler added here is removed in OnDisable, so the panel only reacts to promotion,
	/// aircraft, purchase and carrier events while visible.
	/// </summary>
	private void OnEnable()
	{
		Singleton<Game>.Instance.OnPromoteEvt += new Game.OnPromotePay(this.Init);
		Singleton<Game>.Instance.AirItemAdd += new Game.OnAirItemAdd(this.GetAAir);
		Singleton<Game>.Instance.ItemBuySuccess += new Game.OnItemBuySuccess(this.ItemBuySuccess);
		Singleton<Game>.Instance.S2CGetCVEvent += new Game.OnS2CGetCV(this.GetCV);
		// After the first Refresh, re-enabling the panel re-reads the promotion list and reselects
		// the previous tab, where Init would jump to tab 1. Any value other than 1 to 4 selects
		// nothing.
		if (!this.isfrist)
		{
			this.Refresh();
			if (this.curBtnType == 1)
			{
				this.OnClickBtn1();
			}
			else if (this.curBtnType == 2)
			{
				this.OnClickBtn2();
			}
			else if (this.curBtnType == 3)
			{
				this.OnClickBtn3();
			}
			else if (this.curBtnType == 4)
			{
				this.OnClickBtn4();
			}
		}
	}

	private void OnDestroy()
	{
		Singleton<Game>.Instance.HaveRewardUpdateEvt -= new Game.OnHaveRewardUpdate(this.setRedSpr);
	}

	/// <summary>
	/// paramsList is ignored; opening the panel always loads fresh data and selects tab 1.
	/// </summary>
	public override void InitUI(params object[] paramsList)
	{
		this.isfrist = true;
		this.Init();
	}

	private void OnDisable()
	{
		Singleton<Game>.Instance.OnPromoteEvt -= new Game.OnPromotePay(this.Init);
		Singleton<Game>.Instance.AirItemAdd -= new Game.OnAirItemAdd(this.GetAAir);
		Singleton<Game>.Instance.ItemBuySuccess -= new Game.OnItemBuySuccess(this.ItemBuySuccess);
		Singleton<Game>.Instance.S2CGetCVEvent -= new Game.OnS2CGetCV(this.GetCV);
	}

	/// <summary>
	/// Plays the item effect only when the bought id matches the item currently held in
	/// Game.ItemsMgr.UpdataItem. Other purchases are ignored.
	/// </summary>
	private void ItemBuySuccess(int successID)
	{
		if (Game.ItemsMgr.UpdataItem != null && Game.ItemsMgr.UpdataItem.ItemID == successID)
		{
			Singleton<GetResAndGoosMgr>.Instance.ShowItemEffect(Game.ItemsMgr.UpdataItem.ItemParent.transform, Game.ItemsMgr.UpdataItem.ItemPos.transform, Game.ItemsMgr.UpdataItem.ItemID, 1, base.gameObject);
		}
	}

	/// <summary>
	/// Always closes the loading indicator. Only if infoId has a CVData row does it close all
	/// panels and windows, open the success panel under CenterCityUI with that row and the colour
	/// quality, and push a new-commander message carrying the row's image id.
	/// </summary>
	private void GetCV(S2CAirCraftCarrier newinfo)
	{
		LittleLoading.Close();
		ExlRow rowById = ExlDataMgr.CVData.GetRowById(newinfo.infoId);
		if (rowById != null)
		{
			WorldUIMain.Instance.CloseAllUIPanel();
			WorldUIMain.Instance.CloseAllWindows();
			GameObject original = (GameObject)GameAssetCache.LoadPrefab("Prefabs/Base/CVGetSuccessPanel", false, true, true);
			GameObject gameObject = NGUITools.AddChild(WorldUIMain.Instance.CenterCityUI, original);
			gameObject.GetComponent<CVGetSuccessUI>().Init(rowById, newinfo.colorQuality);
			Singleton<MessageTotalMgr>.Instance.PushMessage(AllEnum.MessageType.GET_NEW_COMMONADER, false, new object[]
			{
				rowById.GetRowField(ExlField_CVData.CVImageID)
			});
		}
	}

	/// <summary>
	/// Passes on only the plane id of the received item.
	/// </summary>
	private void GetAAir(PBItem Equip)
	{
		this.GetAPlane(Equip.plane.plane_id);
	}

	/// <summary>
	/// Wraps a bare plane id in a level-1 PBHavePlaneInfo so the effect overload below can be
	/// reused; all UI panels are closed first.
	/// </summary>
	private void GetAPlane(int itemID)
	{
		WorldUIMain.Instance.CloseAllUIPanel();
		PBHavePlaneInfo pBHavePlaneInfo = new PBHavePlaneInfo();
		PBPlaneInfo pBPlaneInfo = new PBPlaneInfo();
		pBPlaneInfo.level = 1;
		pBPlaneInfo.plane_id = itemID;
		pBHavePlaneInfo.info = pBPlaneInfo;
		this.GetAPlane(pBHavePlaneInfo);
	}

	/// <summary>
	/// Spawns the aircraft effect prefab under CenterCityUI and hands it the plane info.
	/// </summary>
	private void GetAPlane(PBHavePlaneInfo air)
	{
		GameObject original = (GameObject)GameAssetCache.LoadPrefab("Prefabs/Factory/AirEffect", false, true, true);
		GameObject gameObject = NGUITools.AddChild(WorldUIMain.Instance.CenterCityUI, original);
		gameObject.GetComponent<AirEffect>().InitAirEffect(air);
	}

	/// <summary>
	/// Also the OnPromoteEvt handler, so every promotion update re-reads the data and resets the
	/// selection to tab 1.
	/// </summary>
	public void Init()
	{
		this.Refresh();
		this.OnClickBtn1();
	}

	/// <summary>
	/// Clears isfrist, fills the four slots, lays out each tab from its PromotePayNew row, then
	/// refreshes the red dots.
	/// </summary>
	private void Refresh()
	{
		this.isfrist = false;
		this.promotePayEntey0 = new S2CPromotePay();
		this.promotePayEntey1 = new S2CPromotePay();
		this.promotePayEntey2 = new S2CPromotePay();
		this.promotePayEntey3 = new S2CPromotePay();
		// Slots past the list length keep their empty new objects, and list entries after the
		// fourth are never shown.
		int count = Game.PayMsg.PromotePayNew.Count;
		if (count > 0)
		{
			this.promotePayEntey0 = Game.PayMsg.PromotePayNew[0];
			if (count > 1)
			{
				this.promotePayEntey1 = Game.PayMsg.PromotePayNew[1];
				if (count > 2)
				{
					this.promotePayEntey2 = Game.PayMsg.PromotePayNew[2];
					if (count > 3)
					{
						this.promotePayEntey3 = Game.PayMsg.PromotePayNew[3];
					}
				}
			}
		}
		// A filled tab shows its icon and title on a white-tinted background. An empty tab hides
		// its icon, title and time and tints the background black.
		if (this.promotePayEntey0.promotePayId != 0)
		{
			this.BtnIcon1.gameObject.SetActive(true);
			this.BtnTitleLab1.gameObject.SetActive(true);
			this.BtnBg1.color = new Color(1f, 1f, 1f);
			int promotePayId = this.promotePayEntey0.promotePayId;
			ExlRow rowById = ExlDataMgr.PromotePayNew.GetRowById(promotePayId);
			if (rowById != null)
			{
				this.BtnIcon1.mainTexture = GameAssetCache.LoadTexture((string)rowById.GetRowField(ExlField_PromotePayNew.IconRes), true, true, true, true, true);
				// Size holds "width,height"; for example "120,96" sets the icon to 120 by 96. A
				// value with any other number of parts leaves the size unchanged, and non-numeric
				// parts make int.Parse throw.
				string[] array = ((string)rowById.GetRowField(ExlField_PromotePayNew.Size)).Split(new char[]
				{
					','
				});
				if (array.Length == 2)
				{
					this.BtnIcon1.width = int.Parse(array[0]);
					this.BtnIcon1.height = int.Parse(array[1]);
				}
				this.BtnTitleLab1.text = ExlDataMgr.GetTranslation((string)rowById.GetRowField(ExlField_PromotePayNew.Heading));
				this.BtnTimeLab1.gameObject.SetActive(false);
				// Rows with PromoteID 3, the type clickBtnType sends to investPlanPanel, keep the
				// time label hidden.
				if ((int)rowById.GetRowField(ExlField_PromotePayNew.PromoteID) != 3)
				{
					this.BtnTimeLab1.gameObject.SetActive(true);
					long num = 0L;
					int num2 = (int)rowById.GetRowField(ExlField_PromotePayNew.OverTime);
					// OverTime counts days, and -1 means no end time: the label is shown but the
					// countdown is not recalculated.
					if (num2 != -1)
					{
						// End = begin seconds + days × 86400, and the server clock is divided by
						// 1000 to get seconds. Example: begin 1000000, OverTime 2 gives an end of
						// 1172800; a server time of 1100000000 gives 1100000 s, leaving 72800 s.
						num = long.Parse(PayAcvitityList.endDateSeconds(this.promotePayEntey0.beginDate)) + (long)(num2 * 24 * 60 * 60);
						this.promoteCDTime1 = (float)(num - Game.GetServerTimeSeconds() / 1000L);
					}
				}
			}
		}
		else
		{
			this.BtnTitleLab1.gameObject.SetActive(false);
			this.BtnTimeLab1.gameObject.SetActive(false);
			this.BtnIcon1.gameObject.SetActive(false);
			this.BtnBg1.color = new Color(0f, 0f, 0f);
		}
		// Second slot, with the same layout and countdown rules as the first.
		if (this.promotePayEntey1.promotePayId != 0)
		{
			this.BtnIcon2.gameObject.SetActive(true);
			this.BtnTitleLab2.gameObject.SetActive(true);
			this.BtnBg2.color = new Color(1f, 1f, 1f);
			int promotePayId2 = this.promotePayEntey1.promotePayId;
			ExlRow rowById2 = ExlDataMgr.PromotePayNew.GetRowById(promotePayId2);
			if (rowById2 != null)
			{
				this.BtnIcon2.mainTexture = GameAssetCache.LoadTexture((string)rowById2.GetRowField(ExlField_PromotePayNew.IconRes), true, true, true, true, true);
				string[] array2 = ((string)rowById2.GetRowField(ExlField_PromotePayNew.Size)).Split(new char[]
				{
					','
				});
				if (array2.Length == 2)
				{
					this.BtnIcon2.width = int.Parse(array2[0]);
					this.BtnIcon2.height = int.Parse(array2[1]);
				}
				this.BtnTitleLab2.text = ExlDataMgr.GetTranslation((string)rowById2.GetRowField(ExlField_PromotePayNew.Heading));
				this.BtnTimeLab2.gameObject.SetActive(false);
				if ((int)rowById2.GetRowField(ExlField_PromotePayNew.PromoteID) != 3)
				{
					this.BtnTimeLab2.gameObject.SetActive(true);
					long num3 = 0L;
					int num4 = (int)rowById2.GetRowField(ExlField_PromotePayNew.OverTime);
					if (num4 != -1)
					{
						num3 = long.Parse(PayAcvitityList.endDateSeconds(this.promotePayEntey1.beginDate)) + (long)(num4 * 24 * 60 * 60);
						this.promoteCDTime2 = (float)(num3 - Game.GetServerTimeSeconds() / 1000L);
					}
				}
			}
		}
		else
		{
			this.BtnTitleLab2.gameObject.SetActive(false);
			this.BtnTimeLab2.gameObject.SetActive(false);
			this.BtnIcon2.gameObject.SetActive(false);
			this.BtnBg2.color = new Color(0f, 0f, 0f);
		}
		// Third slot, same rules.
		if (this.promotePayEntey2.promotePayId != 0)
		{
			this.BtnIcon3.gameObject.SetActive(true);
			this.BtnTitleLab3.gameObject.SetActive(true);
			this.BtnBg3.color = new Color(1f, 1f, 1f);
			int promotePayId3 = this.promotePayEntey2.promotePayId;
			ExlRow rowById3 = ExlDataMgr.PromotePayNew.GetRowById(promotePayId3);
			if (rowById3 != null)
			{
				this.BtnIcon3.mainTexture = GameAssetCache.LoadTexture((string)rowById3.GetRowField(ExlField_PromotePayNew.IconRes), true, true, true, true, true);
				string[] array3 = ((string)rowById3.GetRowField(ExlField_PromotePayNew.Size)).Split(new char[]
				{
					','
				});
				if (array3.Length == 2)
				{
					this.BtnIcon3.width = int.Parse(array3[0]);
					this.BtnIcon3.height = int.Parse(array3[1]);
				}
				this.BtnTitleLab3.text = ExlDataMgr.GetTranslation((string)rowById3.GetRowField(ExlField_PromotePayNew.Heading));
				this.BtnTimeLab3.gameObject.SetActive(false);
				if ((int)rowById3.GetRowField(ExlField_PromotePayNew.PromoteID) != 3)
				{
					this.BtnTimeLab3.gameObject.SetActive(true);
					long num5 = 0L;
					int num6 = (int)rowById3.GetRowField(ExlField_PromotePayNew.OverTime);
					if (num6 != -1)
					{
						num5 = long.Parse(PayAcvitityList.endDateSeconds(this.promotePayEntey2.beginDate)) + (long)(num6 * 24 * 60 * 60);
						this.promoteCDTime3 = (float)(num5 - Game.GetServerTimeSeconds() / 1000L);
					}
				}
			}
		}
		else
		{
			this.BtnTitleLab3.gameObject.SetActive(false);
			this.BtnTimeLab3.gameObject.SetActive(false);
			this.BtnIcon3.gameObject.SetActive(false);
			this.BtnBg3.color = new Color(0f, 0f, 0f);
		}
		// Fourth slot, same rules.
		if (this.promotePayEntey3.promotePayId != 0)
		{
			this.BtnIcon4.gameObject.SetActive(true);
			this.BtnTitleLab4.gameObject.SetActive(true);
			this.BtnBg4.color = new Color(1f, 1f, 1f);
			int promotePayId4 = this.promotePayEntey3.promotePayId;
			ExlRow rowById4 = ExlDataMgr.PromotePayNew.GetRowById(promotePayId4);
			if (rowById4 != null)
			{
				this.BtnIcon4.mainTexture = GameAssetCache.LoadTexture((string)rowById4.GetRowField(ExlField_PromotePayNew.IconRes), true, true, true, true, true);
				string[] array4 = ((string)rowById4.GetRowField(ExlField_PromotePayNew.Size)).Split(new char[]
				{
					','
				});
				if (array4.Length == 2)
				{
					this.BtnIcon4.width = int.Parse(array4[0]);
					this.BtnIcon4.height = int.Parse(array4[1]);
				}
				this.BtnTitleLab4.text = ExlDataMgr.GetTranslation((string)rowById4.GetRowField(ExlField_PromotePayNew.Heading));
				this.BtnTimeLab4.gameObject.SetActive(false);
				if ((int)rowById4.GetRowField(ExlField_PromotePayNew.PromoteID) != 3)
				{
					this.BtnTimeLab4.gameObject.SetActive(true);
					long num7 = 0L;
					int num8 = (int)rowById4.GetRowField(ExlField_PromotePayNew.OverTime);
					if (num8 != -1)
					{
						num7 = long.Parse(PayAcvitityList.endDateSeconds(this.promotePayEntey3.beginDate)) + (long)(num8 * 24 * 60 * 60);
						this.promoteCDTime4 = (float)(num7 - Game.GetServerTimeSeconds() / 1000L);
					}
				}
			}
		}
		else
		{
			this.BtnTitleLab4.gameObject.SetActive(false);
			this.BtnTimeLab4.gameObject.SetActive(false);
			this.BtnIcon4.gameObject.SetActive(false);
			this.BtnBg4.color = new Color(0f, 0f, 0f);
		}
		// Runs last, because the red-dot rules read the slots that were just filled.
		this.setRedSpr();
	}

	/// <summary>
	/// Red dot per slot: an empty slot has none, and an unread entry always has one. Otherwise,
	/// PromoteID 3 shows a dot only through the growth-fund check, and all other types show one
	/// when hasReward is not 0.
	/// </summary>
	private void setRedSpr()
	{
		if (this.promotePayEntey0.promotePayId != 0)
		{
			ExlRow rowById = ExlDataMgr.PromotePayNew.GetRowById(this.promotePayEntey0.promotePayId);
			int num = (int)rowById.GetRowField(ExlField_PromotePayNew.PromoteID);
			if (this.promotePayEntey0.isRead == 0)
			{
				this.BtnRedSpr1.gameObject.SetActive(true);
			}
			else if (num == 3)
			{
				this.BtnRedSpr1.gameObject.SetActive(false);
				// Only when condValue is exactly 1 are the rewards scanned. A reward counts as
				// claimable when its GrowthFund level is no higher than the level of building id 1
				// and its state is not 2. Example: with building level 7 and rewards at levels 5
				// (state 2) and 10, none qualify and the dot stays off.
				if (this.promotePayEntey0.condValue == 1f)
				{
					for (int i = 0; i < this.promotePayEntey0.rewards.Count; i++)
					{
						ExlRow rowByTypeAndId = ExlField_GrowthFund.GetRowByTypeAndId(this.promotePayEntey0.promotePayId, this.promotePayEntey0.rewards[i].rewardId);
						if (rowByTypeAndId != null)
						{
							int num2 = (int)rowByTypeAndId.GetRowField(ExlField_GrowthFund.Level);
							// The first claimable reward is enough to show the dot, so the loop
							// stops there.
							if (Game.CityMgr.GetBuildingInfoById(1).level >= num2 && this.promotePayEntey0.rewards[i].state != 2)
							{
								this.BtnRedSpr1.gameObject.SetActive(true);
								break;
							}
						}
					}
				}
			}
			else if (this.promotePayEntey0.hasReward == 0)
			{
				this.BtnRedSpr1.gameObject.SetActive(false);
			}
			else
			{
				this.BtnRedSpr1.gameObject.SetActive(true);
			}
		}
		else
		{
			this.BtnRedSpr1.gameObject.SetActive(false);
		}
		// Second slot, same red-dot rules.
		if (this.promotePayEntey1.promotePayId != 0)
		{
			ExlRow rowById2 = ExlDataMgr.PromotePayNew.GetRowById(this.promotePayEntey1.promotePayId);
			int num3 = (int)rowById2.GetRowField(ExlField_PromotePayNew.PromoteID);
			if (this.promotePayEntey1.isRead == 0)
			{
				this.BtnRedSpr2.gameObject.SetActive(true);
			}
			else if (num3 == 3)
			{
				this.BtnRedSpr2.gameObject.SetActive(false);
				if (this.promotePayEntey1.condValue == 1f)
				{
					for (int j = 0; j < this.promotePayEntey1.rewards.Count; j++)
					{
						ExlRow rowByTypeAndId2 = ExlField_GrowthFund.GetRowByTypeAndId(this.promotePayEntey1.promotePayId, this.promotePayEntey1.rewards[j].rewardId);
						if (rowByTypeAndId2 != null)
						{
							int num4 = (int)rowByTypeAndId2.GetRowField(ExlField_GrowthFund.Level);
							if (Game.CityMgr.GetBuildingInfoById(1).level >= num4 && this.promotePayEntey1.rewards[j].state != 2)
							{
								this.BtnRedSpr2.gameObject.SetActive(true);
								break;
							}
						}
					}
				}
			}
			else if (this.promotePayEntey1.hasReward == 0)
			{
				this.BtnRedSpr2.gameObject.SetActive(false);
			}
			else
			{
				this.BtnRedSpr2.gameObject.SetActive(true);
			}
		}
		else
		{
			this.BtnRedSpr2.gameObject.SetActive(false);
		}
		// Third slot, same red-dot rules.
		if (this.promotePayEntey2.promotePayId != 0)
		{
			ExlRow rowById3 = ExlDataMgr.PromotePayNew.GetRowById(this.promotePayEntey2.promotePayId);
			int num5 = (int)rowById3.GetRowField(ExlField_PromotePayNew.PromoteID);
			if (this.promotePayEntey2.isRead == 0)
			{
				this.BtnRedSpr3.gameObject.SetActive(true);
			}
			else if (num5 == 3)
			{
				this.BtnRedSpr3.gameObject.SetActive(false);
				if (this.promotePayEntey2.condValue == 1f)
				{
					for (int k = 0; k < this.promotePayEntey2.rewards.Count; k++)
					{
						ExlRow rowByTypeAndId3 = ExlField_GrowthFund.GetRowByTypeAndId(this.promotePayEntey2.promotePayId, this.promotePayEntey2.rewards[k].rewardId);
						if (rowByTypeAndId3 != null)
						{
							int num6 = (int)rowByTypeAndId3.GetRowField(ExlField_GrowthFund.Level);
							if (Game.CityMgr.GetBuildingInfoById(1).level >= num6 && this.promotePayEntey2.rewards[k].state != 2)
							{
								this.BtnRedSpr3.gameObject.SetActive(true);
								break;
							}
						}
					}
				}
			}
			else if (this.promotePayEntey2.hasReward == 0)
			{
				this.BtnRedSpr3.gameObject.SetActive(false);
			}
			else
			{
				this.BtnRedSpr3.gameObject.SetActive(true);
			}
		}
		else
		{
			this.BtnRedSpr3.gameObject.SetActive(false);
		}
		// Fourth slot, same red-dot rules.
		if (this.promotePayEntey3.promotePayId != 0)
		{
			ExlRow rowById4 = ExlDataMgr.PromotePayNew.GetRowById(this.promotePayEntey3.promotePayId);
			int num7 = (int)rowById4.GetRowField(ExlField_PromotePayNew.PromoteID);
			if (this.promotePayEntey3.isRead == 0)
			{
				this.BtnRedSpr4.gameObject.SetActive(true);
			}
			else if (num7 == 3)
			{
				this.BtnRedSpr4.gameObject.SetActive(false);
				if (this.promotePayEntey3.condValue == 1f)
				{
					for (int l = 0; l < this.promotePayEntey3.rewards.Count; l++)
					{
						ExlRow rowByTypeAndId4 = ExlField_GrowthFund.GetRowByTypeAndId(this.promotePayEntey3.promotePayId, this.promotePayEntey3.rewards[l].rewardId);
						if (rowByTypeAndId4 != null)
						{
							int num8 = (int)rowByTypeAndId4.GetRowField(ExlField_GrowthFund.Level);
							if (Game.CityMgr.GetBuildingInfoById(1).level >= num8 && this.promotePayEntey3.rewards[l].state != 2)
							{
								this.BtnRedSpr4.gameObject.SetActive(true);
								break;
							}
						}
					}
				}
			}
			else if (this.promotePayEntey3.hasReward == 0)
			{
				this.BtnRedSpr4.gameObject.SetActive(false);
			}
			else
			{
				this.BtnRedSpr4.gameObject.SetActive(true);
			}
		}
		else
		{
			this.BtnRedSpr4.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Ticks on unscaled real time, so pausing timeScale does not stop the countdowns. All four
	/// values drop by 1 per tick, including those of empty tabs, and a label is blanked once its
	/// value is 0 or less. Example: 72800.4 becomes 72799.4 and is shown as 72799 seconds.
	/// </summary>
	private void Update()
	{
		if (Time.realtimeSinceStartup > this.nexttime)
		{
			// The next tick is scheduled from now rather than from the previous deadline, so a
			// long frame never causes catch-up ticks.
			this.nexttime = Time.realtimeSinceStartup + this.delattime;
			this.promoteCDTime1 -= 1f;
			this.promoteCDTime2 -= 1f;
			this.promoteCDTime3 -= 1f;
			this.promoteCDTime4 -= 1f;
			if (this.promoteCDTime1 > 0f)
			{
				this.BtnTimeLab1.text = DateTimeExtend.ToDayHourMinuteSecondString((int)this.promoteCDTime1);
			}
			else
			{
				this.BtnTimeLab1.text = string.Empty;
			}
			if (this.promoteCDTime2 > 0f)
			{
				this.BtnTimeLab2.text = DateTimeExtend.ToDayHourMinuteSecondString((int)this.promoteCDTime2);
			}
			else
			{
				this.BtnTimeLab2.text = string.Empty;
			}
			if (this.promoteCDTime3 > 0f)
			{
				this.BtnTimeLab3.text = DateTimeExtend.ToDayHourMinuteSecondString((int)this.promoteCDTime3);
			}
			else
			{
				this.BtnTimeLab3.text = string.Empty;
			}
			if (this.promoteCDTime4 > 0f)
			{
				this.BtnTimeLab4.text = DateTimeExtend.ToDayHourMinuteSecondString((int)this.promoteCDTime4);
			}
			else
			{
				this.BtnTimeLab4.text = string.Empty;
			}
		}
	}

	/// <summary>
	/// Each OnClickBtn stores its tab number so OnEnable can restore it, then selects that tab.
	/// </summary>
	public void OnClickBtn1()
	{
		this.curBtnType = 1;
		this.clickBtnType(1);
	}

	public void OnClickBtn2()
	{
		this.curBtnType = 2;
		this.clickBtnType(2);
	}

	public void OnClickBtn3()
	{
		this.curBtnType = 3;
		this.clickBtnType(3);
	}

	public void OnClickBtn4()
	{
		this.curBtnType = 4;
		this.clickBtnType(4);
	}

	/// <summary>
	/// Shows the stored help text anchored to HelpBtn at a fixed offset. It stays null until a tab
	/// with a table row has been selected.
	/// </summary>
	public void OnClickHelpBtn()
	{
		DesTipMgr.OnenTip(string.Empty, this.promoteHelpInfo, this.HelpBtn, new Vector3(-330f, -70f, 0f), false, true);
	}

	/// <summary>
	/// Marks the chosen entry read, highlights a non-empty tab, and initialises the sub-panel for
	/// the row's PromoteID. It then copies the row's picture, heading and text into the shared
	/// header.
	/// </summary>
	private void clickBtnType(int btntype)
	{
		int num = 0;
		ExlRow exlRow = null;
		int num2 = 0;
		// Stays a placeholder with promotePayId 0 when btntype is not 1 to 4, so nothing below
		// takes effect.
		S2CPromotePay s2CPromotePay = new S2CPromotePay();
		if (btntype == 1)
		{
			s2CPromotePay = this.promotePayEntey0;
			// The read flag is sent to the server and also set in Game.PayMsg, so the local list
			// matches and the red dot clears on the next setRedSpr.
			if (this.promotePayEntey0.isRead == 0)
			{
				GameSendMsg.C2SSetRead(this.promotePayEntey0.promotePayId);
				Game.PayMsg.SetIsRead(this.promotePayEntey0.promotePayId);
			}
			// For an empty tab, highlight and content stay as they were, and num stays 0 so no
			// sub-panel is chosen.
			if (this.promotePayEntey0.promotePayId != 0)
			{
				// All tabs are reset to the unselected look first, then only this one gets the
				// selected background and its icon tween.
				this.radioBtnUnactive();
				this.BtnBg1.mainTexture = this.S_BtnTexture;
				this.BtnIcon1.GetComponent<TweenPosition>().enabled = true;
				// Index 0 marks the selected tab's labels white; any other index gives the
				// unselected colour.
				this.ChangeRadioButton(0, this.Btn1);
				this.ChangeRadioButton(1, this.Btn2);
				this.ChangeRadioButton(1, this.Btn3);
				this.ChangeRadioButton(1, this.Btn4);
				num2 = this.promotePayEntey0.promotePayId;
				exlRow = ExlDataMgr.PromotePayNew.GetRowById(num2);
				if (exlRow != null)
				{
					num = (int)exlRow.GetRowField(ExlField_PromotePayNew.PromoteID);
				}
			}
		}
		else if (btntype == 2)
		{
			s2CPromotePay = this.promotePayEntey1;
			if (this.promotePayEntey1.isRead == 0)
			{
				GameSendMsg.C2SSetRead(this.promotePayEntey1.promotePayId);
				Game.PayMsg.SetIsRead(this.promotePayEntey1.promotePayId);
			}
			if (this.promotePayEntey1.promotePayId != 0)
			{
				this.radioBtnUnactive();
				this.BtnBg2.mainTexture = this.S_BtnTexture;
				this.BtnIcon2.GetComponent<TweenPosition>().enabled = true;
				this.ChangeRadioButton(1, this.Btn1);
				this.ChangeRadioButton(0, this.Btn2);
				this.ChangeRadioButton(1, this.Btn3);
				this.ChangeRadioButton(1, this.Btn4);
				num2 = this.promotePayEntey1.promotePayId;
				exlRow = ExlDataMgr.PromotePayNew.GetRowById(num2);
				if (exlRow != null)
				{
					num = (int)exlRow.GetRowField(ExlField_PromotePayNew.PromoteID);
				}
			}
		}
		else if (btntype == 3)
		{
			s2CPromotePay = this.promotePayEntey2;
			if (this.promotePayEntey2.isRead == 0)
			{
				GameSendMsg.C2SSetRead(this.promotePayEntey2.promotePayId);
				Game.PayMsg.SetIsRead(this.promotePayEntey2.promotePayId);
			}
			if (this.promotePayEntey2.promotePayId != 0)
			{
				this.radioBtnUnactive();
				this.BtnBg3.mainTexture = this.S_BtnTexture;
				this.BtnIcon3.GetComponent<TweenPosition>().enabled = true;
				this.ChangeRadioButton(1, this.Btn1);
				this.ChangeRadioButton(1, this.Btn2);
				this.ChangeRadioButton(0, this.Btn3);
				this.ChangeRadioButton(1, this.Btn4);
				num2 = this.promotePayEntey2.promotePayId;
				exlRow = ExlDataMgr.PromotePayNew.GetRowById(num2);
				if (exlRow != null)
				{
					num = (int)exlRow.GetRowField(ExlField_PromotePayNew.PromoteID);
				}
			}
		}
		else if (btntype == 4)
		{
			s2CPromotePay = this.promotePayEntey3;
			if (this.promotePayEntey3.isRead == 0)
			{
				GameSendMsg.C2SSetRead(this.promotePayEntey3.promotePayId);
				Game.PayMsg.SetIsRead(this.promotePayEntey3.promotePayId);
			}
			if (this.promotePayEntey3.promotePayId != 0)
			{
				this.radioBtnUnactive();
				this.BtnBg4.mainTexture = this.S_BtnTexture;
				this.BtnIcon4.GetComponent<TweenPosition>().enabled = true;
				this.ChangeRadioButton(1, this.Btn1);
				this.ChangeRadioButton(1, this.Btn2);
				this.ChangeRadioButton(1, this.Btn3);
				this.ChangeRadioButton(0, this.Btn4);
				num2 = this.promotePayEntey3.promotePayId;
				exlRow = ExlDataMgr.PromotePayNew.GetRowById(num2);
				if (exlRow != null)
				{
					num = (int)exlRow.GetRowField(ExlField_PromotePayNew.PromoteID);
				}
			}
		}
		// PromoteID picks the sub-panel: 1 continuous, 2 consume, 3 invest plan, 4 total pay, 5
		// second consume panel. All five get resetPanel before the chosen one is initialised. Any
		// other value leaves the sub-panels untouched.
		if (num == 1)
		{
			this.resetPanel();
			this.continuousPanel.Init(num2, exlRow, s2CPromotePay);
		}
		else if (num == 2)
		{
			this.resetPanel();
			this.consumePanel.Init(num2, exlRow, s2CPromotePay);
		}
		else if (num == 3)
		{
			this.resetPanel();
			this.investPlanPanel.Init(num2, exlRow, s2CPromotePay);
		}
		else if (num == 4)
		{
			this.resetPanel();
			this.totalPayPanel.Init(num2, exlRow, s2CPromotePay);
		}
		else if (num == 5)
		{
			this.resetPanel();
			this.consumePanel_2.Init(num2, exlRow, s2CPromotePay);
		}
		// The header and help text change only when the slot is filled and has a table row.
		if (s2CPromotePay.promotePayId != 0 && exlRow != null)
		{
			this.promoteHelpInfo = ExlDataMgr.GetTranslation((string)exlRow.GetRowField(ExlField_PromotePayNew.Info));
			this.ActivityPhoto.mainTexture = GameAssetCache.LoadTexture((string)exlRow.GetRowField(ExlField_PromotePayNew.IconRes_People), true, true, true, true, true);
			this.ActivityPhoto.MakePixelPerfect();
			this.ActivityTiltleLab.text = ExlDataMgr.GetTranslation((string)exlRow.GetRowField(ExlField_PromotePayNew.Heading));
			this.ActivityDesLab.text = ExlDataMgr.GetTranslation((string)exlRow.GetRowField(ExlField_PromotePayNew.Text));
		}
	}

	/// <summary>
	/// Calls resetPanel on all five sub-panels, whichever one is shown.
	/// </summary>
	private void resetPanel()
	{
		this.totalPayPanel.resetPanel();
		this.consumePanel.resetPanel();
		this.continuousPanel.resetPanel();
		this.investPlanPanel.resetPanel();
		this.consumePanel_2.resetPanel();
	}

	/// <summary>
	/// Reuses the first pooled row whose GameObject is inactive, reactivating it and moving it
	/// under parent. If none is free, it adds a new row from the prefab and keeps it in the pool,
	/// which never shrinks. Destroyed rows are skipped by the null check.
	/// </summary>
	public PayActivityPanelEntry GetFreeItem(GameObject parent)
	{
		for (int i = 0; i < this.totalEntry.Count; i++)
		{
			if (this.totalEntry[i] != null && !this.totalEntry[i].gameObject.activeSelf)
			{
				this.totalEntry[i].gameObject.SetActive(true);
				this.totalEntry[i].transform.parent = parent.transform;
				return this.totalEntry[i];
			}
		}
		if (this.entrylistPrefab == null)
		{
			this.entrylistPrefab = (GameObject)GameAssetCache.LoadPrefab("Prefabs/Pay/PayActivityPanelEntry", false, true, true);
		}
		GameObject gameObject = NGUITools.AddChild(parent, this.entrylistPrefab);
		PayActivityPanelEntry component = gameObject.GetComponent<PayActivityPanelEntry>();
		this.totalEntry.Add(component);
		return component;
	}

	/// <summary>
	/// Gives every tab the unselected background, with null checks, then stops all four icon tweens
	/// and snaps each icon back to local position (0, 100, 0).
	/// </summary>
	private void radioBtnUnactive()
	{
		if (this.BtnBg1 != null)
		{
			this.BtnBg1.mainTexture = this.N_BtnTexture;
		}
		if (this.BtnBg2 != null)
		{
			this.BtnBg2.mainTexture = this.N_BtnTexture;
		}
		if (this.BtnBg3 != null)
		{
			this.BtnBg3.mainTexture = this.N_BtnTexture;
		}
		if (this.BtnBg4 != null)
		{
			this.BtnBg4.mainTexture = this.N_BtnTexture;
		}
		this.BtnIcon1.GetComponent<TweenPosition>().enabled = false;
		this.BtnIcon1.transform.localPosition = new Vector3(0f, 100f, 0f);
		this.BtnIcon2.GetComponent<TweenPosition>().enabled = false;
		this.BtnIcon2.transform.localPosition = new Vector3(0f, 100f, 0f);
		this.BtnIcon3.GetComponent<TweenPosition>().enabled = false;
		this.BtnIcon3.transform.localPosition = new Vector3(0f, 100f, 0f);
		this.BtnIcon4.GetComponent<TweenPosition>().enabled = false;
		this.BtnIcon4.transform.localPosition = new Vector3(0f, 100f, 0f);
	}

	/// <summary>
	/// GetComponentsInChildren with no argument skips inactive objects, so hidden labels, such as
	/// an empty tab's title, keep their colour. Index 0 sets white; any other index sets a
	/// blue-grey.
	/// </summary>
	private void ChangeRadioButton(int index, GameObject obj)
	{
		UILabel[] componentsInChildren = obj.GetComponentsInChildren<UILabel>();
		if (index == 0)
		{
			for (int i = 0; i < componentsInChildren.Length; i++)
			{
				if (componentsInChildren[i] != null)
				{
					componentsInChildren[i].color = new Color(1f, 1f, 1f);
				}
			}
		}
		else
		{
			for (int j = 0; j < componentsInChildren.Length; j++)
			{
				if (componentsInChildren[j] != null)
				{
					componentsInChildren[j].color = new Color(0.27450982f, 0.44313726f, 0.49019608f);
				}
			}
		}
	}
}
