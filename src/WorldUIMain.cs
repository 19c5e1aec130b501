/*
 * Runs the main HUD for both the city view and the world-map view. It switches between the two
 * views, opens and closes prefab-backed UI components, and drives the alert lights, guide fingers
 * and battle tips from events on the Game singleton. Each component is loaded once by its path,
 * cached in _windowList and reused. Full-screen panels live on uiPanelStack, stacked pop-ups on
 * uiWindowsStack, and one further window in winObj; GetWindowCount and the guide checks read all
 * three. Opening usually goes BackPanel.Open, then a two-frame coroutine, then a finish step that
 * closes BackPanel and clears _CurrComponenBase and _NewComponenBase. Awake sets Instance and runs
 * OnSceneChange once; that method flips isInWorld only when it runs to its end.
 */
using LitJson;
using net_pb;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// UI主场景
/// </summary>
public class WorldUIMain : MonoBehaviour
{
	/// <summary>
	/// Set in Awake to the live component. Static helpers such as JudgeIfGuideFix reach this HUD
	/// through it, and many methods here use Instance and this interchangeably.
	/// </summary>
	public static WorldUIMain Instance;

	/// <summary>
	/// Hidden by CloseAllScenceBg and shown by ShowScenceBg together with the scene roots. Null
	/// slots are skipped, so the array may hold empty entries.
	/// </summary>
	public GameObject[] UIObjects;//游戏中的UI对象
	public GameObject TopWorldUI;//世界模式界面
	public WorldTop WorldTopUI;
	public GameObject TopCityUI;//城市模式界面
	public WorldBottomCity BottomUI;
	public GameObject TopRight;//战斗提示TIP
	public GameObject TopRightTimeQueueObj;
	public GameObject TopWorldPanel;
	public GameObject BottomCityPanel;
	public GameObject CenterCityUI;
	public ChatUI chatui;
	/// <summary>
	/// OnSceneChange sets this to worldSpriteName once the world map is shown and to citySpriteName
	/// once the city is shown. The early-return path that only closes panels sets the sprite of the
	/// view that stays.
	/// </summary>
	public UISprite MainBtnSprite;//街道，世界的切换图片
	public GameObject MainBtnSpr2;
	public GameObject MainBtnEffect;
	const string citySpriteName = "SJ-huicheng_01";
	const string worldSpriteName = "ZJM-map";
	const string worldViewSpriteName = "show";
	const string worldUnViewSpriteName = "full";
	/// <summary>
	/// True while the top, bottom and menu bars sit at their resting positions. ChangeView tweens
	/// them away when this is true and back when it is false, then flips it.
	/// </summary>
	public bool isWorldUIView;
	/// <summary>
	/// True while the world map is the shown view. Only OnSceneChange changes it, by flipping it at
	/// its very end, so Awake seeds it with the opposite of the wanted start state.
	/// </summary>
	public bool isInWorld;
	/// <summary>
	/// When true, switching to the city view also calls
	/// WorldBattleManager.ShowCityWorldPanelActive.
	/// </summary>
	public bool isCityState;
	public UITexture RedEffect;
	public UITexture RedKuang;
	public GameObject RedLight;
	public GameObject GreenLight;
	/// <summary>
	/// Set by OnUpdateCityEffectByWatchTowerState when only state 2 or 4 watch-tower entries exist.
	/// OpenRedLight reads it to choose the green tip over the red one.
	/// </summary>
	public bool SomeoneHelpme;
	public UILabel ServerTimeLabel;
	public GameObject ToMoveBottom;
	public GameObject ToMoveTop;
	public GameObject ToMoveRight;
	public GameObject MenuView;
	public GameObject BottomAll;

	public GameObject QuestGameObject;
	/// <summary>
	/// True after OpenMainFuncUIPanelBase or OpenCommonUIPanelBase. It becomes false when
	/// CloseOnLastUIPanel empties the panel stack, or when CloseAllUIPanel or OnSceneChange runs.
	/// </summary>
	private bool isUIPanelOpen;
	/// <summary>
	/// Makes OnSceneChange request the king id only on the first entry into the world view for the
	/// life of this component.
	/// </summary>
	bool SendForKingID;

	/// <summary>
	/// Counts render callbacks so that OnRenderObject sets EnterGameState only after the first
	/// rendered frame.
	/// </summary>
	private int index;
	/// <summary>
	/// The single window opened by OpenUIWindowBase, separate from uiWindowsStack. It is null when
	/// no such window is open, and a new OpenUIWindowBase call hides the old one first.
	/// </summary>
	public BtnData winObj;

	public GameObject[] BufferBtns;
	public GameObject BufferBtnsGrid;


	/// <summary>
	/// Raised by BeginOpen and dropped one second later by EndOpen, marking the short span after
	/// OpenUIWindowBase.
	/// </summary>
	public bool IsOpening=false;

	public UICamera _CurrUICamera;


	/// <summary>
	/// True from Awake until Start. It keeps the OnSceneChange call made in Awake from sending
	/// C2SQuitWorld to the server.
	/// </summary>
	private bool FristIN;

	private int FightId;
	// 是否展示在普通服看洲情况
	[HideInInspector]
	public bool ShowMoreworldLand;

	/// <summary>
	/// Shown and hidden only through SetGoHomWeakGuide, which tolerates it being unassigned.
	/// </summary>
	public GameObject GoHomeFinger;

	private GameObject NewObj;

	/// <summary>
	/// Cache of every instantiated component. Each entry's name is the prefab path it was loaded
	/// from, which is the key GetComponentBase matches, so each path is normally instantiated once
	/// and reused.
	/// </summary>
	private List<ComponentBase> _windowList = new List<ComponentBase>();

	private Vector3 _BottomLocalPos = new Vector3(0, -700, 0);
	private Vector3 _zero = Vector3.zero;
	private Vector3 _TopLocalPos = new Vector3(0, 700, 0);
	private Vector3 _FromScale = new Vector3(0.1f, 0.1f, 0.1f);
	private Vector3 _ToScale = new Vector3(1, 1, 1);
	private Vector3 _ToScaleEnd = new Vector3(0.9f, 0.9f, 0.9f);
	private Vector3 _CloseLocalPos = new Vector3(0, 3000, 0);
	private Vector3 _CloseBottomLocalPos = new Vector3(0, -3000, 0);

	/// <summary>
	/// Full-screen panels. Only the top one is kept active: every push hides the previous top, and
	/// CloseLastUIPanel reactivates the new top after a pop.
	/// </summary>
	public Stack<BtnData> uiPanelStack = new Stack<BtnData>();
	/// <summary>
	/// Pop-up windows from OpenWindowsBase. Unlike panels, earlier windows stay active under later
	/// ones, and the close methods always remove the most recently pushed one.
	/// </summary>
	public Stack<BtnData> uiWindowsStack = new Stack<BtnData>();
	#region    GameObject

	public GameObject MiracleBtnParentParent;

	#endregion

	private void Awake()
	{
		index = 0;
		Instance = this;

		isWorldUIView = true;

		// Seeded inverted because OnSceneChange flips it. In an ECity scene it starts true,
		// OnSceneChange takes its city branch and shows the city UI, and the final flip leaves it
		// false. Any other scene starts false and ends true.
		isInWorld = (Singleton<Game>.Instance.SceneType == ESceneType.ECity) ? true : false;
		isUIPanelOpen = false;
		TopWorldUI.SetActive(false);

		FristIN = true;

		// Passing false skips the camera resize. FristIN being true here keeps the city branch
		// from sending C2SQuitWorld.
		OnSceneChange(null, false);

		JudgeShowBufferBtn();
		JudgeShowTimeQueue();
	}

	private TweenPosition tempWorldTopTween;
	private TweenPosition tempBottomTween;
	private TweenPosition tempViewBtnTween;

	private UnityEngine.GameObject _MapLightPanel;
	/// <summary>
	/// Finds the object by name on first use and caches it. A destroyed object compares equal to
	/// null in Unity, so the lookup runs again after that.
	/// </summary>
	private UnityEngine.GameObject MapLightPanel
	{
		get
		{
			if (_MapLightPanel == null)
			{
				_MapLightPanel = UnityEngine.GameObject.Find("MapLightPanel");
			}
			return _MapLightPanel;
		}
	}

	/// <summary>
	/// Clearing FristIN lets later city switches send C2SQuitWorld. ChangeView null-checks the
	/// tweens cached here, so a ChangeView call before Start moves no bars.
	/// </summary>
	void Start()
	{
		FristIN = false;
		tempWorldTopTween = TopWorldPanel.GetComponent<TweenPosition>();
		tempBottomTween = BottomCityPanel.GetComponent<TweenPosition>();
		tempViewBtnTween = MenuView.GetComponent<TweenPosition>();
		GetResourceNumEffect.Instance.Init();
		BattleRecordMgr.JudgeIfGotoWonderPanel();
	}
	
	/// <summary>
	/// Next realtimeSinceStartup value at which Update refreshes the clock label; delayServerTime
	/// spaces the refreshes one second apart.
	/// </summary>
	private float nextServerTime = 0f;
	private float delayServerTime = 1f;

	/// <summary>
	/// Every handler added here has a matching removal in OnDisable, so disabling and re-enabling
	/// the HUD never attaches a handler twice.
	/// </summary>
	void OnEnable()
	{
		Singleton<Game>.Instance.S2CWorldLandBuildingInfoEvt += OnWorldCityInfo;
		Singleton<Game>.Instance.OnS2CShowWonderInfoEvt += InitWonder;
		Singleton<Game>.Instance.OnAddTrackingPositonEvt += OnAddTrackingPositon;
		Singleton<Game>.Instance.AllianceReinforceMax += OnReinForceCase;
		Singleton<Game>.Instance.S2CMaxRallyCountEvt += OnMaxRallyCount;

		Singleton<Game>.Instance.OnS2CWonderMarchsEvt += WorldWonderViewArmyInfo;

		Singleton<Game>.Instance.OnReloadWatchTowerEvt += OnReloadWatchTower;
		Singleton<Game>.Instance.OnUpdateWatchTowerInfoListEvt += OnUpdateCityEffectByWatchTowerState;
		Singleton<Game>.Instance.OnWatchTowerInfoRmEvt += OnUpdateCityEffectByWatchTowerState;
		// Runs once now so the alert lights match the current watch-tower and pirate data on
		// enable, rather than waiting for the next event.
		OnUpdateCityEffectByWatchTowerState();

		Singleton<Game>.Instance.QueueTimeFinish += QueueTimeRefresh;  //升级，科技，生产 时间结束

		Singleton<Game>.Instance.S2CFightScriptID += ShowFightTips;
		Singleton<Game>.Instance.PirateAttackEve += PirateAttackMe;
		Singleton<Game>.Instance.ShowWindowEffect += JudgeGuide;

		if (Singleton<Game>.Instance.SocketState == 4)
		{
			if (Global.Instance != null)
			{
				Global.Instance.CreatMessageCase();
			}
		}

		Singleton<Game>.Instance.MainCityDataEvt += BuildUpdate;
		Singleton<Game>.Instance.QueueTimeUpdate += QueuetimeUpdate;
	}

	/// <summary>
	/// Must remove exactly the fifteen handlers OnEnable adds. A handler left attached keeps this
	/// component referenced from the Game singleton after it is destroyed.
	/// </summary>
	void OnDisable()
	{
		Singleton<Game>.Instance.S2CWorldLandBuildingInfoEvt -= OnWorldCityInfo;
		Singleton<Game>.Instance.OnS2CShowWonderInfoEvt -= InitWonder;
		Singleton<Game>.Instance.OnAddTrackingPositonEvt -= OnAddTrackingPositon;
		Singleton<Game>.Instance.AllianceReinforceMax -= OnReinForceCase;
		Singleton<Game>.Instance.S2CMaxRallyCountEvt -= OnMaxRallyCount;
		Singleton<Game>.Instance.OnS2CWonderMarchsEvt -= WorldWonderViewArmyInfo;

		Singleton<Game>.Instance.OnReloadWatchTowerEvt -= OnReloadWatchTower;
		Singleton<Game>.Instance.OnUpdateWatchTowerInfoListEvt -= OnUpdateCityEffectByWatchTowerState;
		Singleton<Game>.Instance.OnWatchTowerInfoRmEvt -= OnUpdateCityEffectByWatchTowerState;
		Singleton<Game>.Instance.QueueTimeFinish -= QueueTimeRefresh;  //升级，科技，生产 时间结束
		Singleton<Game>.Instance.S2CFightScriptID -= ShowFightTips;
		Singleton<Game>.Instance.PirateAttackEve -= PirateAttackMe;
		Singleton<Game>.Instance.ShowWindowEffect -= JudgeGuide;


		Singleton<Game>.Instance.MainCityDataEvt -= BuildUpdate;
		Singleton<Game>.Instance.QueueTimeUpdate -= QueuetimeUpdate;
	}
	void Update()
	{
		// realtimeSinceStartup ignores Time.timeScale, so the server clock keeps ticking when game
		// time is paused or scaled.
		if (Time.realtimeSinceStartup > nextServerTime)
		{
			nextServerTime = Time.realtimeSinceStartup + delayServerTime;
			if (ServerTimeLabel != null)
			{
				ServerTimeLabel.text = Game.FormatTime(Game.GetServerTimeSeconds(), "HH:mm:ss");
			}
		}

	}

	/// <summary>
	/// Unity calls this after each camera render. The index guard turns it into a one-shot signal
	/// that the first frame has been drawn.
	/// </summary>
	void OnRenderObject()
	{
		if (index == 0)
		{
			Singleton<Game>.Instance.EnterGameState = true;
			index++;

		}
	}
	
	public bool getPanelOpen()
	{
		return isUIPanelOpen;
	}
	#region  Base
	/// <summary>
	/// Loads the prefab, instantiates it under goParent hidden, registers it in _windowList and
	/// returns it. An empty name returns null without loading anything.
	/// </summary>
	private ComponentBase AddComponentBase(string name, GameObject goParent)
	{
		if (string.IsNullOrEmpty(name))
		{
			return null;
		}

		GameObject prefab = GameAssetCache.LoadPrefab(name, false, true, true) as GameObject;
		// Activating the prefab asset makes the clone start active; the next lines then deactivate
		// the clone so the caller's SetActive(true) fires its enable callbacks.
		prefab.SetActive(true);
		GameObject go = NGUITools.AddChild(goParent, prefab);
		go.SetActive(false);
		ComponentBase f = go.GetComponentInChildren<ComponentBase>();
		// Component.name writes the GameObject's name. Renaming it to the path is what lets
		// GetComponentBase find this instance again.
		f.name = name;
		_windowList.Add(f);
		return f;
	}

