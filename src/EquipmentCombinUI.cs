/*
 * Drives the forge screen: a grid of owned equipment, a five-slot panel (equipment in slot 1, four
 * materials in slots 2 to 5), silver and gold cost labels, and two craft buttons. On enable it
 * subscribes to game events and rebuilds the grid. It then takes a one-shot recipe handoff from
 * Game.EquipmentMgr, fills the material slots from that recipe and prices it. Last, any running
 * forging queue (type 9) replaces the panel and locks the close button. The chosen material IDs
 * are written back into Game.EquipmentMgr._EquipMaterialID2 to 5, which the material info buttons
 * read. MaterialItemList separately lists a recipe's silver cost and its required, owned or
 * substitute materials, and enables a craft button when the count reaches four.
 */
using UnityEngine;
using System.Collections.Generic;
using net_pb;

public class EquipmentComBinUI : MonoBehaviour
{

	public UILabel YinBiMoneyLab;
	public UILabel JinBiMoneyLab;
    public UILabel YinBiCount;
	public UIButton  LeftBtn;
	public UIButton RightBtn;
	public GameObject grid;
	public UIScrollView scrowview;

	public UITexture texture1;
	public UITexture texture2;
	public UITexture texture3;
	public UITexture texture4;
	public UITexture texture5;
	public UITexture backdroptexture1;
	public UITexture backdroptexture2;
	public UITexture backdroptexture3;
	public UITexture backdroptexture4;
	public UITexture backdroptexture5;
	public UITexture jinzhitexture2;
	public UITexture jinzhitexture3;
	public UITexture jinzhitexture4;
	public UITexture jinzhitexture5;
	public UIButton closeBtn;
	public UIButton RecipesBtn;

	public GameObject EffectFang;

	public GameObject EffectQuan;
	
	public GameObject explosionParent;
	/// <summary>
	/// Small effect spawned under explosionParent when an instant craft request is sent.
	/// </summary>
	GameObject EffectExplosion;
	/// <summary>
	/// Long effect spawned while a forging queue is running; QueueFinish removes it.
	/// </summary>
	GameObject EffectExplosion2;
	public int EquipmentID;
	int EquipIndex;
	public int EquipInfoID;
	public int InfoID;
	public int UpQualityUID;
	string strRes;
	string RequipRes;
	/// <summary>
	/// Recipe row copied from Game.EquipmentMgr.LineRow in EquipCraft; CraftEquipMaterial and
	/// InitSilverGold read it, so it must be set before they run.
	/// </summary>
	private ExlRow Line;
	/// <summary>
	/// Cleared after the first OnEnable, so the guide step runs only on later enables.
	/// </summary>
	bool ifFristin = true;
	/// <summary>
	/// Chooses the advance request (with EquipmentID) over the combine request (with InfoID) in
	/// both craft handlers.
	/// </summary>
	public bool Isupgrade;
	private GameObject EquipItemListStr;
	int Quality;
	/// <summary>
	/// Grid cell size in pixels used by the layout in InitEquipmentComBin.
	/// </summary>
	private static readonly int Height = 104;
	private static readonly int Width = 104;
	/// <summary>
	/// True while a forging queue exists; it keeps the close button disabled.
	/// </summary>
	public  bool ifForge;
	/// <summary>
	/// Running forging queue entry; its args carry the equipment ID, quality and level that
	/// InitMaterial reads.
	/// </summary>
	PBQueueTimeInfo Equipinfo;
	void Awake()
	{
		ifForge = false;
		EffectFang.SetActive(false);
		EffectQuan.SetActive(true);
		EffectExplosion=GameAssetCache.LoadPrefab("Prefabs/EquipMentUI/EquipmentSmallEffect", false, true, true) as GameObject;
		EffectExplosion2 = GameAssetCache.LoadPrefab("Prefabs/EquipMentUI/EquipmentLongEffect", false, true, true) as GameObject;
        YinBiCount.text = GameCoinUtil.CoinFormat(Game.LocalResMgr.GetLocalSilver());
		SetLabBtnState();
		GameObject obj = GameAssetCache.LoadPrefab("Prefabs/CommonPrefab/CommonUITitleSmall",false,true,true) as GameObject;
		GameObject childGO = NGUITools.AddChild(this.gameObject, obj);
		CommonUITitleSmall cus = childGO.GetComponent<CommonUITitleSmall>();
        cus.Init(ExlDataMgr.GetText(3223), ExlField_StrategyId.GetUIToStrategyId("ForgeUI"), true);
		EquipItemListStr = GameAssetCache.LoadPrefab("Prefabs/EquipMentUI/EquipItemList", false, true, true) as GameObject;
	}

	
	/// <summary>
	/// Order matters: EquipCraft fills Line, which CraftEquipMaterial and InitSilverGold read.
	/// CheakQueueTime runs last so that a running forge replaces the recipe panel.
	/// </summary>
	void OnEnable()
	{
		Singleton<Game>.Instance.EquipmentAdd += new Game.OnEquipmentAdd(AddEquipMethod);
		Singleton<Game>.Instance.EquipmentDelete += new Game.OnEquipmentDelete(EquipmentDelete);
		Singleton<Game>.Instance.EquipmentUpdate += new Game.OnEquipmentUpdate(UpdateEquipMent);

		Singleton<Game>.Instance.QueueTimeUpdate += new Game.OnS2CQueueTimeUpdate(QueueTimeUpdate);
		Singleton<Game>.Instance.QueueTimeFinish +=new Game.OnQueueTimeFinish(QueueFinish);
		InitEquipmentComBin();
		EquipCraft();
		CraftEquipMaterial();
		InitSilverGold();
		CheakQueueTime();
		if (UIGuideMgr.gettype() && !ifFristin)
		{
			Game.C2CGuide();
		}
		if (ifFristin)
		{
			ifFristin = false;
		}
	}

