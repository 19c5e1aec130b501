/*
 * Shows a level-up window for a carrier, one level-up at a time, from two static queues that hold
 * the state before and after the level-up. OpenHeroLevelBox queues the pair and, unless told not
 * to, calls ShowHeroLevelBox. ShowHeroLevelBox opens the window only in the city scene when no
 * panel, window or guide is showing, fills it from the head of both queues and then drops that
 * head. Closing the window calls ShowHeroLevelBox again, so queued level-ups appear in turn.
 */
using System.Collections.Generic;
using net_pb;
using UnityEngine;

public class HeroLevelUpBox : ComponentBase
{
	/// <summary>
	/// Oldinfo and Newinfo are paired by index. Each list skips a new entry whose produceId is
	/// already present.
	/// </summary>
	private static List<S2CAirCraftCarrier> Oldinfo = new List<S2CAirCraftCarrier>();

	private static List<S2CAirCraftCarrier> Newinfo = new List<S2CAirCraftCarrier>();

	public UILabel HeroSkillPoint;

	public GameObject SkillEffect;

	public UITexture HeroImg;

	public UILabel CVTitle;

	public UILabel Attack;

	public UILabel Health;

	public UILabel Defend;

	public UILabel Load;

	public GameObject LightEffect;

	public GameObject BeforeBtnObj;

	public GameObject AfterBtnObj;

	private static ComponentBase LevelUpObj;

	private string Blue = "[CEE9FF]";

	private string Yello = "[FD9530]";

	/// <summary>
	/// These ids are saved before the queue heads are removed, so ClickSkillPointBtn can still open
	/// the skill tree for the carrier shown.
	/// </summary>
	private static int curCVProduceId;

	private static int curCVInfoId;

	private void Awake()
	{
	}

	private void OnEnable()
	{
		Singleton<Game>.Instance.ShowWindowEffect += ShowEffect;
		// The light effect starts hidden and is then switched by the ShowWindowEffect event.
		ShowEffect(false);
		AudioClip clip = Resources.Load("Musics/gnmusic/zcshengji") as AudioClip;
		BackSoundMgr.Instance.SoundRes.PlayOneShot(clip);
	}

	private void OnDisable()
	{
		Singleton<Game>.Instance.ShowWindowEffect -= ShowEffect;
	}

	private void ShowEffect(bool ifshow)
	{
		if (LightEffect != null)
		{
			LightEffect.SetActive(ifshow);
		}
	}

	private void OnDestroy()
	{
		WorldUIMain.Instance.JudgeGohomeGuideWhenACLvUPClose();
	}

	private void Start()
	{
	}

	private void InitCVLevelUpBox()
	{
		HeroImg.mainTexture = GameAssetCache.LoadTexture(ExlField_CVData.GetBodyRes(Newinfo[0].infoId));
		HeroImg.MakePixelPerfect();
		// Each stat shows the new value minus the old one; for example, 12 skill points at the new
		// level and 9 at the old give "+3".
		HeroSkillPoint.text = "+" + (ExlField_CVLevel.GetSkillPoint(Newinfo[0].level, ExlField_CVData.GetQuality(Newinfo[0].infoId)) - ExlField_CVLevel.GetSkillPoint(Oldinfo[0].level, ExlField_CVData.GetQuality(Oldinfo[0].infoId)));
		CVTitle.text = Blue + ExlField_CVData.GetName(curCVInfoId) + "[-] " + Yello + ExlDataMgr.GetText(2000051) + Newinfo[0].level + "[-] ";
		Attack.text = "+" + (ExlField_CVData.GetCommandRealValue(Newinfo[0].infoId, Newinfo[0].level) - ExlField_CVData.GetCommandRealValue(Oldinfo[0].infoId, Oldinfo[0].level));
		Health.text = "+" + (Game.CVMgr.GetCVHpByCvId(Newinfo[0]) - Game.CVMgr.GetCVHpByCvId(Oldinfo[0]));
		Defend.text = "+" + (ExlField_CVData.GetDefRealValue(Newinfo[0].infoId, Newinfo[0].level) - ExlField_CVData.GetDefRealValue(Oldinfo[0].infoId, Oldinfo[0].level));
		Load.text = "+" + (ExlField_CVData.GetLoadRealValue(Newinfo[0].infoId, Newinfo[0].level) - ExlField_CVData.GetLoadRealValue(Oldinfo[0].infoId, Oldinfo[0].level));
		if (Newinfo[0] != null)
		{
			// Below level 5 BeforeBtnObj shows, and from level 5 on AfterBtnObj shows.
			if (Newinfo[0].level < 5)
			{
				BeforeBtnObj.SetActive(true);
				AfterBtnObj.SetActive(false);
			}
			else
			{
				BeforeBtnObj.SetActive(false);
				AfterBtnObj.SetActive(true);
			}
		}
	}