	/// <summary>
	/// Linear search of _windowList by path. The first match is returned, and null is returned for
	/// an empty name or when nothing matches.
	/// </summary>
	private ComponentBase GetComponentBase(string name)
	{
		if (string.IsNullOrEmpty(name)) 
		{
			return null;
		}

		for (int i = 0; i < _windowList.Count; i++ )
		{
			if(_windowList[i].name == name) 
			{
				// An already shown component is switched off first, so the open method's
				// SetActive(true) runs its OnEnable again and the window reinitialises as if
				// opened fresh.
				if (_windowList[i].gameObject.activeSelf)
				{
					_windowList[i].gameObject.SetActive(false);
				}
				return _windowList[i];
			}
		}

		return null;
	}
	#endregion
	/// <summary>
	/// The building, alliance, daily-quest, VIP, science and BBSHIP queue types all play the same
	/// clip. Any other queue type finishing plays no sound.
	/// </summary>
	private void QueueTimeRefresh(QueueTimeType type)
	{
		if (type == QueueTimeType.QUEUE_BUILDING)
		{
			BackSoundMgr.Instance.SoundRes.PlayOneShot(GameAssetCache.LoadAudioClip("Musics/gnmusic/jianzaoover", false, true, true, true));
		}

		else if (type == QueueTimeType.QUEUE_ALLIANCE || type == QueueTimeType.QUEUE_QUESTDAILY || type == QueueTimeType.QUEUE_VIP)
		{
			BackSoundMgr.Instance.SoundRes.PlayOneShot(GameAssetCache.LoadAudioClip("Musics/gnmusic/jianzaoover", false, true, true, true));
		}

		else if (type == QueueTimeType.QUEUE_SCIENCE || type == QueueTimeType.QUEUE_BBSHIP)
		{
			BackSoundMgr.Instance.SoundRes.PlayOneShot(GameAssetCache.LoadAudioClip("Musics/gnmusic/jianzaoover", false, true, true, true));
		}

	}

	#region//战斗关卡弹独立弹出
	private void ShowFightTips(PBArg3 info)
	{
		int level = Game.CityMgr.BuildLevel(BuildingType.CVBase);
		// The weak guide is tried when the CVBase level lies in the half-open range from Arg1 to
		// Arg2 of config row 112, except at level 3. It runs before the IsShowBattaleTip check, so
		// it still fires when battle tips are turned off.
		if (level >= int.Parse(ExlField_GameConfig.GetArg1(112)) && level < int.Parse(ExlField_GameConfig.GetArg2(112)))
		{
			if (level != 3)
			{
				JudgeWeakGuide();
			}
		}

		int rTow = info.arg1;
		int rFour = info.arg2;
		int rId = info.arg3;

		if (!Singleton<Game>.Instance.IsShowBattaleTip)
		{
			return;
		}


		// Fallback height used when QueueTimeBattleUI does not exist.
		float height = -170f;
		// When arg4 is 1, arg5 replaces arg2 both as the height index and as the tip argument. For
		// arg4 1, arg2 7 and arg5 9, the tip gets 9 and the height of row 9.
		if (info.arg4 == 1)
		{
			rFour = info.arg5;
		}
		// For arg4 2 or 3 the height always comes from row 0, whatever rFour holds.
		if (info.arg4 == 3 || info.arg4 == 2)
		{
			if (QueueTimeBattleUI.Instance != null)
			{
				height = QueueTimeBattleUI.Instance.getBattleTipsHeight(0);
			}
		}
		else
		{
			if (QueueTimeBattleUI.Instance != null)
			{
				height = QueueTimeBattleUI.Instance.getBattleTipsHeight(rFour);
			}
		}
		// Tips are pooled in BattleTips. The first call instantiates one, and later calls reuse
		// the first inactive tip or append a new one when all are showing.
		if (BattleTips.Count == 0)
		{
			GameObject battleTips = (GameObject)GameAssetCache.LoadPrefab("Prefabs/WorldUI/WorldBattleTip", false, true, true);
			GameObject go = NGUITools.AddChild(TopRight, battleTips);
			WorldBattleTip tip = go.GetComponent<WorldBattleTip>();
			BattleTips.Add(tip);
			tip.InitBattleTip(rTow, rFour, height, rId);
		}
		else
		{
			foreach (WorldBattleTip tip in BattleTips)
			{
				if (!tip.gameObject.activeSelf)
				{
					tip.gameObject.SetActive(true);
					tip.InitBattleTip(rTow, rFour, height, rId);
					return;
				}
			}
			GameObject battleTips = (GameObject)GameAssetCache.LoadPrefab("Prefabs/WorldUI/WorldBattleTip", false, true, true);
			GameObject go = NGUITools.AddChild(TopRight, battleTips);
			WorldBattleTip tipNew = go.GetComponent<WorldBattleTip>();
			BattleTips.Add(tipNew);
			tipNew.InitBattleTip(rTow, rFour, height, rId);
		}
	}

	/// <summary>
	/// Same level window as ShowFightTips, but level 3 is not excluded here.
	/// </summary>
	public void JudgeGohomeGuideWhenACLvUPClose()
	{
		int level = Game.CityMgr.BuildLevel(BuildingType.CVBase);
		if (level >= int.Parse(ExlField_GameConfig.GetArg1(112)) && level < int.Parse(ExlField_GameConfig.GetArg2(112)))
		{
			JudgeWeakGuide();
		}
	}

	/// <summary>
	/// The go-home finger is shown only when no exit guide runs, no winObj and no stacked window is
	/// open, and the world map is the current view. Each failed check returns without hiding a
	/// finger already shown.
	/// </summary>
	public void JudgeWeakGuide()
	{
		if (UIGuideMgr.Instance != null && UIGuideMgr.Instance.ISGuideforExit())
		{
			return;
		}
		if (WorldUIMain.Instance.winObj != null)//窗口都关掉
		{
			return;
		}

		if (WorldUIMain.Instance.uiWindowsStack.Count != 0)
		{
			return;
		}
		if (WorldUIMain.Instance != null && WorldUIMain.Instance.isInWorld)
		{
			SetGoHomWeakGuide(true);
		}
	}

	/// <summary>
	/// Handler for ShowWindowEffect. It ignores the flag and hides every guide finger this class
	/// owns.
	/// </summary>
	private void JudgeGuide(bool temp)
	{
		SetGoHomWeakGuide(false);
		HideWeakGuide();
		SetBattleGuideFalse();
	}

	/// <summary>
	/// Showing the go-home finger also hides the pirate-search finger, so the two never appear
	/// together.
	/// </summary>
	public void SetGoHomWeakGuide(bool temp)
	{
		if (GoHomeFinger == null)
		{
			return;
		}
		GoHomeFinger.SetActive(temp);
		if (temp)
		{
			SetBattleGuideFalse();
		}
	}

	public void SetBattleGuideFalse()
	{
		if (WorldTopUI != null)
		{
			WorldTopUI.FindPirateBtn.HideFingerAndEffect();
		}
	}

	//战报没有显示
	public bool HaveNoBattleTips()
	{
		// True when the pool is empty or every pooled tip is inactive. A single active tip makes
		// it false.
		bool result = true;
		if (BattleTips.Count == 0)
		{
			return result;
		}
		for (int i = 0; i < BattleTips.Count; i++)
		{
			if (BattleTips[i].gameObject.activeSelf)
			{
				result = false;
			}
		}
		return result;
	}
	/// <summary>
	/// Pool of battle-tip instances under TopRight. Tips are hidden rather than destroyed so
	/// ShowFightTips can reuse them.
	/// </summary>
	[HideInInspector]
	public List<WorldBattleTip> BattleTips = new List<WorldBattleTip>();
	private float BattlePos = -250f;
	private float BattleBt = 80f;
	#endregion

	/// <summary>
	/// Frame counter shared by every running TweenSubBegin. A new TweenState call resets it, which
	/// also restarts the wait of any coroutine still counting.
	/// </summary>
	int indexx;
	/// <summary>
	/// Defers the open finish for comp by two frames. Type selects the finish step, and a null comp
	/// is ignored.
	/// </summary>
	public void TweenState(ComponentBase comp, int type = 0)
	{
		if (comp == null)
		{
			return;
		}
		indexx = 0;
		StartCoroutine(TweenSubBegin(comp, type));
	}
	/// <summary>
	/// Each pass yields one frame, so the finish runs once indexx has reached 2, after the
	/// component has been active for two frames.
	/// </summary>
	IEnumerator TweenSubBegin(ComponentBase comp, int type = 0)
	{
		while (true)
		{
			if (indexx >= 2)
			{
				break;
			}

			yield return 0;
			indexx++;
		}


		if (comp == null)
		{
			yield break;
		}

		float CommonTime = 0.15f;
		// Types 0 and 100 come from OpenUIWindowBase and type 2 from its other non-zero types. All
		// three end in TweenPositionOver, which closes BackPanel again.
		if (type == 0 || type == 100)
		{ 
			BackPanel.Open();
			TweenPositionOver();
		}
		else if (type == 2)
		{
			TweenPositionOver();
		}
		else
		{
			// Type 1 comes from the panel openers. OpenCommonUIPanelBase sets _NewComponenBase, so
			// TweenScaleOver pushes it onto the panel stack. OpenMainFuncUIPanelBase already
			// pushed its panel and clears _NewComponenBase, so it goes to CityMainTweenScaleOver.
			BackPanel.Open();
			if (_NewComponenBase != null)
			{
				TweenScaleOver();
			}
			else
			{
				CityMainTweenScaleOver();
			}
		}

	}
	/// <summary>
	/// Ignores calls while IsOpening is set. Invoke binds EndOpen by its string name, so renaming
	/// that method breaks the reset without a compile error.
	/// </summary>
	public void BeginOpen()
	{
		if (IsOpening)
		{
			return;
		}
		IsOpening = true;
		Invoke("EndOpen", 1f);
	}
	public void EndOpen()
	{
		if (IsOpening)
		{
			IsOpening = false;
		}
	}
	/// <summary>
	/// The component CloseOnLastUIPanel hides. It is set by CloseTweenState and CloseLastUIPanel
	/// before CloseOnLastUIPanel runs.
	/// </summary>
	private ComponentBase _CloseComp;
	/// <summary>
	/// Type 0 is the winObj close path used by CloseUIWindow. Any other type is the last-panel path
	/// used by CloseLastUIPanel, which ends in TweenScaleFinish.
	/// </summary>
	public void CloseTweenState(ComponentBase comp, int type = 0)
	{
		_CloseComp = comp;
		if (type == 0)
		{
			TweenPositionFinish();
		}
		else
		{
			BackPanel.Open();
			TweenScaleFinish();
		}
	}
	private void TweenPositionFinish()
	{
		CloseOnUIWindow();

		// Guide id 35 is the only guide state in which closing winObj does not send the guide
		// update.
		if (UIGuideMgr.Instance != null && UIGuideMgr.Instance.GuideId != 35)
		{
			Game.C2CGuide();
		}
		JudgeIfGuideFix();

		if (uiPanelStack.Count > 0)
		{
			return;
		}


	}

	/// <summary>
	/// Cached dock-unlock result. Being static, it keeps a true value for the rest of the process,
	/// across scene loads, and is only rechecked while still false.
	/// </summary>
	private static bool UnlockDock = false;
	/// <summary>
	/// One-shot flag consumed by TweenScaleFinish. When set, that close skips showing the quest
	/// finger once, then clears the flag.
	/// </summary>
	public static bool ClickGotoLand;
	//固定引导判断方法
	private static void JudgeIfGuideFix()
	{
		// Runs the fixed guides only in the city scene, with no panel or window of any kind open,
		// no guide type active and no MM guide showing.
		if (!Singleton<Game>.Instance.IsCityScene)
		{
			return;
		}
		if (Instance.getPanelOpen())
		{
			return;
		}
		if (Instance.GetWindowCount() > 0)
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
		// Needs the city view and no AirEffect instance. The GoToCVP guide is judged on every
		// pass, the Fix guide only once the dock is unlocked.
		if (!Instance.isInWorld && AirEffect.Instance == null)
		{
			if (!UnlockDock)
			{
				UnlockDock = Game.CityMgr.IfUnlock(BuildingType.Dock);
			}
			if (UnlockDock)
			{
				Game.FreshmanGuideMgr.judge(GuideTouchTypeEnum.Fix);
			}
			Game.FreshmanGuideMgr.judge(GuideTouchTypeEnum.GoToCVP);
		}
	}