	void OnDisable()
	{
		// Removing a freshly built delegate works because delegate removal matches on target and
		// method.
		Singleton<Game>.Instance.EquipmentAdd -= new Game.OnEquipmentAdd(AddEquipMethod);
		Singleton<Game>.Instance.EquipmentUpdate -= new Game.OnEquipmentUpdate(UpdateEquipMent);
		Singleton<Game>.Instance.EquipmentDelete -= new Game.OnEquipmentDelete(EquipmentDelete);
		Singleton<Game>.Instance.QueueTimeUpdate -= new Game.OnS2CQueueTimeUpdate(QueueTimeUpdate);
		Singleton<Game>.Instance.QueueTimeFinish -= new Game.OnQueueTimeFinish(QueueFinish);
	}
	void QueueTimeUpdate(PBQueueTimeInfo qInfo)
	{
		YinBiCount.text = GameCoinUtil.CoinFormat(Game.LocalResMgr.GetLocalSilver());
		CheakQueueTime();
	}
	/// <summary>
	/// Scans the queue list for type 9 entries. For each one it marks forging, redraws the slots
	/// from that entry, spawns the long effect and disables close. It runs on every enable and on
	/// every queue update.
	/// </summary>
	void CheakQueueTime()
	{
		foreach (PBQueueTimeInfo info in Game.QueTimeMgr.QueueTimeList)
		{
			if (info.type == 9)
			{
                
				ifForge = true;
				Equipinfo = info;
				InitMaterial();
				NGUITools.AddChild(explosionParent, EffectExplosion2);
				DealButtons(ifForge);
			}
		}
	}

	/// <summary>
	/// Only the forging queue type resets the panel: the effects are cleared, close is re-enabled,
	/// and the slots and cost labels are emptied.
	/// </summary>
	void QueueFinish(QueueTimeType type)
	{
		if(type == QueueTimeType.QUEUE_FORGING)
		{
            ifForge = false;
			NGUITools.ClearChildren(explosionParent.transform, false);
			DealButtons(ifForge);
			ClickEliminate();
		}
	}
	
	void DealButtons(bool isForge)
	{
		if(isForge)
		{
			closeBtn.isEnabled = false;
		}
		else
		{
			closeBtn.isEnabled = true;
		}
	}