	public void ClickSkillPointBtn()
	{
		WorldUIMain.Instance.CloseWindowsBase();
		ShowEffect(false);
		// The window is closed first, and the skill panel opens only when PopupControlMgr.IsGoOn
		// returns true.
		if (Game.PopupControlMgr.IsGoOn())
		{
			ComponentBase componentBase = WorldUIMain.Instance.OpenWindowsBase("Prefabs/Base/CVSkillPanel");
			((CVSkillPanel)componentBase).InitCVSkillTree(curCVProduceId, curCVInfoId);
		}
	}

	public void ClickCloseHeroBox()
	{
		WorldUIMain.Instance.CloseWindowsBase();
		ShowEffect(false);
		Singleton<Game>.Instance.IsOpenByLevelUp = false;
		// Shows the next queued level-up if the checks in ShowHeroLevelBox allow it.
		ShowHeroLevelBox();
	}

	public static void OpenHeroLevelBox(S2CAirCraftCarrier oldinfo, S2CAirCraftCarrier newinfo, bool isShowNow = true)
	{
		int num = Game.CityMgr.BuildLevel(BuildingType.CVBase);
		GameDebug.Log("增加一个升级了");
		// Only the first queued state for each produceId is kept.
		if (!checkOldListIsHave(oldinfo.produceId))
		{
			Oldinfo.Add(oldinfo);
		}
		if (!checkNewListIsHave(newinfo.produceId))
		{
			Newinfo.Add(newinfo);
		}
		if (isShowNow)
		{
			ShowHeroLevelBox();
		}
	}

	public static void ShowHeroLevelBox()
	{
		// Any of these checks leaves the queues untouched, so the level-up waits for a later call.
		if (!Singleton<Game>.Instance.IsCityScene)
		{
			return;
		}
		if (WorldUIMain.Instance.getPanelOpen())
		{
			return;
		}
		if (WorldUIMain.Instance.GetWindowCount() > 0)
		{
			return;
		}
		if (UIGuideMgr.gettype())
		{
			return;
		}
		if (UIGuideMgr.Instance != null && UIGuideMgr.Instance.isShowMM)
		{
			return;
		}
		if (Oldinfo.Count == 0 || Newinfo.Count == 0)
		{
			return;
		}
		GameDebug.Log("航母升级弹窗哦！");
		Game.CVUped = true;
		curCVProduceId = Newinfo[0].produceId;
		curCVInfoId = Newinfo[0].infoId;
		// InitCVLevelUpBox reads index 0, so the heads are removed only after it has run.
		LevelUpObj = WorldUIMain.Instance.OpenWindowsBase("Prefabs/Hero/HeroLevelUpBox", false);
		((HeroLevelUpBox)LevelUpObj).InitCVLevelUpBox();
		Oldinfo.Remove(Oldinfo[0]);
		Newinfo.Remove(Newinfo[0]);
	}

	private static bool checkOldListIsHave(int produceId)
	{
		int count = Oldinfo.Count;
		for (int i = 0; i < count; i++)
		{
			if (Oldinfo[i].produceId == produceId)
			{
				return true;
			}
		}
		return false;
	}

	private static bool checkNewListIsHave(int produceId)
	{
		int count = Newinfo.Count;
		for (int i = 0; i < count; i++)
		{
			if (Newinfo[i].produceId == produceId)
			{
				return true;
			}
		}
		return false;
	}
}