	/// <summary>
	/// Final step of closing the last panel with its effect: hides _CloseComp, updates the quest
	/// view and chat tips, and sends the guide update.
	/// </summary>
	private void TweenScaleFinish()
	{
		BackPanel.Close();
		CloseOnLastUIPanel();
		Game.C2CGuide();
		BackPanel.Close();

		JudgeIfGuideFix();
		// A pending ClickGotoLand suppresses ShowThisFinger for exactly this close.
		if (ClickGotoLand)
		{
			ClickGotoLand = false;
		}
		else if (AjustQuest.Instance != null)
		{
			AjustQuest.Instance.ShowThisFinger();
		}

		if (uiPanelStack.Count > 0)
		{
			return;
		}
	}
	#region    打开关闭开方法
	//打开主界面UI
	public ComponentBase OpenMainFuncUIPanelBase(string path)
	{

		// Opens a main-function panel as the only panel. Everything open is closed first, so after
		// this call the stack holds just the new panel.
		Game.LocalResMgr.IsMainCityResUpdate = false;
		CloseAllUIPanel();
		if (AjustQuest.Instance != null)
		{
			AjustQuest.Instance.CloseQuestFinger();
		}

		_CurrComponenBase = GetComponentBase(path);
		if (_CurrComponenBase == null)
		{
			_CurrComponenBase = AddComponentBase(path, CenterCityUI);
		}
		// Pushed right away, before the tween finish. For that reason the finish takes the
		// CityMainTweenScaleOver route and does not push it a second time.
		uiPanelStack.Push(new BtnData(_CurrComponenBase, BtnData.OpenUIType.TypePanel, null));
		_NewComponenBase = null;
		_OpenedPath = path;
		// Type 1 with _NewComponenBase null routes the finish to CityMainTweenScaleOver, which
		// hides the scene behind the panel.
		TweenState(_CurrComponenBase, 1);
		if (!isInWorld)
		{
			if (BottomUI != null)
			{
				BottomUI.AjustQuestView(true);
			}
		}
		else
		{
			if (BottomUI != null)
			{
				BottomUI.AjustQuestView(false);
			}
		}
		isUIPanelOpen = true;
		chatui.setchatips(false);
		// Activation happens in this call, before the two-frame coroutine finishes, so the finish
		// sees the panel active and CloseAllScenceBg hides the scene.
		if (!_CurrComponenBase.gameObject.activeSelf)
		{
			_CurrComponenBase.gameObject.SetActive(true);
		}
		// Matched by PageEnd calls in the window close paths with the same name, since the
		// component's name is its path.
		MonitorSDK.MonitorSDKManager.PageBegin(path);
		return _CurrComponenBase;
	}
	//打开WIndow
	public ComponentBase OpenUIWindowBase(string path, int type = 0)
	{

		// The previous winObj is hidden at once without a tween, so only one such window exists at
		// a time.
		Game.LocalResMgr.IsMainCityResUpdate = false;
		CloseOnUIWindow();
		BackPanel.Open();

		if (AjustQuest.Instance != null)
		{
			AjustQuest.Instance.CloseQuestFinger();
		}

		_CurrComponenBase = GetComponentBase(path);
		if (_CurrComponenBase == null)
		{
			_CurrComponenBase = AddComponentBase(path, CenterCityUI);
		}
		winObj = new BtnData(_CurrComponenBase, BtnData.OpenUIType.TypeWinObj, null);


		//播放声音
		AudioClip audio = GameAssetCache.LoadAudioClip("Musics/gnmusic/tanchuang", false, true, true, true);
		BackSoundMgr.Instance.SoundRes.PlayOneShot(audio);

		// Maps the caller's type to a finish route: 100 stays 100, any other non-zero value
		// becomes 2 (no BackPanel reopen), and 0 stays 0. A type 5 call, for example, finishes
		// through route 2.
		if (type == 100)
		{
			TweenState(winObj.MyComp, 100);
		}
		else if (type != 0)
		{
			TweenState(winObj.MyComp, 2);
		}
		else
		{
			TweenState(winObj.MyComp, 0);
		}
		BackPanel.Close();
		// Starts the one-second IsOpening span for this window.
		BeginOpen();
		_OpenedPath = path;
		if (!_CurrComponenBase.gameObject.activeSelf)
		{
			_CurrComponenBase.gameObject.SetActive(true);
		}
		MonitorSDK.MonitorSDKManager.PageBegin(path);
		return winObj.MyComp;
	}



	private bool _IsUPShow;
	/// <summary>
	/// Set only by OpenCommonUIPanelBase. When not null at the tween finish, it marks a panel that
	/// still has to be pushed onto uiPanelStack.
	/// </summary>
	private ComponentBase _NewComponenBase;
	/// <summary>
	/// The component being opened. It is cleared by every finish and close step, so it is only
	/// meaningful between an open call and its finish.
	/// </summary>
	private ComponentBase _CurrComponenBase;
	/// <summary>
	/// Path of the last opened component. Every close clears it, and OpenCommonUIPanelBase refuses
	/// to reopen a path equal to it.
	/// </summary>
	private string _OpenedPath = string.Empty;
	//打开弹出面板
	public ComponentBase OpenWindowsBase(string path, bool IsUPShow = false)
	{
		// Unlike OpenUIWindowBase, this stacks the new window on uiWindowsStack and leaves earlier
		// windows open beneath it.
		_IsUPShow = IsUPShow;
		Game.LocalResMgr.IsMainCityResUpdate = false;
		BackPanel.Open();
		if (AjustQuest.Instance != null)
		{
			AjustQuest.Instance.CloseQuestFinger();
		}


		// Restarts the shared counter that TweenWindowsBegin and TweenWindowsAlpheBegin wait on.
		indexwindow = 0;

		_CurrComponenBase = GetComponentBase(path);
		if (_CurrComponenBase == null)
		{
			_CurrComponenBase = AddComponentBase(path, CenterCityUI);
		}
		uiWindowsStack.Push(new BtnData(_CurrComponenBase, BtnData.OpenUIType.TypeWindow, null));

		//播放声音
		StartCoroutine(TweenWindowsBegin(_CurrComponenBase));
		AudioClip audio = GameAssetCache.LoadAudioClip("Musics/gnmusic/tanchuang", false, true, true, true);
		BackSoundMgr.Instance.SoundRes.PlayOneShot(audio);


		_OpenedPath = path;
		if (!_CurrComponenBase.gameObject.activeSelf)
		{
			_CurrComponenBase.gameObject.SetActive(true);
		}
		MonitorSDK.MonitorSDKManager.PageBegin(path);
		return _CurrComponenBase;
	}
	/// <summary>
	/// Frame counter shared by both window coroutines, reset by the caller before each start.
	/// </summary>
	int indexwindow;
	/// <summary>
	/// Waits two frames, then closes BackPanel and sends the guide and window-effect notifications
	/// through OpendWindows.
	/// </summary>
	IEnumerator TweenWindowsBegin(ComponentBase comp)
	{
		while (true)
		{
			if (indexwindow >= 2)
			{
				break;
			}

			yield return 0;
			indexwindow++;
		}
		if (comp == null)
		{
			yield break;
		}
		OpendWindows();
	}

	/// <summary>
	/// Same two-frame wait, used when a panel opens over others while its alpha is still below 1.
	/// The push onto the panel stack is deferred until after the wait.
	/// </summary>
	IEnumerator TweenWindowsAlpheBegin(ComponentBase comp)
	{
		while (true)
		{
			if (indexwindow >= 2)
			{
				break;
			}

			yield return 0;
			indexwindow++;
		}
		if (comp == null)
		{
			yield break;
		}
		OnFinishedAlphaOpen();
	}
	/// <summary>
	///  Alpha面板结束
	/// </summary>
	private void OnFinishedAlphaOpen()
	{
		// Hides the current top panel and pushes _CurrComponenBase. The branch that starts this
		// coroutine runs only when the stack already holds a panel.
		if (uiPanelStack.Count > 0)
		{
			uiPanelStack.Peek().MyComp.gameObject.SetActive(false);
			uiPanelStack.Push(new BtnData(_CurrComponenBase, BtnData.OpenUIType.TypePanel, null));
			BackPanel.Close();
			_CurrComponenBase = null;
		}
	}

	private void OpendWindows()
	{
		BackPanel.Close();
		Game.C2CGuide();
		Game.C2CShowWindowEffect(true);
	}


	/// <summary>
	/// Counts stacked windows plus winObj when it holds a live component. Two stacked windows and
	/// an open winObj give 3.
	/// </summary>
	public int GetWindowCount()
	{
		if (winObj != null && winObj.MyComp != null)
		{
			return uiWindowsStack.Count + 1;
		}
		return uiWindowsStack.Count;
	}

	/// <summary>
	/// Holds components waiting to be hidden. Each close adds one and CloseWindowsOver hides and
	/// removes the first at once, so the list normally holds at most one entry.
	/// </summary>
	List<ComponentBase> closeWindowsComp = new List<ComponentBase>();
	//关闭window
	public void CloseWindowsBase(ComponentBase comp = null)
	{
		// Pops and hides the newest stacked window whatever comp is passed. An empty stack returns
		// after only clearing _OpenedPath.
		_OpenedPath = string.Empty;


		if (uiWindowsStack.Count <= 0)
		{
			return;
		}



		BtnData go = uiWindowsStack.Pop();
		if (go == null)
		{
			GameDebug.Log("windows Stack为空", "MyDebug=");
			return;
		}
		// This variant also sets IsMainCityResUpdate back to true; CloseUPShowWindowsBase does
		// not.
		BackPanel.Open();
		Game.LocalResMgr.IsMainCityResUpdate = true;
		closeWindowsComp.Add(go.MyComp);
		CloseWindowsOver();
		MonitorSDK.MonitorSDKManager.PageEnd(go.MyComp.name);
	}

	public void CloseUPShowWindowsBase(ComponentBase go = null)
	{
		// Same pop-and-hide as CloseWindowsBase but leaves IsMainCityResUpdate unchanged.
		_OpenedPath = string.Empty;
		if (uiWindowsStack.Count <= 0)
		{
			return;
		}

		BtnData goto1 = uiWindowsStack.Pop();
		if (goto1 == null)
		{
			GameDebug.Log("windows Stack为空", "MyDebug=");
			return;
		}
		BackPanel.Open();
		closeWindowsComp.Add(goto1.MyComp);
		CloseWindowsOver();
		MonitorSDK.MonitorSDKManager.PageEnd(goto1.MyComp.name);
	}

	/// <summary>
	/// Shared tail of both window closes. It hides the popped component, refreshes the guides and
	/// clears the open-state fields.
	/// </summary>
	private void CloseWindowsOver()
	{
		BackPanel.Close();
		if (closeWindowsComp != null && closeWindowsComp.Count > 0)
		{
			closeWindowsComp[0].gameObject.SetActive(false);
			closeWindowsComp.Remove(closeWindowsComp[0]);
		}

		// Guide detail 174 is the only state in which closing a stacked window skips the guide
		// update.
		if (UIGuideMgr.Instance != null && UIGuideMgr.Instance.GuidetailID == 174)
		{
		}
		else
		{
			Game.C2CGuide();
		}

		JudgeIfGuideFix();

		_NewComponenBase = null;
		_CurrComponenBase = null;
	}

	/// <summary>
	/// Hides every stacked window and clears the stack but leaves winObj alone; CloseAllUIPanel
	/// closes winObj separately before calling this.
	/// </summary>
	public void CloseAllWindows()
	{
		_OpenedPath = string.Empty;
		foreach (var item in uiWindowsStack)
		{
			item.MyComp.gameObject.SetActive(false);
			MonitorSDK.MonitorSDKManager.PageEnd((item.MyComp as ComponentBase).name);
		}
		uiWindowsStack.Clear();
		BackPanel.Close();
		Game.LocalResMgr.IsMainCityResUpdate = true;

		JudgeIfGuideFix();
		DesTipMgr.CloseTip();
	}
	#region    Class
	#region    大的面板
	/// <summary>
	/// Finish step of the window routes. It closes BackPanel, sends the guide and window-effect
	/// notifications and clears the open-state fields.
	/// </summary>
	public void TweenPositionOver()
	{
		Game.C2CGuide();
		BackPanel.Close();
		Game.C2CShowWindowEffect(true);

		_NewComponenBase = null;
		_CurrComponenBase = null;
	}

	/// <summary>
	/// Finish for OpenMainFuncUIPanelBase. CloseAllScenceBg runs while _CurrComponenBase is still
	/// set, so the opening panel counts as active and the scene is hidden.
	/// </summary>
	private void CityMainTweenScaleOver()
	{
		Game.C2CGuide();
		BackPanel.Close();
		CloseAllScenceBg();

		_NewComponenBase = null;
		_CurrComponenBase = null;
	}

	/// <summary>
	/// Finish for OpenCommonUIPanelBase. It hides the old top panel, pushes the new one, and hides
	/// the scene before the open-state fields are cleared.
	/// </summary>
	private void TweenScaleOver()
	{
		if (uiPanelStack.Count > 0)
		{
			uiPanelStack.Peek().MyComp.gameObject.SetActive(false);
		}
		uiPanelStack.Push(new BtnData(_NewComponenBase, BtnData.OpenUIType.TypePanel, null));

		Game.C2CShowEffect(true);

		BackPanel.Close();
		Game.C2CGuide();

		CloseAllScenceBg();

		_NewComponenBase = null;
		_CurrComponenBase = null;
	}

	public ComponentBase OpenCommonUIPanelBase(string name, int openEffectType = 0)
	{
		// A second request for the path just opened returns null and changes nothing. Any close
		// clears _OpenedPath, which allows the same path to open again.
		if (_OpenedPath == name)
		{
			return null;
		}
		Game.LocalResMgr.IsMainCityResUpdate = false;
		// Closes winObj through its tween path. If the HUD bars are hidden, OnView brings them
		// back first; it may instead only destroy an open teleport object.
		CloseUIWindow();
		if (!Instance.isWorldUIView)
		{
			Instance.OnView();
		}

		
		BackPanel.Open();

		if (AjustQuest.Instance != null)
		{
			AjustQuest.Instance.CloseQuestFinger();
		}


		_CurrComponenBase = GetComponentBase(name);
		if (_CurrComponenBase == null)
		{
			_CurrComponenBase = AddComponentBase(name, CenterCityUI);
		}
		_NewComponenBase = _CurrComponenBase;

		// An empty stack, or openEffectType 1, opens with the scale route, which pushes the panel
		// in TweenScaleOver two frames later.
		if (uiPanelStack.Count == 0)
		{
			TweenState(_CurrComponenBase, 1);
		}
		else if (openEffectType == 1)
		{
			TweenState(_CurrComponenBase, 1);
		}
		else if (_CurrComponenBase != null && _CurrComponenBase.PanelUI.alpha < 1f)
		{
			// A panel whose PanelUI alpha is below 1 waits two frames before OnFinishedAlphaOpen
			// hides the old top and pushes it.
			indexwindow = 0;
			StartCoroutine(TweenWindowsAlpheBegin(_CurrComponenBase));
		}
		else
		{
			// Otherwise the swap is immediate. With one panel on the stack, openEffectType 0 and a
			// new panel at alpha 1, the old panel is hidden and the new one pushed in this call
			// with no tween.
			if (uiPanelStack.Count > 0)
			{
				uiPanelStack.Peek().MyComp.gameObject.SetActive(false);
			}
			uiPanelStack.Push(new BtnData(_CurrComponenBase, BtnData.OpenUIType.TypePanel, null));
			BackPanel.Close();
		}


		if (!isInWorld)
		{
			BottomUI.AjustQuestView(true);
		}
		else
		{
			BottomUI.AjustQuestView(false);
		}
		isUIPanelOpen = true;
		chatui.setchatips(false);

		//播放声音
		AudioClip audio = GameAssetCache.LoadAudioClip("Musics/gnmusic/tanchuang", false, true, true, true);
		BackSoundMgr.Instance.SoundRes.PlayOneShot(audio);
		if (!_CurrComponenBase.gameObject.activeSelf)
		{
			_CurrComponenBase.gameObject.SetActive(true);
		}
		MonitorSDK.MonitorSDKManager.PageBegin(name);

		return _CurrComponenBase;
	}