	void AddEquipMethod(PBItem Equip)
	{
		InitEquipmentComBin();
	}

	void EquipmentDelete(int EquipId)
	{
		InitEquipmentComBin();
	}

	void UpdateEquipMent(PBItem Equip)
	{
		InitEquipmentComBin();
	}

	/// <summary>
	/// Consumes the handoff left in Game.EquipmentMgr. It copies the equipment ID, recipe row and
	/// icon, and shows the icon in slot 1 when one is present. It then clears the source values, so
	/// a later enable without a new handoff starts with an empty slot.
	/// </summary>
	void EquipCraft()
	{
		InfoID = Game.EquipmentMgr.EquipInfoID;
		Line = Game.EquipmentMgr.LineRow;
		YinBiCount.text = GameCoinUtil.CoinFormat(Game.LocalResMgr.GetLocalSilver());
		strRes = Game.EquipmentMgr.IconRes;
		RequipRes = strRes;
		EquipInfoID = Game.EquipmentMgr.EquipInfoID;
		if (strRes != null)
		{
			backdroptexture1.mainTexture = null;
			Isupgrade = false;
			// A fresh recipe passes quality 1 to the info window; ClickInfo replaces it with a
			// forge's quality.
			UpQualityUID = 1;
			texture1.mainTexture = GameAssetCache.LoadTexture(strRes, true, true, true, true, true);
			EffectFang.SetActive(true);
		}
		Game.EquipmentMgr.EquipInfoID = 0;
		Game.EquipmentMgr.LineRow = null;
		Game.EquipmentMgr.IconRes = null;
	}

	/// <summary>
	/// Rebuilds the whole grid from EquipmentList on enable and on every add, delete or update
	/// event; entries without an Equipment row are not placed.
	/// </summary>
	void InitEquipmentComBin()
	{
		NGUITools.ClearChildren(grid.transform, false);
		int index = 0;
		foreach (PBItem EquipInfo in Game.EquipmentMgr.EquipmentList)
		{
			PBEquipInfo info = EquipInfo.equip;
			ExlRow line = ExlDataMgr.Equipment.GetRowById(info.equip_id);
			if (line != null)
			{
				GameObject ObjitemLIst;
				ObjitemLIst = NGUITools.AddChild(grid, EquipItemListStr);
				// Six columns of 104 px cells: x = col*104 - 260 and y = 52 - row*104. Index 0
				// sits at (-260, 52); index 7 is column 1, row 1, giving (-156, -52).
				ObjitemLIst.transform.localPosition = new Vector3(index % 6 * Width - 2 * Width - 52, index / 6 * -Height + Height / 2, 0);
				index++;
				UIDragScrollView Itemdrag = ObjitemLIst.GetComponent<UIDragScrollView>();
				Itemdrag.scrollView = scrowview;
				EquipItemList Item = ObjitemLIst.GetComponent<EquipItemList>();
				bool isContain = Game.EquipmentMgr.IsContentMaterial(info.equip_id, info.quality);
				int quality  = info.quality;
				int level = info.level;
				// The LevelLimit row is keyed by quality, and its PromoteLevel decides the two
				// flags passed to Init. Level reached with materials present gives (true, true),
				// level only gives (true, false), and otherwise (false, false).
				ExlRow pLine = ExlDataMgr.LevelLimit.GetRowById(quality);
				if(pLine == null)
					continue;
				int prolevel = (int)pLine.GetRowField(ExlField_LevelLimit.PromoteLevel);
				if (level >= prolevel && isContain)
				{
					Item.Init(EquipInfo, info,true, true,this.gameObject);
				}

				else if(level >= prolevel)
				{
					Item.Init(EquipInfo,info, true, false,this.gameObject);
				}
				else
				{
					Item.Init(EquipInfo, info, false, false,this.gameObject);
				}
			}
		}
		scrowview.RepositionLate();
	}

	public void ClickRecipeBtn()
	{
		GameObject RecipeUIPrefab = GameAssetCache.LoadPrefab("Prefabs/EquipMentUI/EquipMentRecipesUI", false, true, true) as GameObject;
	}
	
	/// <summary>
	/// Empties the slots and cost labels and forgets the equipment, but leaves the material IDs in
	/// Game.EquipmentMgr. ClearEliminate also zeroes those IDs and rebuilds the grid.
	/// </summary>
	public void ClickEliminate()
	{
		SetImageState();
		SetLabBtnState();
		EquipInfoID = 0;
		EffectFang.SetActive(false);

	}
	public void ClearEliminate()
	{
		EquipInfoID = 0;
		Game.EquipmentMgr._EquipMaterialID5 = 0;
		Game.EquipmentMgr._EquipMaterialID4 = 0;
		Game.EquipmentMgr._EquipMaterialID3 = 0;
		Game.EquipmentMgr._EquipMaterialID2 = 0;
		SetImageState();
		SetLabBtnState();
		EffectFang.SetActive(false);
		InitEquipmentComBin();
	}

	/// <summary>
	/// Resets the slots and material IDs. When a recipe row is present, it reads four material IDs
	/// from columns 5, 7, 9 and 11. Each ID with a Material row takes the next slot from 2 to 5
	/// with the quality-1 backdrop; an ID without a row leaves no gap, and later IDs move up.
	/// </summary>
	void CraftEquipMaterial()
	{
		Game.EquipmentMgr._EquipMaterialID5 = 0;
		Game.EquipmentMgr._EquipMaterialID4 = 0;
		Game.EquipmentMgr._EquipMaterialID3 = 0;
		Game.EquipmentMgr._EquipMaterialID2 = 0;
		SetImageState();
		SetLabBtnState();
		EffectFang.SetActive(false);
		if (Line != null)
		{
			texture1.gameObject.SetActive(true);
			texture2.gameObject.SetActive(true);
			texture3.gameObject.SetActive(true);
			texture4.gameObject.SetActive(true);
			texture5.gameObject.SetActive(true);
			EffectFang.SetActive(true);
			List<int> ItemList = new List<int>();
			for (var i = 5; i < 12; i += 2)
			{
				
				string MaterialID  = Line.GetRowField(i).ToString();
				ItemList.Add(int.Parse(MaterialID));
			}
			int index = 0;
			foreach(int item in ItemList)
			{
				ExlRow MaterialLine = ExlDataMgr.Material.GetRowById(item);
				if (MaterialLine != null)
				{
					index++;
					string MaterialResStr = MaterialLine.GetRowField(ExlField_EquipMaterial.Res).ToString();
					GetmaterilIcon(index, MaterialResStr);
					SelectMaterialTone(index, item,0);
				}
			}
		}
	}
	/// <summary>
	/// Redraws the slots for a running forge from its queue args instead of Line. Each loop below
	/// runs at most once, so it reads args[0] as the equipment ID, args[1] as the quality and
	/// args[3] as the level, each only when the list is long enough.
	/// </summary>
	void InitMaterial()
	{
		SetImageState();
		EffectFang.SetActive(false);
		if (Equipinfo != null)
		{
			texture1.gameObject.SetActive(true);
			texture2.gameObject.SetActive(true);
			texture3.gameObject.SetActive(true);
			texture4.gameObject.SetActive(true);
			texture5.gameObject.SetActive(true);
			EffectFang.SetActive(true);
		
			string eqInfoID = null;
			List<string> list = Equipinfo.args.values;
			for(int i =0;i<list.Count;i++)
			{
				eqInfoID = list[i];
				EquipInfoID = int.Parse(list[i]);
				break;
			}
			for(int i =1;i<list.Count;i++)
			{
				Quality = int.Parse(list[i]);
				Game.EquipmentMgr._MaterialQualityId = Quality;
				break;
			}
			for(int i =3;i<list.Count;i++)
			{
				Game.EquipmentMgr.EquipLevel = int.Parse(list[i]);
				break;
			}
			texture1.mainTexture = GameAssetCache.LoadTexture(ExlField_EquipMent.GetRes(int.Parse(eqInfoID)), true, true, true, true, true);
			// This local Line shadows the field, so a forge's recipe row does not replace the row
			// used for pricing.
			ExlRow Line = ExlDataMgr.EquipmentMake.GetRowById(int.Parse(eqInfoID));
			List<int> ItemList = new List<int>();
			if (Line != null)
			{
				for (var i = 5; i < 12; i += 2)
				{
				
					string MaterialID  = Line.GetRowField(i).ToString();
					ItemList.Add(int.Parse(MaterialID));
				}
			}
			int index = 0;
			GetMaterialResOrQuality(index, ItemList);
		}
	}