	/// <summary>
	/// Immediate close of winObj with no tween. It is also the last step of the tweened close in
	/// TweenPositionFinish.
	/// </summary>
	public void CloseOnUIWindow()
	{
		_OpenedPath = string.Empty;
		BackPanel.Close();
		if (winObj != null && winObj.MyComp != null)
		{
			winObj.MyComp.gameObject.SetActive(false);
			winObj = null;
		}
		JudgeIfGuideFix();
	}

	/// <summary>
	/// CloseUIWindow's types: UIWindow2 closes at once (0, the default, closes with the tween).
	/// </summary>
	public enum WindowUIType
	{
		UIWindow2 = 1,
	}

	/// <summary>
	/// Type 0 closes winObj through CloseTweenState and TweenPositionFinish; any other value closes
	/// it at once. The window effect and MarchID are reset even when no winObj is open.
	/// </summary>
	public void CloseUIWindow(int type = 0)
	{
		_OpenedPath = string.Empty;
		Game.LocalResMgr.IsMainCityResUpdate = true;
		Game.C2CShowWindowEffect(false);
		WorldMarchItemUI.MarchID = 0;
		if (winObj != null && winObj.MyComp != null)
		{
			if (type == 0)
			{
				CloseTweenState(winObj.MyComp, 0);
			}
			else
			{
				CloseOnUIWindow();
			}
		}
	}
	#endregion
	#region    小的面板
	private GameObject SceneRoot;

	/// <summary>
	/// Finds the scene root by name on first use and caches it.
	/// </summary>
	private GameObject GetSceneRoot()
	{
		if (SceneRoot == null)
		{
			SceneRoot = GameObject.Find("Scene Root");
		}
		return SceneRoot;
	}

	/// <summary>
	/// Hides _CloseComp. When that leaves the panel stack empty, it restores the quest view for the
	/// current view and shows chat tips again.
	/// </summary>
	public void CloseOnLastUIPanel()
	{
		_OpenedPath = string.Empty;
		_CloseComp.gameObject.SetActive(false);

		if (uiPanelStack.Count <= 0)
		{
			if (!isInWorld)
			{
				BottomUI.AjustQuestView(true);
			}
			else
			{
				BottomUI.AjustQuestView(false);
			}
			isUIPanelOpen = false;
			chatui.setchatips(true);
		}

		Game.LocalResMgr.IsMainCityResUpdate = true;

		// Reports the remaining panel count so the radio-button state matches the stack.
		Game.LocalWorldMianRadioBtnState(uiPanelStack.Count);
	}
	//关闭最后一个面板
	public void CloseLastUIPanel(ClosePanelEnum CloseEnum = ClosePanelEnum.CLOSE_EFFECT)
	{
		// Pops the top panel and closes it. An empty stack is only logged.
		_OpenedPath = string.Empty;
		Game.C2CShowEffect(false);
		if (uiPanelStack.Count == 0)
		{
			GameDebug.Log("关闭最后一个面板为0了", "MyDebug=");
			GUIDebugger.AddDebugString("关闭最后一个面板为0了");
			return;
		}
		if (Instance.isInWorld)
		{
			BottomUI.AjustQuestView(false);
		}
		else
		{
			BottomUI.AjustQuestView(true);
		}

		BtnData go = uiPanelStack.Pop();
		if (go == null)
		{
			GameDebug.Log("Go为空了", "MyDebug=");
			return;
		}
		// The panel now on top was hidden when the popped one was pushed, so it is reactivated
		// here. When nothing is left, the scene is shown again.
		if (uiPanelStack.Count > 0)
		{
			_CurrComponenBase = uiPanelStack.Peek().MyComp;
			if (!_CurrComponenBase.gameObject.activeSelf)
			{
				_CurrComponenBase.gameObject.SetActive(true);
			}
		}
		else
		{
			ShowScenceBg();
		}

		// Only the very last panel closed with the effect uses the tweened path. With panels [A,
		// B], closing B reactivates A and hides B at once; with [A] alone, A goes through
		// CloseTweenState type 1 and TweenScaleFinish.
		if (CloseEnum == ClosePanelEnum.NO_CLOSE_EFFECT || uiPanelStack.Count > 0)
		{
			_CloseComp = go.MyComp;
			CloseOnLastUIPanel();
			JudgeIfGuideFix();
		}
		else
		{
			BackPanel.Open();
			ShowScenceBg();
			CloseTweenState(go.MyComp, 1);
		}


	}

	/// <summary>
	/// 关闭所有面板，回到主城、
	/// </summary>
	public void CloseAllUIPanel()
	{
		// Closes everything in order: winObj through its tween path, every stacked window, then
		// each panel. The scene is shown before the panels are hidden.
		_OpenedPath = string.Empty;
		Game.LocalResMgr.IsMainCityResUpdate = true;
		CloseUIWindow(0);
		Game.C2CShowEffect(false);
		CloseAllWindows();

		ShowScenceBg();

		if (uiPanelStack != null)
			foreach (BtnData go in uiPanelStack)
			{
				go.MyComp.gameObject.SetActive(false);
			}

		uiPanelStack.Clear();


		isUIPanelOpen = false;
		chatui.setchatips(true);

		Game.LocalWorldMianRadioBtnState(uiPanelStack.Count);
		JudgeIfGuideFix();
	}
	//是否能关闭背景(是否有任何界面未关闭)
	public bool CanCloseAllScenceBg()
	{
		// Returns true when some UI is still covering the screen: any active stacked panel, or an
		// active current or new component. CloseAllScenceBg hides the scene only in that case.
		bool temp = false;
		if (uiPanelStack != null)
		{
			foreach (BtnData go in uiPanelStack)
			{
				if (go.MyComp.gameObject.activeSelf)
				{
					GameDebug.Log("========go.MyComp.gameObject.name = " + go.MyComp.gameObject.name + "    active = " + go.MyComp.gameObject.activeSelf, "MyDebug=");
					temp = true;
					break;
				}
			}
		}

		if (!temp)
		{
			// Needed because a panel in its two-frame open wait may not be on the stack yet; the
			// finish steps call this before clearing these fields.
			if ((_CurrComponenBase != null && _CurrComponenBase.gameObject.activeSelf) || (_NewComponenBase != null && _NewComponenBase.gameObject.activeSelf))
			{
				if (_NewComponenBase != null) GameDebug.Log("========_NewComponenBase.MyComp.gameObject.name = " + _NewComponenBase.gameObject.name + "    active = " + _NewComponenBase.gameObject.activeSelf, "MyDebug=");
				if (_CurrComponenBase != null) GameDebug.Log("========_CurrComponenBase.MyComp.gameObject.name = " + _CurrComponenBase.gameObject.name + "    active = " + _CurrComponenBase.gameObject.activeSelf, "MyDebug=");
				temp = true;
			}

		}


		return temp;
	}

	public void CloseAllScenceBg()
	{
		if (!CanCloseAllScenceBg())
		{
			return;
		}
		_OpenedPath = string.Empty;

		// Hides the city scene, the water and both extra scene objects, but leaves
		// MyWorldSceneMainObj unchanged.
		WorldInit.Instance.My2DCitySceneMainObj.SetActive(false);
		WorldInit.Instance.MyCityWaterObj.SetActive(false);
		WorldInit.Instance.obj_f1.SetActive(false);
		WorldInit.Instance.obj_f2.SetActive(false);
		SetUIObjects(false);
		GameDebug.Log("===========================CloseAllScenceBg--------", "MyDebug=");
	}

	public void ShowScenceBg()
	{
		GameDebug.Log("===========================ShowScenceBg--------isInWorld = " + isInWorld, "MyDebug=");
		// In the world view obj_f1 and obj_f2 are shown along with the world scene. In the city
		// view those two are left as they are.
		if (isInWorld)
		{
			WorldInit.Instance.My2DCitySceneMainObj.SetActive(false);
			WorldInit.Instance.MyCityWaterObj.SetActive(false);
			WorldInit.Instance.MyWorldSceneMainObj.SetActive(true);
			WorldInit.Instance.obj_f1.SetActive(true);
			WorldInit.Instance.obj_f2.SetActive(true);
		}
		else
		{
			WorldInit.Instance.My2DCitySceneMainObj.SetActive(true);
			WorldInit.Instance.MyCityWaterObj.SetActive(true);
			WorldInit.Instance.MyWorldSceneMainObj.SetActive(false);
		}
		GameDebug.Log("显示出主界面的对象", "MyDebug=");
		SetUIObjects(true);
	}

	private void SetUIObjects(bool visable)
	{
		for (int i = 0; i < UIObjects.Length; i++)
		{
			if (UIObjects[i] != null)
			{
				UIObjects[i].SetActive(visable);
			}
		}
	}
	#endregion
	#endregion
	#endregion

	/// <summary>
	/// 查看土地信息（随机荒地，采集点）
	/// </summary>
	/// <param name="info"></param>
	private void OnWorldCityInfo(PBRss info)
	{
		// Applies the reply only when its point equals the selected land's res point, so a reply
		// for a tile that is no longer selected is dropped.
		LittleLoading.Close();
		if (World.Instance.data != null && World.Instance.data.res != null && info.point.x == World.Instance.data.res.point.x && info.point.y == World.Instance.data.res.point.y)
		{
			World.Instance.AddWorldRseInfoObj(World.Instance.data, info, null, true);
		}
	}

	private void InitWonder(S2CWonderInfo info)
	{
		LittleLoading.Close();
		if (World.Instance.data != null)
		{
			// Runs only when the selected land's res type or Data.landType is 4. The selected res
			// is then replaced by the wonder data from the reply.
			if ((World.Instance.data.res != null && World.Instance.data.res.type == 4) || (World.Instance.data.Data != null && World.Instance.data.Data.landType == 4))
			{
				World.Instance.data.res = info.wonder;
				World.Instance.AddWorldRseInfoObj(World.Instance.data, info.wonder, info, true);
			}
		}
	}

	private void OnMaxRallyCount(int x, int y, int rallyId, int count, int rallyType)
	{
	}
	#region    跟踪玩家
	private void OnAddTrackingPositon(S2CTrackLocal ays)
	{
		// A target of 0 opens nothing.
		if (ays.target == 0)
		{
		}
		else
		{
			string str = string.Empty;
			// With allianceName "AA" and name "P1", the text becomes text 1082 followed by
			// ":(AA)P1"; without an alliance it is text 1082 followed by ":P1".
			if (ays.allianceName == string.Empty)
			{
				str = ExlDataMgr.GetText(1082) + ":" + ays.name;
			}
			else
			{
				str = ExlDataMgr.GetText(1082) + ":(" + ays.allianceName + ")" + ays.name;
			}
			// The item window opens with item id 150 and calls AddTracking with ays when
			// confirmed.
			ComponentBase go = OpenUIWindowBase("Prefabs/Items/ItemSingle", 0);
			if (go == null)
			{
				return;
			}
			ItemSingle item = (ItemSingle)go;
			item.InitItemSingle(150, AddTracking, ays, str, 0, "Target");
		}
	}
	/// <summary>
	/// Holds the tracking request between AddTracking and AddTracking2 and is set to null once it
	/// has been sent.
	/// </summary>
	S2CTrackLocal trackPositionData = new S2CTrackLocal();
	private void AddTracking(object data)
	{
		trackPositionData = (S2CTrackLocal)data;
		int countPage = 0;
		foreach (var item in Game.ItemsMgr.ItemAllList)
		{
			if (item.item_id == 150)
			{
				countPage = item.num;
			}
		}
		AddTracking2(null);
	}

	/// <summary>
	/// Sends the stored request, drops it, and closes the item window opened by
	/// OnAddTrackingPositon.
	/// </summary>
	private void AddTracking2(object obj)
	{
		GameSendMsg.C2SAddTracking(trackPositionData.track_role_id, trackPositionData.point, trackPositionData.name, trackPositionData.countryId, trackPositionData.allianceName, trackPositionData.allianceTag);
		trackPositionData = null;
		Instance.CloseUIWindow();
	}
	#endregion
	#region    WatchTower

	/// <summary>
	/// Reloads from the managers' current lists; the argument is not needed for that.
	/// </summary>
	public void OnReloadWatchTower()
	{
		OnUpdateCityEffectByWatchTowerState(null);
	}
	/// <summary>
	/// 每个建造中的瞭望塔状态变化（抗击海盗，侦查，集结，运输，侦查，集结）
	/// </summary>
	/// <param name="w"></param>
	/// 
	public List<PirateAnimationData> PirateAttacklist = new List<PirateAnimationData>();