	/// <summary>
	/// Zero labels and both buttons disabled form the idle state; InitSilverGold re-enables the
	/// buttons only when a recipe is set.
	/// </summary>
	void SetLabBtnState()
	{
		YinBiMoneyLab.text = "0";
		JinBiMoneyLab.text = "0";
		LeftBtn.isEnabled = false;
		RightBtn.isEnabled = false;
	}

	void SetImageState()
	{
		jinzhitexture2.gameObject.SetActive(false);
		jinzhitexture3.gameObject.SetActive(false);
		jinzhitexture4.gameObject.SetActive(false);
		jinzhitexture5.gameObject.SetActive(false);
		texture1.gameObject.SetActive(false);
		texture2.gameObject.SetActive(false);
		texture3.gameObject.SetActive(false);
		texture4.gameObject.SetActive(false);
		texture5.gameObject.SetActive(false);
		backdroptexture1.mainTexture = null;
		backdroptexture2.mainTexture = null;
		backdroptexture3.mainTexture = null;
		backdroptexture4.mainTexture = null;
		backdroptexture5.mainTexture = null;
	}

	/// <summary>
	/// Quality 0 is treated as 1, and qualities 1 to 6 select a backdrop; any other quality leaves
	/// the path null. Slot indexes 1 to 3 go to backdrops 2 to 4 and any other index goes to
	/// backdrop 5. The item ID is recorded in the matching _EquipMaterialID field.
	/// </summary>
	void SelectMaterialTone(int index, int itemid, int _qualityid)
	{
		if (_qualityid == 0)
			_qualityid = 1;
		string strquality = null;
		switch (_qualityid)
		{
			case 1:
				strquality = "Textures/CommonIcons/DJ-ditu01";
				break;
			case 2:
				strquality = "Textures/CommonIcons/DJ-ditu02";
				break;
			case 3:
				strquality = "Textures/CommonIcons/DJ-ditu03";
				break;
			case 4:
				strquality = "Textures/CommonIcons/DJ-ditu04";
				break;
			case 5:
				strquality = "Textures/CommonIcons/DJ-ditu05";
				break;
			case 6:
				strquality = "Textures/CommonIcons/DJ-ditu06";
				break;
			
		}
		if (index == 1)
		{
			backdroptexture2.mainTexture = GameAssetCache.LoadTexture(strquality, true, true, true, true, true);
			Game.EquipmentMgr._EquipMaterialID2 = itemid;
		}
		else if (index == 2)
		{
			backdroptexture3.mainTexture = GameAssetCache.LoadTexture(strquality, true, true, true, true, true);
			Game.EquipmentMgr._EquipMaterialID3 = itemid;
		}
		else if (index == 3)
		{
			backdroptexture4.mainTexture = GameAssetCache.LoadTexture(strquality, true, true, true, true, true);
			Game.EquipmentMgr._EquipMaterialID4 = itemid;
		}
		else
		{
			backdroptexture5.mainTexture = GameAssetCache.LoadTexture(strquality, true, true, true, true, true);
			Game.EquipmentMgr._EquipMaterialID5 = itemid;
		}
	}

	/// <summary>
	/// Indexes 1 to 4 map to textures 2 to 5; other indexes load nothing.
	/// </summary>
	void GetmaterilIcon(int index, string MaterialRes)
	{
		switch (index)
		{
			case 1:
				texture2.mainTexture = GameAssetCache.LoadTexture(MaterialRes, true, true, true, true, true);
				break;
			case 2:
				texture3.mainTexture = GameAssetCache.LoadTexture(MaterialRes, true, true, true, true, true);
				break;
			case 3:
				texture4.mainTexture = GameAssetCache.LoadTexture(MaterialRes, true, true, true, true, true);
				break;
			case 4:
				texture5.mainTexture = GameAssetCache.LoadTexture(MaterialRes, true, true, true, true, true);
				break;
		}
	}