	/// <summary>
	/// Recomputes the alert lights from current data in priority order: radar locked shows nothing,
	/// any pirate attack shows red, a state 1 or 3 watch-tower entry shows red, a state 2 or 4
	/// entry shows green, and otherwise all lights stay off.
	/// </summary>
	public void OnUpdateCityEffectByWatchTowerState(S2CWatchInfo w = null)
	{
		if (!Game.CityMgr.IfUnlock(BuildingType.Radar))
		{
			return;
		}
		// Starts from all lights off, so each call fully replaces the previous light state.
		bool TempSomeoneHelpme = false;
		SetRedLight(false);
		SomeoneHelpme = false;

		// Kept in a field because ClickRedLight reads this list without refreshing it.
		PirateAttacklist = Game.PirateMgr.GetPirateAttackList();
		if (PirateAttacklist.Count > 0)
		{
			RedKuang.gameObject.SetActive(true);
			RedKuang.color = Color.red;
			SetRedLight(true);
			return;
		}


		foreach (S2CWatchInfo item in Game.MyMarchListMgr.WatchTowerInfoList)
		{
			int state = -1;
			// Type 1 entries take their state from the hint's intent. Type 2 entries count as
			// state 5, which sets neither red nor green.
			if (item.type == 1)
			{
				state = item.hint.target.intent;
			}
			else if (item.type == 2)
			{
				state = 5;
			}
			// Red wins at once. For entries with states [2, 3], the loop returns red on the second
			// entry even though the first asked for green.
			if (state == 1 || state == 3)
			{
				//有红色警报
				SetRedLight(true);
				return;
			}
			if (state == 2 || state == 4)
			{
				TempSomeoneHelpme = true;
			}
		}
		// Reached only when no entry was red, so green never overrides a red alert.
		if (TempSomeoneHelpme)
		{
			SomeoneHelpme = true;
			RedKuang.color = Color.green;
			SetGreenLight();
			return;
		}
		SetRedLight(false);
	}

	public void PirateAttackMe()
	{
		OnUpdateCityEffectByWatchTowerState(null);
	}
	/// <summary>
	/// True shows the red light and restarts the red effect. False hides the red light, the frame
	/// and the effect. The green light is switched off in both cases.
	/// </summary>
	public void SetRedLight(bool temp)
	{
		RedLight.SetActive(temp);
		GreenLight.SetActive(false);
		if (temp)
		{
			if (RedKuang.gameObject.activeSelf)
			{
				RedKuang.gameObject.SetActive(false);
			}
			if (!RedEffect.gameObject.activeSelf)
			{
				RedEffect.gameObject.SetActive(true);
			}
			if (RedEffect.gameObject.activeSelf)
			{
				// Begin fetches or adds a TweenColor on the effect; reset and play restart the
				// pulse from its first frame on every call.
				TweenColor mTween = UITweener.Begin<TweenColor>(RedEffect.gameObject);
				mTween.ResetToBeginning();
				mTween.Play();
			}
		}
		else
		{
			if (RedKuang.gameObject.activeSelf)
			{
				RedKuang.gameObject.SetActive(false);
			}
			if (RedEffect.gameObject.activeSelf)
			{
				RedEffect.gameObject.SetActive(false);
			}
		}

		if (temp)
		{
			foreach (S2CWatchInfo item in Game.MyMarchListMgr.WatchTowerInfoList)
			{
				if (item.type == 1)
				{
					if (item.hint.target.intent == 1 && item.hint.target.target == 1)
					{
						break;
					}
				}
			}
		}
	}

	/// <summary>
	/// RedLight is not touched here; callers have already run SetRedLight(false), which switched it
	/// off. The frame is shown and its colour tween restarted, green having been set by the caller.
	/// </summary>
	private void SetGreenLight()
	{
		if (RedEffect.gameObject.activeSelf)
		{
			RedEffect.gameObject.SetActive(false);
		}
		if (!RedKuang.gameObject.activeSelf)
		{
			RedKuang.gameObject.SetActive(true);
		}
		if (RedKuang.gameObject.activeSelf)
		{
			TweenColor mTween = UITweener.Begin<TweenColor>(RedKuang.gameObject);
			mTween.ResetToBeginning();
			mTween.Play();
		}
		GreenLight.SetActive(true);
	}
	#endregion
	#region   物品详细弹框

	/// <summary>
	/// The setter changes the active state only when it differs from the requested value.
	/// </summary>
	public bool RedEffectActive
	{
		get { return RedEffect.gameObject.activeSelf; }
		set
		{
			if (RedEffect.gameObject.activeSelf != value)
			{
				RedEffect.gameObject.SetActive(value);
			}
		}
	}

	#endregion

	/// <summary>
	/// 点击了TOP中心的红灯
	/// </summary>
	public void ClickRedLight()
	{
		bool redShow = false;
		// The alert window opens when pirates were attacking at the last light update, or when a
		// type 1 entry has intent 1 and target 1. Every other case opens the tip window.
		if (PirateAttacklist.Count > 0)
		{
			redShow = true;
			OpenRedLight(redShow);
			return;
		}
		foreach (S2CWatchInfo item in Game.MyMarchListMgr.WatchTowerInfoList)
		{
			if (item.type == 1)
			{
				if (item.hint.target.intent == 1 && item.hint.target.target == 1)
				{
					redShow = true;
					break;
				}
			}
		}
		OpenRedLight(redShow);
	}

	/// <summary>
	/// The tip window shows green when SomeoneHelpme was set by the last light update, otherwise
	/// the red tip.
	/// </summary>
	private void OpenRedLight(bool temp)
	{
		if (temp)
		{
			ComponentBase go = Instance.OpenWindowsBase("Prefabs/Dock/DockRedLightAlert", false);
			DockRedLightAlert item = (DockRedLightAlert)go;
			item.InitDockRedLightAlert();
		}
		else
		{
			ComponentBase go = Instance.OpenWindowsBase("Prefabs/Dock/DockRedLightTip", false);
			DockRedLightTip item = (DockRedLightTip)go;

			if (SomeoneHelpme)
			{
				item.InitGreenLightTip();
			}
			else
			{
				item.InitDockRedLightTip();
			}
		}
	}

	#region    世界界面行军
	/// <summary>
	/// Carries the target through MessageCase's single data argument to DoWorldAttack.
	/// </summary>
	public struct WorldAttackData
	{
		public int x;
		public int y;
		public PBRss rss;
	}

	public void OnWorldAttack(PBRss rss, int x, int y)
	{
		WorldAttackData daa;
		daa = new WorldAttackData();
		daa.rss = rss;
		daa.x = x;
		daa.y = y;
		// Under city protection a confirmation is shown first, except for res types 11 and 102.
		// Confirming calls DoWorldAttack with the boxed struct.
		if (Game.BufferMgr.IsMyCityInProtect() && rss.type != 11 && rss.type != 102)
		{
			MessageCase mg = new MessageCase();
			mg.Show(ExlDataMgr.GetText(1225), Instance.CenterCityUI, DoWorldAttack, null, daa, null, "", 0);
		}
		else
		{
			DoWorldAttack(daa);
		}
	}
	private void DoWorldAttack(object obj)
	{
		WorldAttackData mdData = (WorldAttackData)obj;
		Instance.CloseUIWindow();

		// Res type 102 additionally needs CanAttackWorldBoss; when it returns false, nothing opens
		// after winObj has already been closed.
		if (obj != null && mdData.rss != null && mdData.rss.type == 102)
		{
			if (!Game.WorldBossMgr.CanAttackWorldBoss())
			{
				return;
			}
		}

		// Several formations open the formation picker, exactly one sends formation 0 directly,
		// and none opens nothing.
		if (Game.DockMgr.WarShipFormation.Count > 1)
		{
			ComponentBase go = OpenWindowsBase("Prefabs/WorldUI/WorldArmSendFormationUI", false);
			WorldArmSendFormationUI item = (WorldArmSendFormationUI)go;
			item.Init(mdData.rss, mdData.x, mdData.y, 0, true);
		}

		if (Game.DockMgr.WarShipFormation.Count == 1)
		{
			ComponentBase go = Instance.OpenWindowsBase("Prefabs/Dock/DockFormationInfo", false);
			DockFormationInfo item = (DockFormationInfo)go;
			item.InitSendArmy(mdData.rss, mdData.x, mdData.y, 0, true);
			item.InitFormationInfo(Game.DockMgr.WarShipFormation[0], 1, true, false, -1);
		}
	}



	#endregion

	#region    世界界面侦查

	/// <summary>
	/// Carries the scout target through MessageCase's single data argument to DoWorldScout.
	/// </summary>
	public struct WorldScoutData
	{
		public int x;
		public int y;
		public int level;
	}

	public void OnWorldScout(int x, int y, bool flag = false, int level = -1, long roleid = 0)
	{
		// flag and roleid travel in fields rather than in WorldScoutData, so a second OnWorldScout
		// before the first confirmation is answered replaces them for both.
		this.flag = flag;
		rolleId = roleid;
		WorldScoutData mdData;
		mdData = new WorldScoutData();
		mdData.x = x;
		mdData.y = y;
		mdData.level = level;
		if (Game.BufferMgr.IsMyCityInProtect())
		{
			MessageCase mg = new MessageCase();
			mg.Show(ExlDataMgr.GetText(1226), Instance.CenterCityUI, DoWorldScout, null, mdData, null, "", 0);
		}
		else
		{
			DoWorldScout(mdData);
		}
	}

	/// <summary>
	/// Read by DoWorldScout; written by OnWorldScout.
	/// </summary>
	bool flag;
	long rolleId;
	private void DoWorldScout(object obj)
	{
		WorldScoutData mdData = (WorldScoutData)obj;

		ComponentBase go = OpenWindowsBase("Prefabs/WorldUI/WorldScoutUI", false);
		WorldScoutUI item = (WorldScoutUI)go;
		item.Init(ExlDataMgr.GetText(1002), mdData.x,mdData.y,mdData.level,flag,rolleId);
	}




	#endregion
	//查看玩家信息
	public void OnProfile(long roleId, long userId = 0, WorldLandData landData = null)
	{
		// Opens another player's attribute window for roleId and userId.
		ComponentBase go = OpenWindowsBase("Prefabs/RoleAttrbutePrefab/RoleOtherAttrbute", false);

		RoleOtherAttrbute item = (RoleOtherAttrbute)go;
		item.InitOtherAttrbute(roleId, userId, true);
	}

	public void OnReinForceCase(S2CPlayerMaxReinforces ays)
	{
		LittleLoading.Close();
		// Only an empty grids list shows the limit message; any other reply just closes the
		// loading indicator.
		if (ays.grids.Count == 0)
		{
			//派兵超出最大上限
			MessageCase mg1 = new MessageCase();
			mg1.ShowSingleBtn(ExlDataMgr.GetText(2000084), null);
		}
		return;
	}

	#region    地图快速移动
	/// <summary>
	/// Plane info captured when GetAplane starts and handed to AirEffect when the pan finishes.
	/// </summary>
	private PBHavePlaneInfo air = new PBHavePlaneInfo();
	public void GetAplane()
	{
		CloseAllUIPanel();
		air = Singleton<Game>.Instance.ClientRoleInfo.planeInfo;
		// Switches to the city first with camera resize, since the pan below moves the city
		// background.
		if (isInWorld)
		{
			OnSceneChange(null, true);
		}

		float moveTime = 0.5f;
		// moveTime is an out argument, so GetBackgroupLocalPosByBuildingId decides the duration
		// and the 0.5 initial value never reaches the tween.
		Vector3 tempv = CityMainBackgroupMgr.Instance.GetBackgroupLocalPosByBuildingId(7, out moveTime);
		if (CityTP == null)
		{
			CityTP = CityMainBackgroupMgr.Instance.gameObject.GetComponent<TweenPosition>();
		}
		if (CityTP == null)
		{
			CityTP = CityMainBackgroupMgr.Instance.gameObject.AddComponent<TweenPosition>();
		}

		GameDebug.Log("准备领取飞机", "MyDebug=");
		// During guide 23 with a guide type active, AirEffect spawns immediately and no finish
		// callback is attached. Otherwise it spawns when the pan ends.
		if (UIGuideMgr.Instance != null && UIGuideMgr.Instance.GuideId == 23 && UIGuideMgr.gettype())
		{
			GetAplaneMoveFinish();
		}
		else
		{
			tweenEvtList = new List<EventDelegate>();
			tweenEvtList.Add(new EventDelegate(GetAplaneMoveFinish));
			CityTP.SetOnFinished(tweenEvtList[0]);
		}
		CityTP.from = CityMainBackgroupMgr.Instance.gameObject.transform.localPosition;
		CityTP.to = tempv;
		CityTP.duration = moveTime;

		CityTP.ResetToBeginning();
		CityTP.PlayForward();
	}
	/// <summary>
	/// One TweenPosition on the city background, found or added on first use and shared by
	/// GetAplane and MoveToBuilding.
	/// </summary>
	private TweenPosition CityTP;
	private List<EventDelegate> tweenEvtList;
	private void GetAplaneMoveFinish()
	{


		if (UIGuideMgr.Instance != null && UIGuideMgr.Instance.GuideId == 23 && UIGuideMgr.gettype())
		{

		}
		else
		{
			// Removing the callback keeps later MoveToBuilding pans on the same tween from
			// spawning AirEffect again. In the guide case no callback was added, so none is
			// removed.
			CityTP.RemoveOnFinished(tweenEvtList[0]);
		}
		GameObject build = (GameObject)GameAssetCache.LoadPrefab("Prefabs/Factory/AirEffect", false, true, true);
		GameObject tempObj = NGUITools.AddChild(Instance.CenterCityUI, build);
		tempObj.GetComponent<AirEffect>().InitAirEffect(air);
		GameDebug.Log("领取飞机", "MyDebug=");
	}

	public void MoveToBuilding(int landid)
	{
		// Stops any drag or inertia on the background so it does not fight the tween below.
		CityMainBackgroupMgr.Instance.StopMove();
		float moveTime = 0.5f;
		Vector3 tempv = CityMainBackgroupMgr.Instance.GetBackgroupLocalPosByBuildingId(landid, out moveTime);
		if (CityTP == null)
		{
			CityTP = CityMainBackgroupMgr.Instance.gameObject.GetComponent<TweenPosition>();
		}
		if (CityTP == null)
		{
			CityTP = CityMainBackgroupMgr.Instance.gameObject.AddComponent<TweenPosition>();
		}

		CityTP.from = CityMainBackgroupMgr.Instance.gameObject.transform.localPosition;
		CityTP.to = tempv;
		CityTP.duration = moveTime;
		CityTP.ResetToBeginning();
		CityTP.PlayForward();
	}