	/// <summary>
	/// Prices the recipe. The silver label comes from NeedSilver, and the gold label from the time
	/// cost, plus the silver's gold cost when silver is short. RightBtn is disabled when silver is
	/// short, and LeftBtn when the shown gold exceeds the role's gold.
	/// </summary>
	void InitSilverGold()
	{
	
		if (Line != null)
		{
			LeftBtn.isEnabled = true;
			RightBtn.isEnabled = true;
			string NeedSilver = Line.GetRowField(ExlField_EquipMentMaking.NeedSilver).ToString();
			int constTime = (int)Line.GetRowField(ExlField_EquipMentMaking.OriginalTime);
			//加速buff加快制作时间
			int bufferPercent = Game.RoleBoostsBufferMgr.BoostsBufferOnceTotalValue(3);
		
			// The boost shortens the time: 600 s with a boost of 2000 gives 600 * 10000 / 12000 =
			// 500 s.
			int needTime = (int)(constTime * 1.00 * 10000/(10000+bufferPercent));
			YinBiMoneyLab.text = GameCoinUtil.ToQianFenHaoString(long.Parse(NeedSilver));
			if (int.Parse(NeedSilver) > Game.LocalResMgr.GetLocalSilver())
			{
				RightBtn.isEnabled = false;
				// When silver is short, the gold price covers the whole silver amount, not just
				// the shortfall.
				JinBiMoneyLab.text = (ExlField_ItemInstantCost.GetCostGold(CostTypes.TIME, needTime) + ExlField_ItemInstantCost.GetCostGold(CostTypes.SILVER, int.Parse(NeedSilver))).ToString();
				if (int.Parse(JinBiMoneyLab.text) > Singleton<Game>.Instance.ClientRoleInfo.gold)
				{
					LeftBtn.isEnabled = false;
				}
			}
			else
			{
				JinBiMoneyLab.text = ExlField_ItemInstantCost.GetCostGold(CostTypes.TIME, needTime).ToString();
				if (int.Parse(JinBiMoneyLab.text) > Singleton<Game>.Instance.ClientRoleInfo.gold)
				{
					LeftBtn.isEnabled = false;
				}
			}
		}
	}

	/// <summary>
	/// Fills slots from index + 1 onward, one per ID, and uses the forge's Quality for every
	/// backdrop instead of quality 1.
	/// </summary>
	void GetMaterialResOrQuality(int index, List<int> ItemList)
	{
		for (int j = 0; j < ItemList.Count; j++)
		{
			
			ExlRow MaterialLine = ExlDataMgr.Material.GetRowById(ItemList[j]);
			string MaterIalId = MaterialLine.GetRowField(ExlField_EquipMaterial.MaterialID).ToString();
			index++;
			string MaterialResStr = MaterialLine.GetRowField(ExlField_EquipMaterial.Res).ToString();
			GetmaterilIcon(index, MaterialResStr);
			SelectMaterialTone(index, ItemList[j],Quality);
		}
	}

	/// <summary>
	/// Opens the info window only when an equipment is set; a nonzero forge quality replaces
	/// UpQualityUID first.
	/// </summary>
	public void ClickInfo()
	{
		if (EquipInfoID != 0)
		{
			if (Quality != 0)
			{
				UpQualityUID = Quality;
			}
			GameObject EquipMentPrefab = GameAssetCache.LoadPrefab("Prefabs/EquipMentUI/EquipMentInforMation", false, true, true) as GameObject;
			GameObject Obj = NGUITools.AddChild(this.gameObject, EquipMentPrefab);
			EquipMentInforMation EquipmentIn = Obj.GetComponent<EquipMentInforMation>();
			EquipmentIn.InitEquipMentInforMation(EquipInfoID, Game.EquipmentMgr.EquipLevel, UpQualityUID);
		}
	}
	/// <summary>
	/// Sends the request with flag 0 and only zeroes the labels and buttons, leaving the slots
	/// shown. ClickNowCraft sends flag 1, spawns the small effect and clears the slots at once.
	/// </summary>
	public void ClickNormalCraft()
	{
		if(Isupgrade)
		{
			GameSendMsg.C2SEquipmentAdvance(EquipmentID,0);
		}
		else 
		{
			GameSendMsg.SendC2S_EQUIP_CONBINE(InfoID, 0);
		}
		LeftBtn.isEnabled = false;
		RightBtn.isEnabled = false;
		JinBiMoneyLab.text = "0";
		YinBiMoneyLab.text = "0";
		AudioClip TieJiangPu=GameAssetCache.LoadAudioClip("Musics/buidmusic/tiejiangpu",false,true,true,true);
		BackSoundMgr.Instance.SoundRes.PlayOneShot(TieJiangPu);
	}

	public void ClickNowCraft()
	{

		if (Isupgrade)
		{
			GameSendMsg.C2SEquipmentAdvance(EquipmentID, 1);
		}
		else
		{
			GameSendMsg.SendC2S_EQUIP_CONBINE(InfoID, 1);
		}
		NGUITools.AddChild(explosionParent, EffectExplosion);
		AudioClip TieJiangPu=GameAssetCache.LoadAudioClip("Musics/buidmusic/tiejiangpu",false,true,true,true);
		BackSoundMgr.Instance.SoundRes.PlayOneShot(TieJiangPu);
		ClickEliminate();
	}
	public void ClickMoreInformation()
	{
		CommonMoreInfoUI.OpenCommonMoreInfoUI(ExlDataMgr.GetText(3216), ExlDataMgr.GetText(3214));
	}
	/// <summary>
	/// The four handlers map material slots 2 to 5 to their recorded IDs.
	/// </summary>
	public void MaterailProperty1()
	{
		OpenMateaialProperty(Game.EquipmentMgr._EquipMaterialID2);
	}

	public void MaterailProperty2()
	{
		OpenMateaialProperty(Game.EquipmentMgr._EquipMaterialID3);
	}

	public void MaterailProperty3()
	{
		OpenMateaialProperty(Game.EquipmentMgr._EquipMaterialID4);
	}

	public void MaterailProperty4()
	{
		OpenMateaialProperty(Game.EquipmentMgr._EquipMaterialID5);
	}
	/// <summary>
	/// The click sound plays even for an empty slot (ID 0), which opens nothing. A missing Material
	/// row still opens the window, with a null name and description. A null window ends the call.
	/// </summary>
	void OpenMateaialProperty(int _materialID)
	{
		AudioClip AnniuYiAudio=GameAssetCache.LoadAudioClip("MusicClient/anniu01",false,true,true,true);
		BackSoundMgr.Instance.SoundRes.PlayOneShot(AnniuYiAudio);
		if (_materialID != 0)
		{
			ExlRow line = ExlDataMgr.Material.GetRowById(_materialID);
			string MatDes = null;
			string MaterialName = null;
			if (line != null)
			{
				MatDes = line.GetRowField(ExlField_EquipMaterial.Describe).ToString();
				MaterialName = line.GetRowField(ExlField_EquipMaterial.Name).ToString();
			}

			ComponentBase obj = WorldUIMain.Instance.OpenUIWindowBase("Prefabs/GemMaterial/GemMateralInformation", 0);
			if(obj == null)
			{
				return;
			}
			(obj as GemMateralInformation).Init(_materialID, ExlDataMgr.GetText(3233), MaterialName, MatDes, Game.EquipmentMgr._MaterialQualityId);
		}
	}
}
/// <summary>
/// Lists a recipe from EquipMentMakingUI.LineRow. First comes the silver cost from column 13, then
/// owned items matching the IDs in columns 5, 7, 9 and 11, then higher-level substitutes, then the
/// requirements still missing.
/// </summary>
public class MaterialItemList : MonoBehaviour
{
	public GameObject grid;