	public void OnCollectList()
	{
		if (Game.CrossServerMgr.IsCrossServer)
		{
			Game.CrossServerMgr.PushMessage();
			return;
		}
		// While a teleport object exists, the click only destroys it; OnGotoQiji, OnSearch,
		// OnLittleDiTu, OnView and MoveCloud use the same cancel-first rule.
		if (Worldteleport.Instance != null)
		{
			UnityEngine.Object.Destroy(Worldteleport.Instance.gameObject);
			return;
		}
		OpenUIWindowBase("Prefabs/WorldUI/WorldCollectUI");
	}
	public void OnCollect(int x, int y, string name)
	{
		if (Game.CrossServerMgr.IsCrossServer)
		{
			Game.CrossServerMgr.PushMessage();
			return;
		}
		ComponentBase go = Instance.OpenWindowsBase("Prefabs/WorldUI/WorldCollectEditUI", false);
		WorldCollectEditUI item = (WorldCollectEditUI)go;
		item.Init(x, y, name, -1);
	}
	/// <summary>
	/// Same formation routing as DoWorldAttack, with false passed as the last argument of the send
	/// calls.
	/// </summary>
	public void OnOccupy(WorldLandData data)
	{
		if (Game.DockMgr.WarShipFormation.Count > 1)
		{
			ComponentBase go = OpenWindowsBase("Prefabs/WorldUI/WorldArmSendFormationUI", false);
			WorldArmSendFormationUI item = (WorldArmSendFormationUI)go;
			item.Init(data.res, data.xIndex, data.yIndex, 0, false);
		}

		if (Game.DockMgr.WarShipFormation.Count == 1)
		{
			ComponentBase go = Instance.OpenWindowsBase("Prefabs/Dock/DockFormationInfo", false);
			DockFormationInfo item = (DockFormationInfo)go;
			item.InitSendArmy(data.res, data.xIndex, data.yIndex, 0, false);
			item.InitFormationInfo(Game.DockMgr.WarShipFormation[0], 1, true, false, -1);
		}
	}
	private void OnGotoMyPositionInWorld()
	{
		if (Game.CrossServerMgr.IsCrossServer)
		{
			Game.CrossServerMgr.PushMessage();
			return;
		}
		if (Game.AlliancesMgr.AllianceInfo.towerPoint != null)
		{
			Instance.CloseAllUIPanel();
			// The list {1, 0} means tempType 1 and tempTypeTest 0. From the city OnSceneChange
			// switches to the world; already in the world, tempType 1 makes it return and the
			// world view stays.
			List<int> temp = new List<int>();
			temp.Add(1);
			temp.Add(0);
			Instance.OnSceneChange(temp, true);
			// The alliance tower point is in land coordinates and is converted to units before the
			// camera moves and the tile blinks.
			WorldUnit unit = World.TransformLandToUnit(Game.AlliancesMgr.AllianceInfo.towerPoint.x, Game.AlliancesMgr.AllianceInfo.towerPoint.y);
			World.Instance.GotoPositionByUnit(unit.x, unit.y, true, false, 0.3f);
			WorldLandObj.SetBlink(unit.x, unit.y);
		}
		else
		{
			Singleton<MessageTotalMgr>.Instance.PushMessage(-19319, false);
		}
	}

	private void OnGotoQiji()
	{
		if (Worldteleport.Instance != null)
		{
			UnityEngine.Object.Destroy(Worldteleport.Instance.gameObject);
			return;
		}
		World.Instance.OnGotoQiji();
	}

	private void OnSearch()
	{
		if (Worldteleport.Instance != null)
		{
			UnityEngine.Object.Destroy(Worldteleport.Instance.gameObject);
			return;
		}
		ComponentBase go = OpenWindowsBase("Prefabs/WorldUI/WorldSearchUI", false);
		if (go == null)
		{
			return;
		}
		WorldSearchUI item = (WorldSearchUI)go;
		item.Init(GotoPositionByUnit, ExlDataMgr.GetText(1072));
	}

	/// <summary>
	/// Minimap instance, created on first use and then only reactivated.
	/// </summary>
	private GameObject LittleDitu;

	/// <summary>
	/// 打开迷你地图
	/// </summary>
	private void OnLittleDiTu()
	{
		if (Worldteleport.Instance != null)
		{
			UnityEngine.Object.Destroy(Worldteleport.Instance.gameObject);
			return;
		}
		// The first call instantiates the minimap; later calls reuse it. Either way winObj is
		// closed, the world zooms out and the time-queue object is hidden.
		if (LittleDitu == null)
		{
			GameObject build = (GameObject)GameAssetCache.LoadPrefab("Prefabs/WorldUI/WorldLittleDiTuUI", false, true, true);
			LittleDitu = NGUITools.AddChild(Instance.CenterCityUI, build);
		}
		else
		{
			LittleDitu.SetActive(true);
		}

		CloseUIWindow();
		World.Instance.ScaleSmaller();
		if (Queuetime != null)
		{
			Queuetime.gameObject.SetActive(false);
		}
	}

	public void SetLittleDitu(bool visable)
	{
		if (LittleDitu != null)
		{
			LittleDitu.SetActive(visable);
		}
	}

	public GameObject Queuetime;

	public void OnView()
	{
		if (Worldteleport.Instance != null)
		{
			UnityEngine.Object.Destroy(Worldteleport.Instance.gameObject);
			return;
		}
		// Records the view state from before the toggle, so it is true when the bars are about to
		// be hidden.
		ShowMoreworldLand = isWorldUIView;
		ChangeView();
	}

	public void ChangeView()
	{
		// Hiding moves the top bar from y 0 to 120, the bottom bar from 0 to -150 and the menu
		// button from 0 to 73; showing runs the same pairs in reverse. Each tween is enabled and
		// reset so it starts from its from value.
		if (isWorldUIView)
		{
			if (tempWorldTopTween != null)
			{
				tempWorldTopTween.enabled = true;
				tempWorldTopTween.from = new Vector3(0, 0, 0);
				tempWorldTopTween.to = new Vector3(0, 120, 0);
				tempWorldTopTween.ResetToBeginning();
			}
			if (tempBottomTween != null)
			{
				tempBottomTween.enabled = true;
				tempBottomTween.from = new Vector3(0, 0, 0);
				tempBottomTween.to = new Vector3(0, -150, 0);
				tempBottomTween.ResetToBeginning();
			}
			if (tempViewBtnTween != null)
			{
				tempViewBtnTween.enabled = true;
				tempViewBtnTween.from = new Vector3(0, 0, 0);
				tempViewBtnTween.to = new Vector3(0, 73, 0);
				tempViewBtnTween.ResetToBeginning();
			}
			if (Queuetime != null)
			{
				Queuetime.SetActive(false);
			}

			SetLittleDiTuPos(false);
		}
		else
		{
			if (tempWorldTopTween != null)
			{
				tempWorldTopTween.enabled = true;
				tempWorldTopTween.from = new Vector3(0, 120, 0);
				tempWorldTopTween.to = new Vector3(0, 0, 0);
				tempWorldTopTween.ResetToBeginning();
			}
			if (tempBottomTween != null)
			{
				tempBottomTween.enabled = true;
				tempBottomTween.from = new Vector3(0, -150, 0);
				tempBottomTween.to = new Vector3(0, 0, 0);
				tempBottomTween.ResetToBeginning();
			}
			if (tempViewBtnTween != null)
			{
				tempViewBtnTween.enabled = true;
				tempViewBtnTween.from = new Vector3(0, 73, 0);
				tempViewBtnTween.to = new Vector3(0, 0, 0);
				tempViewBtnTween.ResetToBeginning();
			}
			// The time-queue object reappears only when no minimap instance exists, found by its
			// instantiated clone name.
			if (UnityEngine.GameObject.Find("WorldLittleDiTuUI(Clone)") != null)
			{
				if (Queuetime != null)
				{
					Queuetime.SetActive(false);
				}
			}
			else
			{
				if (Queuetime != null)
				{
					Queuetime.SetActive(true);
				}
			}

			SetLittleDiTuPos(true);
		}

		// The menu button stays active in both directions; only its position is tweened.
		MenuView.SetActive(true);
		isWorldUIView = !isWorldUIView;
	}

	public void PanelTweenFinish()
	{
	}

	/// <summary>
	/// After a show, isWorldUIView is already true, so this snaps the bottom bar exactly to its
	/// resting position when its tween ends.
	/// </summary>
	public void BottomPanelTweenFinish()
	{
		if (tempBottomTween != null && isWorldUIView)
		{
			tempBottomTween.gameObject.transform.localPosition = new Vector3(0, 0, 0);
		}
	}

	private void SetLittleDiTuPos(bool worldView)
	{
		GameObject LittleDitu = UnityEngine.GameObject.Find("WorldLittleDiTuUI(Clone)");
		if (LittleDitu != null)
		{
			LittleDitu.GetComponent<WorldLittleDiTuUI>().UpdatePosByWorldView(worldView);
		}
	}

	/// <summary>
	/// 设置底部的世界坐标
	/// </summary>
	/// <param name="x"></param>
	/// <param name="y"></param>
	public void ViewWorldPosition(int x, int y)
	{
		BottomUI.SetWorldPosition(x, y);
	}
	/// <summary>
	/// 滚云
	/// </summary>
	public void MoveCloud()
	{
		// Frees unused assets and forces a collection before the view changes.
		UnityEngine.Resources.UnloadUnusedAssets();
		System.GC.Collect();
		SetGoHomWeakGuide(false);
		if (Worldteleport.Instance != null)
		{
			UnityEngine.Object.Destroy(Worldteleport.Instance.gameObject);
			return;
		}
		// With a panel open, OnSceneChange(null, false) only closes the panels and returns before
		// switching, because tempTypeTest is 0; the view stays as it is.
		if (isUIPanelOpen)
		{
			OnSceneChange(null, false);
		}
		else
		{
			CloudTweenUI.CloudTweenBegin();
		}

		if (AjustQuest.Instance != null)
		{
			AjustQuest.Instance.CloseQuestFinger();
		}
	}

	/// <summary>
	/// Zooms the current view out, then switches views 0.4 s later through an Invoke bound to the
	/// method's name.
	/// </summary>
	private void PlayCloudAnimationClose()
	{
		if (isInWorld)
		{
			World.Instance.ScaleSmaller();
		}
		else
		{
			CityMainBackgroupMgr.Instance.ScaleSmaller();
		}
		Invoke("PlayCloudAnimationOpen", 0.4f);
	}

	/// <summary>
	/// Switches views without resizing the camera, then zooms the newly shown view back in.
	/// </summary>
	private void PlayCloudAnimationOpen()
	{

		OnSceneChange(null, false);

		if (isInWorld)
		{
			World.Instance.ScaleBigger();
		}
		else
		{
			CityMainBackgroupMgr.Instance.ScaleBigger();
		}
	}

	public void OnSceneChange(object data = null, bool SetCameraSize = true)
	{
		int tempType = 0;
		int tempTypeTest = 0;
		// data must be a List<int> of {tempType, tempTypeTest}. A wrong type or a list shorter
		// than two resets both to 0; for example {2} throws on index 1 and ends as 0 and 0.
		if (data != null)
		{
			try
			{
				List<int> TempList = (List<int>)data;
				tempType = TempList[0];
				tempTypeTest = TempList[1];
			}
			catch (System.Exception)
			{
				tempType = 0;
				tempTypeTest = 0;
			}
		}

		// The world land is reset on every call, even ones that return early.
		if (World.Instance != null)
		{
			World.Instance.ReSetWorldLand();
		}
		// Moving from the city to the world view.
		if (!isInWorld)
		{
			SetGoHomWeakGuide(false);
			if (isUIPanelOpen)
			{
				CloseAllUIPanel();
				isUIPanelOpen = false;
				chatui.setchatips(true);
				MainBtnSprite.spriteName = citySpriteName;

				// tempTypeTest 0 makes a call with a panel open only close the panels.
				// GotoPositionByUnit passes {0, 1}, so it still goes on to the world after closing
				// them.
				if (tempTypeTest == 0)
				{
					return;
				}
			}
			// tempType 2 blocks the switch into the world view.
			if (tempType == 2)//代表世界界面不执行
			{
				return;
			}
			if (WorldInit.Instance != null)
			{
				WorldInit.Instance.obj_f1.SetActive(true);
				WorldInit.Instance.obj_f2.SetActive(true);
			}
			CloseUIWindow();
			TopWorldUI.SetActive(true);
			TopCityUI.SetActive(false);
			WorldBattleManager.Instance.ShowCityWorldPanelActive();
			BottomUI.SetWorldPositionState(true);
			BottomUI.AjustQuestView(false);
			WorldInit.Instance.MyWorldSceneMainObj.SetActive(true);
			World.Instance.DisplayWorld();
			WorldInit.Instance.My2DCitySceneMainObj.SetActive(false);
			WorldInit.Instance.MyCityWaterObj.SetActive(false);
			MainBtnSprite.spriteName = worldSpriteName;

			if (AjustQuest.Instance != null)
			{
				AjustQuest.Instance.HideThisFinger(0f);
			}

			AudioClip worldBgAudio = (AudioClip)Resources.Load("Musics/backmusic/worldbackmusic") as AudioClip;
			BackSoundMgr.Instance.PlaySound_bw(worldBgAudio, true);
			// False skips the world camera resize, as in Awake and the cloud transition.
			if (SetCameraSize)
			{
				World.Instance.SetCameraSize();
			}
			if (FullScreenReward._instance != null)
			{
				FullScreenReward._instance.SetRewardBtnActive(false);
				FullScreenReward._instance.TableReset();
			}

			if (PromotePay.Instance != null)
			{
				PromotePay.Instance.SetBtnActive(false);
			}
			if (WorldUIMainCVBuy.Instance != null)
			{
				WorldUIMainCVBuy.Instance.SetBtnActive(false, 0, 0, false, false);
			}

			if (MinMiracleEnterUI.Instance != null)
			{
				MinMiracleEnterUI.Instance.SetMinmiracleBtnActive(false);
			}
			if (MinMiracleEnterUI.Instance != null)
			{
				MinMiracleEnterUI.Instance.SetMiracleBtnActive(false);
			}
			if (PaySPromptionReward.Instance != null)
			{
				PaySPromptionReward.Instance.SetBtnActive(false);
				PaySPromptionReward.Instance.TableReset();
			}

			// Entering the world view asks the server for the pirate data.
			if (Game.PirateMgr != null)
			{
				Game.PirateMgr.SendToGetPirates();
			}
		}
		else
		{
			// Moving from the world to the city view.
			if (isUIPanelOpen)
			{
				CloseAllUIPanel();
				isUIPanelOpen = false;
				chatui.setchatips(true);
				MainBtnSprite.spriteName = worldSpriteName;

				BottomUI.AjustQuestView(false);
				BottomUI.SetWorldPositionState(true);
				if (tempTypeTest == 0)
				{
					return;
				}
			}
			// tempType 1 blocks the switch into the city view.
			if (tempType == 1)//代表主城界面不执行
			{
				return;
			}
			CloseUIWindow();
			TopCityUI.SetActive(true);
			TopWorldUI.SetActive(false);
			if (isCityState)
			{
				WorldBattleManager.Instance.ShowCityWorldPanelActive();
			}
			BottomUI.AjustQuestView(true);
			BottomUI.SetWorldPositionState(false);
			if (WorldInit.Instance != null)
			{
				WorldInit.Instance.My2DCitySceneMainObj.SetActive(true);
				WorldInit.Instance.MyCityWaterObj.SetActive(true);
				WorldInit.Instance.MyWorldSceneMainObj.SetActive(false);
			}
			MainBtnSprite.spriteName = citySpriteName;

			if (AjustQuest.Instance != null)
			{
				AjustQuest.Instance.ShowThisFinger();
			}
			// Skipped only during Awake's initial call, while FristIN is still true.
			if (!FristIN)
			{
				GameSendMsg.C2SQuitWorld();
			}
			AudioClip temp = (AudioClip)Resources.Load("Musics/backmusic/citybackmusic") as AudioClip;
			BackSoundMgr.Instance.PlaySound_bw(temp, true);
			if (SetCameraSize)
			{
				CityMainBackgroupMgr.Instance.SetCameraSize();
			}
			if (FullScreenReward._instance != null)
			{
				FullScreenReward._instance.SetRewardBtnActive(true);
				FullScreenReward._instance.TableReset();
			}
			if (PromotePay.Instance != null)
			{
				PromotePay.Instance.SetBtnActive(true);
			}

			if (WorldUIMainCVBuy.Instance != null)
			{
				WorldUIMainCVBuy.Instance.SetBtnActive(true, 0, 0, false, false);
			}
			if (MinMiracleEnterUI.Instance != null)
			{
				MinMiracleEnterUI.Instance.SetMinmiracleBtnActive(true);
			}
			if (MinMiracleEnterUI.Instance != null)
			{
				MinMiracleEnterUI.Instance.SetMiracleBtnActive(true);
			}
			if (PaySPromptionReward.Instance != null)
			{
				PaySPromptionReward.Instance.SetBtnActive(true);
				PaySPromptionReward.Instance.TableReset();
			}
		}
		// Reached only when no early return fired, so isInWorld now names the view just shown.
		isInWorld = !isInWorld;
		if (TaskBtn.Instance != null)
		{
			TaskBtn.Instance.JudgeBtnWhenChangeScence();
		}
		// Fixed guides are judged only after arriving in the city.
		if (!isInWorld)
		{
			JudgeIfGuideFix();
		}

		if (ArmTowerBtn.Instance != null)
		{
			ArmTowerBtn.Instance.SetPosition();
		}

		Game.C2CGuide();

		// The king id is requested once, on the first completed switch into the world.
		if (World.Instance != null && isInWorld && !SendForKingID)
		{
			SendForKingID = true;
			GameSendMsg.GetKingID(World.Instance.ServerId);
		}

		SetMiracleBtnPosition();
	}