	public UIButton CraftBtn;
	ExlRow Line;
	GameObject EquipMnetMaterialStr;
	GameObject obj;
	void Awake()
	{
		Line = EquipMentMakingUI.LineRow;
		EquipMnetMaterialStr = GameAssetCache.LoadPrefab("Prefabs/EquipMentUI/EquipMentItemUI", false, true, true) as GameObject;
		Init();
	}

	public void Init()
	{
		int index = 0;
		string NeedSilver = Line.GetRowField(13).ToString();
		obj = NGUITools.AddChild( grid, EquipMnetMaterialStr);
		EquipMentItemUI script = obj.GetComponent<EquipMentItemUI>();
		script.InitSilver(NeedSilver);
		
		List<int> ItemList = new List<int>();
		for (var i = 5; i < 12; i += 2)
		{
			
			string MaterialID  = Line.GetRowField(i).ToString();
			ItemList.Add(int.Parse(MaterialID));
		}
		foreach (PBItem  BI in Game.EquipmentMgr.EquipmentMakingList)
		{
			// Each match is removed from the list, so a required ID listed twice needs two owned
			// entries.
			if (ItemList.Contains(BI.item_id))
			{
				index++;
                ItemList.Remove(BI.item_id);
				ExlRow line = ExlDataMgr.Material.GetRowById(BI.item_id);
				if (line != null)
				{
					obj = NGUITools.AddChild(grid, EquipMnetMaterialStr);
					EquipMentItemUI script1 = obj.GetComponent<EquipMentItemUI>();
					script1.Init(line);
				}
			}
		}
		// index is passed by value, so the count that GetMaterial reaches does not change the
		// check below.
		if (ItemList.Count != 0)
		{
			GetMaterial(ItemList, index);
		}
		// Whatever is still unmatched is shown through InitMaterial.
		if (index < 4)
		{
			for (int i = 0; i < ItemList.Count; i++)
			{
				ExlRow RewLine1 = ExlDataMgr.Material.GetRowById(ItemList[i]);
				if (RewLine1 != null)
				{
					obj = NGUITools.AddChild(grid, EquipMnetMaterialStr);
					EquipMentItemUI script1 = obj.GetComponent<EquipMentItemUI>();
					script1.InitMaterial(RewLine1);
				}
			}
		}


	}

	/// <summary>
	/// An owned material substitutes for a requirement when both rows share the same MaterialID
	/// field and the owned one has a higher MaterialLevel, e.g. owned level 3 for required level 2.
	/// Each substitute removes the requirement and shows the required row. CraftBtn is enabled only
	/// when the count lands exactly on 4.
	/// </summary>
	private void GetMaterial(List<int> ItemList, int index)
	{
		foreach (PBItem BI in Game.EquipmentMgr.EquipmentMakingList)
		{
			ExlRow line = ExlDataMgr.Material.GetRowById(BI.item_id);
			if(line == null )
				continue;
				string MaterialProperty = line.GetRowField(ExlField_EquipMaterial.MaterialID).ToString();
				string level = line.GetRowField(ExlField_EquipMaterial.MaterialLevel).ToString();
				for (int i = 0; i < ItemList.Count; i++)
				{
					ExlRow line1 = ExlDataMgr.Material.GetRowById(ItemList[i]);
					if(line1 == null)
					continue;
					string MaterialProperty1 = line1.GetRowField(ExlField_EquipMaterial.MaterialID).ToString();
					string level1 = line1.GetRowField(ExlField_EquipMaterial.MaterialLevel).ToString();
					if (MaterialProperty == MaterialProperty1 && (int.Parse(level) > int.Parse(level1)))
					{
						index++;
						if (index <= 4)
						{
							ItemList.Remove(ItemList[i]);
							obj = NGUITools.AddChild(grid, EquipMnetMaterialStr);
							EquipMentItemUI script1 = obj.GetComponent<EquipMentItemUI>();
							script1.Init(line1);
						}
					}	
				}

		}
		if (index == 4)
		{
			CraftBtn.isEnabled = true;
		}
		else
		{
			CraftBtn.isEnabled = false;
		}
	}
}