	#region    GameObject
	/// <summary>
	/// Miracle button positions: world with the arm tower button (-330, 440), world without it
	/// (-330, 350), city (-330, 340).
	/// </summary>
	private Vector3 MiracleParentnWorldPosition = new Vector3(-330, 440, 0);
	private Vector3 MiracleParentnCityPosition = new Vector3(-330, 340, 0);

	private Vector3 MiracleParentnWorldPosition2 = new Vector3(-330, 350, 0);
	#endregion

	/// <summary>
	/// The world position depends on ArmTowerBtn.ShowBtn, so this runs after every view switch.
	/// </summary>
	public void SetMiracleBtnPosition()
	{
		if (MiracleBtnParentParent != null)
		{
			if (isInWorld)
			{
				if (ArmTowerBtn.ShowBtn)
				{
					MiracleBtnParentParent.transform.localPosition = MiracleParentnWorldPosition;
				}
				else
				{
					MiracleBtnParentParent.transform.localPosition = MiracleParentnWorldPosition2;
				}
			}
			else
			{
				MiracleBtnParentParent.transform.localPosition = MiracleParentnCityPosition;
			}
		}
	}
	#endregion

	#region    瞭望塔

	/// <summary>
	/// States 1 and 3 are the red-light states and 2 and 4 the green ones in
	/// OnUpdateCityEffectByWatchTowerState; 5 is the type 2 entry. Any other state returns null.
	/// </summary>
	public static Texture GetWatchTowerTx(int state)
	{
		if (state == 1)
		{
			return (Texture)GameAssetCache.LoadTexture("Textures/CommonIcons/Attacked", true, true, true, true, true);
		}
		if (state == 2)
		{
			return (Texture)GameAssetCache.LoadTexture("Textures/CommonIcons/RssHelped", true, true, true, true, true);
		}
		if (state == 3)
		{
			return (Texture)GameAssetCache.LoadTexture("Textures/CommonIcons/Scouted", true, true, true, true, true);
		}
		if (state == 4)
		{
			return (Texture)GameAssetCache.LoadTexture("Textures/CommonIcons/Reinforced", true, true, true, true, true);
		}
		if (state == 5)
		{
			return (Texture)GameAssetCache.LoadTexture("Textures/CommonIcons/Track", true, true, true, true, true);
		}

		return null;
	}
	#endregion

	#region    行军状态

	public static Texture GetMarchTypeTx(int state)
	{
		// States 1, 9 and 11 share one icon, as do 4 and 5. An unlisted state returns null.
		if (state == 1 || state == 9 || state == 11)
		{
			return (Texture)GameAssetCache.LoadTexture("Textures/CommonIcons/marching", true, true, true, true, true);
		}
		if (state == 6)
		{
			return (Texture)GameAssetCache.LoadTexture("Textures/CommonIcons/returning", true, true, true, true, true);
		}
		if (state == 2)
		{
			return (Texture)GameAssetCache.LoadTexture("Textures/CommonIcons/scouting", true, true, true, true, true);
		}
		if (state == 3)
		{
			return (Texture)GameAssetCache.LoadTexture("Textures/CommonIcons/trading", true, true, true, true, true);
		}
		if (state == 4)
		{
			return (Texture)GameAssetCache.LoadTexture("Textures/CommonIcons/encamping", true, true, true, true, true);
		}
		if (state == 5)
		{
			return (Texture)GameAssetCache.LoadTexture("Textures/CommonIcons/encamping", true, true, true, true, true);
		}
		if (state == 7)
		{
			return (Texture)GameAssetCache.LoadTexture("Textures/CommonIcons/war", true, true, true, true, true);
		}
		if (state == 8)
		{
			return (Texture)GameAssetCache.LoadTexture("Textures/CommonIcons/reinfocing", true, true, true, true, true);
		}
		if (state == 10)
		{
			return (Texture)GameAssetCache.LoadTexture("Textures/CommonIcons/wonder", true, true, true, true, true);
		}

		return null;
	}

	/// <summary>
	/// Covers states 1 to 8. States 9, 10, 11 and any other value return an empty string.
	/// </summary>
	public static string GetMarchTypeName(int state)
	{
		if (state == 1)
		{
			return ExlDataMgr.GetText(1026);
		}
		if (state == 6)
		{
			return ExlDataMgr.GetText(1031);
		}
		if (state == 2)
		{
			return ExlDataMgr.GetText(1027);
		}
		if (state == 3)
		{
			return ExlDataMgr.GetText(1028);
		}
		if (state == 4)
		{
			return ExlDataMgr.GetText(1029);
		}
		if (state == 5)
		{
			return ExlDataMgr.GetText(1030);
		}
		if (state == 7)
		{
			return ExlDataMgr.GetText(1032);
		}
		if (state == 8)
		{
			return ExlDataMgr.GetText(1033);
		}

		return string.Empty;
	}
	#endregion

	#region    兵种
	/// <summary>
	/// Sums the counts of all troop entries; an empty list gives 0.
	/// </summary>
	public static int GetTroopsNum(List<PBIntKeyValue> troops)
	{
		int tempnum = 0;
		foreach (var item in troops)
		{
			tempnum += item.value;
		}
		return tempnum;
	}
	#endregion

	/// <summary>
	/// 查看世界界面下的行军加速
	/// </summary>
	/// <param name="data"></param>
	/// <param name="itemId"></param>
	public void MarchSpeenUpProcess(object data, int itemId)
	{
		// data must box an int march id, or the cast throws.
		int id = (int)data;
		GameSendMsg.C2SMarchSpeedUp(id, itemId);
	}

	/// <summary>
	/// Orders by descending TroopRank, then by ascending TroopID. Rank 5 sorts before rank 3 (the
	/// rank 3 side returns 1); at equal rank, id 101 sorts before id 102.
	/// </summary>
	private int SortTroopList(PBIntKeyValue info1, PBIntKeyValue info2)
	{
		ExlRow ExlrowInfo = ExlDataMgr.Troop.GetRowById(info1.key);
		ExlRow ExlrowInfo1 = ExlDataMgr.Troop.GetRowById(info2.key);
		int rank = (int)ExlrowInfo.GetRowField(ExlField_Troop.TroopRank);
		int rank2 = (int)ExlrowInfo1.GetRowField(ExlField_Troop.TroopRank);
		if (rank < rank2)
		{
			return 1;
		}
		else if (rank > rank2)
		{
			return -1;
		}
		else
		{
			int id = (int)ExlrowInfo.GetRowField(ExlField_Troop.TroopID);
			int id2 = (int)ExlrowInfo1.GetRowField(ExlField_Troop.TroopID);
			if (id < id2)
			{
				return -1;
			}
			else if (id > id2)
			{
				return 1;
			}
			else
			{
				return 0;
			}
		}
	}
	/// <summary>
	/// 查看行军兵种信息
	/// </summary>
	/// <param name="troops"></param>
	public void ViewTroopInfo(List<PBIntKeyValue> troops, int troopAction, int heroLevel, string heroName)
	{
		// Fills one common window with the march total and a row per troop type.
		ComponentBase go = Instance.OpenUIWindowBase("Prefabs/CommonWindowPrefab/CmWinMainUI", 0);
		CmWinMainUI item = (CmWinMainUI)go;
		item.SetTitle(ExlDataMgr.GetText(1041));

		if (heroLevel > 0)
		{
			item.SetCmWinKeyTwoCt(ExlDataMgr.GetText(1555), ExlDataMgr.GetText(1328));
			item.SetCmWinValTwoCt(heroName, heroLevel.ToString());
		}

		item.SetCmWinKeyOneCt(ExlDataMgr.GetText(1041) + " " + WorldUIMain.GetMarchTypeName(troopAction));
		item.SetCmWinValOneCt(GameCoinUtil.ToQianFenHaoString(GetTroopsNum(troops)));

		if (troops != null && troops.Count > 0)
		{
			item.SetCmWinKeyTwoCt(ExlDataMgr.GetText(1083), ExlDataMgr.GetText(1084));
			// List.Sort reorders the caller's list in place.
			troops.Sort(SortTroopList);
			foreach (var info in troops)
			{
				int id = info.key;
				string strTroopName = ExlDataMgr.Troop.GetField(id, ExlField_Troop.TroopName).ToString();
				item.SetCmWinValTwoCtLineD(strTroopName, GameCoinUtil.ToQianFenHaoString(info.value));
			}
		}
	}



	#region    地图信息
	public void ViewLandInfo(WorldLandData data)
	{

	}
	#endregion

	/// <summary>
	/// Handler for OnS2CWonderMarchsEvt; it opens the army view as winObj and passes it the
	/// marches.
	/// </summary>
	public void WorldWonderViewArmyInfo(S2CMarches info)
	{
		ComponentBase go = OpenUIWindowBase("Prefabs/WorldUI/WorldWonderViewArmyUI");
		if (go == null)
		{
			return;
		}
		WorldWonderViewArmyUI item = (WorldWonderViewArmyUI)go;
		item.PlayerReinforcesSuccess(info.marches);
	}
	/// <summary>
	/// 奇迹的信息
	/// </summary>
	/// <param name="info"></param>
	public void WorldLandWonderInfo(S2CWonderInfo info)
	{
		ComponentBase go = OpenUIWindowBase("Prefabs/WorldUI/WorldLandWonderUIInfo");
		if (go == null)
		{
			return;
		}
		WorldLandWonderUI item = (WorldLandWonderUI)go;
		item.Init(info);
		GameDebug.Log("点击奇迹", "MyDebug=");
	}

	public void WorldCityInfoLocal(WorldLandData data)
	{
		ComponentBase go = OpenUIWindowBase("Prefabs/WorldUI/WorldLandCityUIInfo");
		if (go == null)
		{
			return;
		}
		WorldLandCityUIInfo item = (WorldLandCityUIInfo)go;
		item.InitLocal(data);
	}

	public void WorldResInfoLocal(WorldLandData data)
	{
		ComponentBase go = OpenUIWindowBase("Prefabs/WorldUI/WorldLandResUIInfo");
		WorldLandResUIInfo item = (WorldLandResUIInfo)go;
		item.Init(data);
	}
	/// <summary>
	///  跳转
	/// </summary>
	/// <param name="x"></param>
	/// <param name="y"></param>
	public void GotoPositionByUnit(int x, int y)
	{
		// From the city, {0, 1} closes any open panels and still switches to the world before the
		// camera moves.
		if (!isInWorld)
		{
			OnSceneChange(new List<int> { 0, 1 });
		}
		World.Instance.GotoPositionByUnit(x, y, false, false, 0.3f);
		WorldUnit unit = World.TransformUnitToLand(x, y);

		WorldInit.Instance.WorldUpdateWaterControl.SetWaterPosByCamera();
		WorldLandData landData = World.Instance.GetWorldLandData(x, y, false);
		if (landData != null && landData.worldLandObj != null)
		{
			landData.worldLandObj.SetBlinkEffect(x, y);
		}
	}


	private void JudgeShowBufferBtn()
	{
		// The buffer buttons show once the CVBase level reaches Arg1 of config row 116.
		int xiaocMp = Game.CityMgr.BuildLevel(BuildingType.CVBase);
		if(xiaocMp >= int.Parse(ExlField_GameConfig.GetArg1(116)))
		{
			SetBufferBtn(true);
		}
		else
		{
			SetBufferBtn(false);
		}
	}

	private void JudgeShowTimeQueue()
	{
		// The time queue shows once the CVBase level reaches Arg3 of config row 120.
		int xiaocMp = Game.CityMgr.BuildLevel(BuildingType.CVBase);
		if(xiaocMp >= int.Parse(ExlField_GameConfig.GetArg3(120)))
		{
			if (TopRightTimeQueueObj != null)
			{
				TopRightTimeQueueObj.SetActive(true);
			}
		}
		else
		{
			if (TopRightTimeQueueObj != null)
			{
				TopRightTimeQueueObj.SetActive(false);
			}
		}
	}

	/// <summary>
	/// Handler for MainCityDataEvt. It re-evaluates both level gates and refreshes the mail count
	/// once the level reaches Arg1 of config row 120.
	/// </summary>
	private void BuildUpdate()
	{
		JudgeShowBufferBtn();
		JudgeShowTimeQueue();

		if(Game.CityMgr.MainCityInfo != null)
		{
			int xiaombp = Game.CityMgr.BuildLevel(BuildingType.CVBase);
			if(xiaombp >= int.Parse(ExlField_GameConfig.GetArg1(120)))
			{
				if (WorldBottomCity.Instance != null)
				{
					WorldBottomCity.Instance.MailCount();
				}
			}
		}
	}

	
	private void SetBufferBtn(bool temp)
	{
		for (int i = 0; i < BufferBtns.Length; i++)
		{
			if (BufferBtns[i] != null)
			{
				BufferBtns[i].SetActive(temp);
			}
		}


		// The grid moves to y -228 when the buffer buttons show and to -142 when they are hidden.
		if (temp)
		{
			if (BufferBtnsGrid != null)
			{
				BufferBtnsGrid.transform.localPosition = new Vector3(0, -228, 0);
			}
		}
		else
		{
			if (BufferBtnsGrid != null)
			{
				BufferBtnsGrid.transform.localPosition = new Vector3(0, -142, 0);
			}
		}
	}

	public void ShowQuestGameObject()
	{
		if (QuestGameObject != null)
		{
			QuestGameObject.SetActive(true);
		}
	}

	#region    弱引导检测
	/// <summary>
	/// Building id the current weak guide must match. StartWeakGuide compares it with the
	/// recommended quest's referral guide.
	/// </summary>
	public static int WeakGuideBuildingID;
	/// <summary>
	/// When true, the first weak-guide step also requires the guide row's BuildingID to be 0 or
	/// equal to WeakGuideBuildingID.
	/// </summary>
	public static bool JudgeContainBuildingID = true;
	private GameObject WeakGuideChild;
	private GameObject WeakGuideObj;
	/// <summary>
	/// Guide step passed to GetWeakGuideID: 0, 1, 2, or 100 for the last step.
	/// </summary>
	private int WeakGuideIndex = 0;
	private ExlRow WeakGuideLine;
	/// <summary>
	/// Name of a target not found on the last attempt. A queue-time update retries it, and an empty
	/// value means there is nothing to retry.
	/// </summary>
	private string WeakGuideTarget = string.Empty;
	/// <summary>
	/// Any dock or radar building queue skips straight to step 2.
	/// </summary>
	public void OpenWeakGuide()
	{
		bool haveBuil = Game.QueTimeMgr.HaveBuildingQueueForDockOrRadar();
		if (haveBuil)
		{
			OpenThirdWeakGuide();
			return;
		}
		WeakGuideIndex = 0;
		GameDebug.Log("显示第1小步弱引导", "MyDebug=");
		Invoke("StartWeakGuide", 0.2f);
	}

	/// <summary>
	/// Any building queue skips straight to step 2.
	/// </summary>
	public void OpenSecondWeakGuide()
	{
		bool haveBuil = Game.QueTimeMgr.HaveBuildingQueue();
		if (haveBuil)
		{
			OpenThirdWeakGuide();
			return;
		}
		WeakGuideIndex = 1;
		GameDebug.Log("显示第2小步弱引导", "MyDebug=");
		Invoke("StartWeakGuide", 0.1f);
	}
	public void OpenThirdWeakGuide()
	{
		WeakGuideIndex = 2;
		GameDebug.Log("显示第3小步弱引导", "MyDebug=");
		Invoke("StartWeakGuide", 0.3f);
	}
	/// <summary>
	/// Each step is scheduled by method name with its own delay: 0.2 s for step 0, 0.1 s for step
	/// 1, and 0.3 s for step 2 and the last step.
	/// </summary>
	public void OpenLastWeakGuide()
	{
		WeakGuideIndex = 100;
		GameDebug.Log("显示最后小步弱引导", "MyDebug=");
		Invoke("StartWeakGuide", 0.3f);
	}
	/// <summary>
	/// Moves a single reusable finger onto the target named by the weak-guide row for the
	/// recommended quest and current step, after hiding the previous finger.
	/// </summary>
	private void StartWeakGuide()
	{
		HideWeakGuide();
		if (AjustQuest.Instance == null)
		{
			return;
		}

		if (UIGuideMgr.Instance != null && UIGuideMgr.Instance.ISGuideforExit())
		{
			return;
		}

		int WeakGuideID = ExlField_EmpireQuest.GetWeakGuideID(AjustQuest.Instance.RecommonedID, WeakGuideIndex);
		GameDebug.Log("弱引导的ID 是 " + WeakGuideID, "MyDebug=");

		WeakGuideLine = ExlDataMgr.WeakGuide.GetRowById(WeakGuideID);
		if (WeakGuideLine != null)
		{
			if (AjustQuest.Instance != null)
			{
				int RGiidt = 0;
				string sss2 = ExlField_EmpireQuest.GetReferralguide(AjustQuest.Instance.RecommonedID);
				// A referral guide that does not parse leaves RGiidt at 0.
				try
				{
					RGiidt = int.Parse(sss2);
				}
				catch
				{
				}
				// A mismatch ends the attempt without showing anything or saving a target to
				// retry.
				if (WeakGuideBuildingID != RGiidt)
				{
					return;
				}
				if (WeakGuideIndex == 0 && JudgeContainBuildingID)
				{//最前步骤的弱引导
					int tempbuildingid = (int)WeakGuideLine.GetRowField(ExlField_WeakGuide.BuildingID);
					if (tempbuildingid != 0 && tempbuildingid != WeakGuideBuildingID)
					{
						return;
					}
				}
			}
			// This local shadows the field of the same name. The field is written only at the end,
			// when the target object is missing.
			string WeakGuideTarget = WeakGuideLine.GetRowField(ExlField_WeakGuide.Target).ToString();

			GameObject tempobj = UnityEngine.GameObject.Find(WeakGuideTarget);

			if (tempobj != null)
			{
				GameDebug.Log(" 找到目标了 " + WeakGuideTarget, "MyDebug=");
				// The target must have an enabled BoxCollider; otherwise the attempt ends without
				// storing a retry.
				BoxCollider mCollder = tempobj.GetComponent<BoxCollider>();
				if (mCollder == null)
				{
					return;
				}
				if (!mCollder.enabled)
				{
					return;
				}

				// On the chip button, an active radio button means the guide is not needed.
				if (tempobj.name == "ArichipBtn")
				{
					UIRadioButton radioBtn = tempobj.GetComponent<UIRadioButton>();

					if (radioBtn != null)
					{
						bool visable = radioBtn.GetIfActive();
						if (visable)
						{
							return;
						}
					}
				}

				// The first use instantiates the finger under the target; later uses reparent the
				// same instance and zero its local position.
				if (WeakGuideObj == null)
				{
					if (WeakGuideChild == null)
					{
						WeakGuideChild = (GameObject)GameAssetCache.LoadPrefab("Prefabs/FreshmanGuide/WeakGuide", false, true, true);
					}
					if (WeakGuideChild != null)
					{
						WeakGuideObj = NGUITools.AddChild(tempobj, WeakGuideChild);
					}
				}
				else
				{
					WeakGuideObj.SetActive(true);
					WeakGuideObj.transform.parent = tempobj.transform;
					WeakGuideObj.transform.localPosition = Vector3.zero;
				}
				if (WeakGuideObj != null)
				{
					// The finger is flipped vertically on the make button and kept at normal scale
					// on any other target.
					if (tempobj.name == "5MakeBtn")
					{
						WeakGuideObj.transform.localScale = new Vector3(1, -1, 1);
					}
					else
					{
						WeakGuideObj.transform.localScale = Vector3.one;
					}

					WeakGuide mWeckGuide = WeakGuideObj.GetComponent<WeakGuide>();
					if (mWeckGuide != null)
					{
						mWeckGuide.InitWeakGuide(WeakGuideLine);
						mWeckGuide.SetWeakGuideEffect(false);
						if (AjustQuest.Instance != null)
						{
							// Only quests 4001, 4003, 2002 and 2003 turn on the extra finger
							// effect.
							if (AjustQuest.Instance.RecommonedID == 4001 || AjustQuest.Instance.RecommonedID == 4003 || AjustQuest.Instance.RecommonedID == 2002 || AjustQuest.Instance.RecommonedID == 2003)
							{
								mWeckGuide.SetWeakGuideEffect(true);
							}
						}
					}
				}
			}
			else
			{
				// The target is saved for FindTargetWhenQueueTimeUpdate. WeakGuideLine keeps the
				// row, so the retry can initialise the finger.
				GameDebug.Log("木有找到 " + WeakGuideTarget, "MyDebug=");
				this.WeakGuideTarget = WeakGuideTarget;
			}
		}
	}

	/// <summary>
	/// Each queue-time update schedules one retry 0.1 s later.
	/// </summary>
	private void QueuetimeUpdate(PBQueueTimeInfo info)
	{
		Invoke("FindTargetWhenQueueTimeUpdate",0.1f);
	}

	/// <summary>
	/// Retries the target saved by StartWeakGuide with the same placement rules.
	/// </summary>
	private void FindTargetWhenQueueTimeUpdate()
	{
		if (WeakGuideTarget == string.Empty)
		{
			return;
		}
		GameDebug.Log("上一步没有找到 有时间队列了继续找", "MyDebug=");
		GameObject tempobj = UnityEngine.GameObject.Find(WeakGuideTarget);

		if (tempobj != null)
		{
			// Both collider checks return before the clearing at the end, so a target that exists
			// without an enabled collider is tried again on the next queue update.
			BoxCollider mCollder = tempobj.GetComponent<BoxCollider>();
			if (mCollder == null)
			{
				return;
			}
			if (!mCollder.enabled)
			{
				return;
			}
			if (WeakGuideObj == null)
			{
				if (WeakGuideChild == null)
				{
					WeakGuideChild = (GameObject)GameAssetCache.LoadPrefab("Prefabs/FreshmanGuide/WeakGuide", false, true, true);
				}
				if (WeakGuideChild != null)
				{
					WeakGuideObj = NGUITools.AddChild(tempobj, WeakGuideChild);
				}
			}
			else
			{
				WeakGuideObj.SetActive(true);
				WeakGuideObj.transform.parent = tempobj.transform;
				WeakGuideObj.transform.localPosition = Vector3.zero;
			}
			if (WeakGuideObj != null)
			{
				if (tempobj.name == "5MakeBtn")
				{
					WeakGuideObj.transform.localScale = new Vector3(1, -1, 1);
				}
				else
				{
					WeakGuideObj.transform.localScale = Vector3.one;
				}
				WeakGuide mWeckGuide = WeakGuideObj.GetComponent<WeakGuide>();
				if (mWeckGuide != null && WeakGuideLine != null)
				{
					mWeckGuide.InitWeakGuide(WeakGuideLine);
					mWeckGuide.SetWeakGuideEffect(false);
					if (AjustQuest.Instance != null)
					{
						if (AjustQuest.Instance.RecommonedID == 4001 || AjustQuest.Instance.RecommonedID == 4003 || AjustQuest.Instance.RecommonedID == 2002 || AjustQuest.Instance.RecommonedID == 2003)
						{
							mWeckGuide.SetWeakGuideEffect(true);
						}
					}
				}
			}
		}
		// A target still missing on retry is dropped here and not looked for again.
		WeakGuideTarget = string.Empty;
		WeakGuideLine = null;
	}

	/// <summary>
	/// Only deactivates the finger; the instance is kept for reuse.
	/// </summary>
	public void HideWeakGuide()
	{
		if (WeakGuideObj != null && WeakGuideObj.activeSelf)
		{
			WeakGuideObj.SetActive(false);
			GameDebug.Log("弱引导指引隐藏了", "MyDebug=");
		}
		return;
	}

	/// <summary>
	/// Hides the finger only while it sits under the upgrade button.
	/// </summary>
	public void HideForUpAirFactury()
	{
		if (null != WeakGuideObj && WeakGuideObj.transform.parent.gameObject.name == "4UpBtn")
			HideWeakGuide();
	}

	public void HideForChip()
	{
		if (WeakGuideObj != null && WeakGuideObj.transform.parent.gameObject.name == "ArichipBtn")
		{
			HideWeakGuide();
		}
	}

	#endregion

	/// <summary>
	/// Tells the popup controller to move on to its next popup.
	/// </summary>
	public void CallNestPop()
	{
		Game.PopupControlMgr.OverCallNext(0);
	}
	#region    防止换皮肤战报没有显示
	/// <summary>
	/// Defers the mail panel by 0.1 s through an Invoke bound to OpenMailPanelDetail's name.
	/// </summary>
	public void OpenMailPanel()
	{
		Invoke("OpenMailPanelDetail", 0.1f);
	}

	private void OpenMailPanelDetail()
	{
		BattleRecordMgr.OpenMailPanel();
	}
	#endregion
}
