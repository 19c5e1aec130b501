/*
 * Drives a loading screen through five steps, each started by Loading when Update sees
 * _BeginNextLoading: a fake fill of the bar, preparing resources for the target scene,
 * initialising city data, loading the scene asynchronously, then activating it. Init must run
 * first, because it sizes _TotalNum and enters step 1. Start calls Init unless IsLoginLoading is
 * set, in which case outside code calls it. A city scene loads prefabs by coroutine and later
 * instantiates them hidden. A battle prepares each team member's resources through a pool of
 * ResourceItem children, and _CurrNum / _TotalNum feeds the slider throughout.
 */
using System.IO;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using net_pb;
public class LoadingUI : MonoBehaviour 
{


    /// <summary>
    /// When true, Start skips Init and the caller must invoke it; Init also requires it before it
    /// can route to the start animation.
    /// </summary>
    public bool IsLoginLoading = false;
    public UITexture mainTexture;
    public UISlider processBar;
    private AsyncOperation async;
    public UILabel TipTextLabel;
    /// <summary>
    /// Seconds between tip changes; NextRandomTime holds the Time.time at which Update picks the
    /// next tip.
    /// </summary>
    private float DelayRandomTime = 3f;
    private float NextRandomTime = 0f;
    /// <summary>
    /// Resource paths preloaded for a city scene, filled once by InitPlayerPrefabPath and walked by
    /// _LoadIndex.
    /// </summary>
    private List<string> _loadPrefabPathList;
    /// <summary>
    /// Entries are appended in path order, so entry i comes from _loadPrefabPathList[i]; an entry
    /// can be null.
    /// </summary>
    private List<object> _loadList;//存储每个预制
    /// <summary>
    /// Pool of ResourceItem children reused across battle members, searched by GetResItem and
    /// GetFreeResItem and grown by CreateResItem.
    /// </summary>
    private List<ResourceItem> _ResourceItemList = new List<ResourceItem>();
    private List<string> tips;

    #region
    private float _TotalNum = 0;//总加载数 -- 1.loading 开始空白
    /// <summary>
    /// Progress units done so far; the slider shows _CurrNum / _TotalNum.
    /// </summary>
    private float _CurrNum = 0;
    /// <summary>
    /// Current phase from 1 to 5, raised only by Loading; Update switches on it every frame.
    /// </summary>
    private int _LoadStep = 0;
    /// <summary>
    /// Sub-step of step 3 in a city scene: 1 instantiates preloaded prefabs, 2 to 8 each initialise
    /// some game data, and any value above _LoadCityStepNum ends the step.
    /// </summary>
    private int _LoadCityStep = 0;
    /// <summary>
    /// Set when the current step has finished; the next Update calls Loading, which clears it and
    /// moves on.
    /// </summary>
    private bool _BeginNextLoading = false;
    private float _BeginEmptyMax = 4f;//进度条开始时假等待时间
    /// <summary>
    /// Fixed progress units added to _TotalNum for a city scene, for a battle or start-animation
    /// load, and for the city sub-steps.
    /// </summary>
    private const int _InitCitySceneTotalNum = 2;
    private const int _InitBattleSceneTotalNum = 3;
    private const int _LoadCityStepNum = 8;
    /// <summary>
    /// Shared cursor: step 2 uses it to count loaded prefabs, and step 3 resets it to walk
    /// _loadList during instantiation.
    /// </summary>
    private int _LoadIndex = 0;
    /// <summary>
    /// Member indices of the team drawn at left bottom and the one at right top, advanced together
    /// by UpdatePlayerList.
    /// </summary>
    private int _LeftBottomIndex = 0;
    private int _RightTopIndex = 0;
    /// <summary>
    /// Set by Init when the start animation replaces the requested scene; the load then follows the
    /// short battle path with no members.
    /// </summary>
    private bool _NextBeginAnim = false;
    private bool _LoadingAsyncPrefab = false;//防止重复协成加载
    #endregion

    #region ui
    void Start()
    {
        if (!IsLoginLoading)
            Init();
    }
    #endregion

    #region 逻辑

    public void Init()
    {
		if ( Singleton< Game>.Instance.isLoadingFirst )
		{
			GameSendMsg.C2SAddNewGuide(-1,4);
		}
        //如果是登陆场景的进入,一号新手任务,电厂等为0级,且有过新手记录且不在切换服务器的时候,播放电影
        if (IsLoginLoading && Game.QuestMgr.GetRecommonedQuestId() == 1004 
            && !Game.FreshmanGuideMgr.ifHappendByID(1) && Game.CityMgr.BuildLevel(BuildingType.PowerPlant) == 0
            && GamePlayerConfig.Guide == 1 && !Game.Instance.IsOnClickSwtichServer)
        {
            _NextBeginAnim = true;
            LoadingMgr.Instance.NextScene = "StartAnimation";
        }
        // The start-animation path skips the tip text, the background image and the memory
        // cleanup.
        if (!_NextBeginAnim)
        {
            if (GameFps.GetInstance() != null)
            {
                GameFps.GetInstance().logPost("LoadingUI Init enter zhu Scene : " + LoadingMgr.Instance.NextScene);
            }
			Resources.UnloadUnusedAssets();
			System.GC.Collect();
            tips = LoginTipsText.Instance.GetTipsByLevel();
            RandomTipsLabel(tips);
            // Schedules the first tip change in Update DelayRandomTime seconds from now.
            NextRandomTime = DelayRandomTime + Time.time;
            randomImg();
        }

        // Battle or animation: 3 + 4 = 7 units. A battle also adds the larger team's member count,
        // since step 2 handles one member index per frame; for example, 5 attackers against 3
        // defenders gives 12.
        if (LoadingMgr.Instance.NextScene == "BattleScene" || _NextBeginAnim)
        {
            _TotalNum = _InitBattleSceneTotalNum + _BeginEmptyMax;
            if (LoadingMgr.Instance.NextScene == "BattleScene")
            {
                int count = Game.S2CFightResult.attaker.member.Count > Game.S2CFightResult.defender.member.Count ?
                    Game.S2CFightResult.attaker.member.Count : Game.S2CFightResult.defender.member.Count;
                _TotalNum += count;
            }
        }
        else
        {
			// City: 2 + 4 + 8 = 14 units. When prefabs are not cached yet, each of the 5 paths
			// adds 2, giving 24.
			_TotalNum = _InitCitySceneTotalNum + _BeginEmptyMax + _LoadCityStepNum;
            if (!Game.Instance.LoadObjectForCityScence)
            {
                InitPlayerPrefabPath();
                _TotalNum += _loadPrefabPathList.Count*2;
            }
        }
		if (processBar != null) 
		{
			// Starts the slider just above empty.
			processBar.value=0.01f;
		}
        // Moves _LoadStep from 0 to 1, so the next Update begins the fake fill.
        Loading();
    }
    private void RandomTipsLabel(List<string> tipsList)
    {
        if (TipTextLabel == null)
            return;
        if (tipsList == null)
            return;
        
        // Random.Range on integers excludes its upper bound, so this picks from 0 to Count - 2; a
        // one-entry list gives 0.
        int RandomNum = Random.Range(0, tipsList.Count - 1);
        
        // This range check leaves the label unchanged when the list is empty.
        if (RandomNum >= 0 && RandomNum <= tipsList.Count - 1)
        {
            TipTextLabel.text = tips[RandomNum];
            GameDebug.Log("Random is " + RandomNum, "MyDebug=");
        }
    }

    private void randomImg()
    {
        if (mainTexture == null)
            return;
        int n = Random.Range(0,4 );

		// The forced value 3 selects the case that assigns nothing, so the texture already on
		// mainTexture stays.
		n = 3;
        switch (n)
        {
            case 0:
			mainTexture.mainTexture = GameAssetCache.LoadTexture("Textures/NewCommonIcons/XSYD-zhanshitu02");
				break;
            case 1:
				mainTexture.mainTexture =  GameAssetCache.LoadTexture("Textures/NewCommonIcons/XSYD-zhanshitu03");
                break;
            case 2:
				mainTexture.mainTexture = GameAssetCache.LoadTexture("Textures/BattleScene/Battle/JS-shibaitu");
                break;
            case 3:
                break;
        }
    }

    private void StartloadScene()
    {
        StartCoroutine(loadScene());
    }

    IEnumerator loadScene()
    {
        // When the socket state is CLOSE, no load starts and async stays null, so step 4 in Update
        // keeps breaking out without advancing.
        if (Game.Instance.SocketState != Game.EState.CLOSE)
        {
            yield return new WaitForEndOfFrame();
            async = Application.LoadLevelAsync(LoadingMgr.Instance.NextScene);
            // With activation held, Unity reports progress no higher than 0.9 until
            // AsyncLoadSceneEnd releases it, which is why Update treats 0.9 as finished.
            async.allowSceneActivation = false;
        }
        yield return new WaitForEndOfFrame();
    }

    /// <summary>
    /// Each call advances exactly one step; work that spans several frames is done by Update's
    /// switch on _LoadStep.
    /// </summary>
    private void Loading()
    {
        _LoadStep++;

        // Cleared here, so a step that finishes at once must set it again itself, as step 3 does
        // for battles.
        _BeginNextLoading = false;
        if (_LoadStep == 1) //总进度条开始空白
        {

        }
        else if (_LoadStep == 2) //开始场景初始化
        {
            StartInitCity();
        }
        else if (_LoadStep == 3) //开始初始化城市数据
        {
            // Resets the cursor that step 2 left at the prefab count, so InitCity walks _loadList
            // from its first entry.
            _LoadIndex = 0; //这儿是初始化prefab时使用 第三步
            if (LoadingMgr.Instance.NextScene == "BattleScene" || _NextBeginAnim)
            {
                // Battles and the animation have no city data, so step 3 is marked done at once
                // and one unit is added.
                _BeginNextLoading = true;
                _CurrNum = _CurrNum + 1;
            }
            else
            {
                // Makes InitCity begin with its instantiate sub-step.
                _LoadCityStep = 1;
            }
        }
        else if (_LoadStep == 4)  //客户端init数据结束  相当于load end 开始切换场景
        {
            // Only starts the coroutine; Update then polls async until progress reaches 0.9.
            StartloadScene();
        }
        else if (_LoadStep == 5)  //切换场景结束
        {
            if (Game.Instance.isLoadingFirst)
            {
                GameSendMsg.C2SAddNewGuide(-1, 5);
                if (GameFps.GetInstance() != null)
                {
                    GameFps.GetInstance().logPost("LoadingUI.Loaded end enter next scene : " + LoadingMgr.Instance.NextScene);
                }
            }
            Resources.UnloadUnusedAssets();
			System.GC.Collect();
            AssetBundleLoadMgr.Instance.DestoryAllBundle(false);
			// Activation waits 0.1 s, and the flags below are cleared before it runs, so a later
			// loading screen skips the first-load work.
			Invoke ("AsyncLoadSceneEnd",0.1f);
            TipMessageMgr.SingleAddValue = false;
            GameSendMsg.C2S_LOAD_END();
            Game.Instance.isLoadingFirst = false;
            Game.Instance.isNeedInitEnterGame = false;
        }
    }

	/// <summary>
	/// Lets the held scene activate, then releases bundles and unused assets again.
	/// </summary>
	void AsyncLoadSceneEnd()
	{
		async.allowSceneActivation=true;
		AssetBundleLoadMgr.Instance.DestoryAllBundle(false);
	
		Resources.UnloadUnusedAssets(); 
		System.GC.Collect();

	}
    private void InitPlayerPrefabPath()
    {
        if (_loadPrefabPathList == null)
            _loadPrefabPathList = new List<string>();
        if (_loadPrefabPathList.Count > 0)//记录了则证明加载全部资源
            return;
        // Five paths, so a city load adds 10 units to _TotalNum.
        _loadPrefabPathList.Add("GameWater/CityWaterPrefab");
        _loadPrefabPathList.Add("GameMap/CityBack");
        _loadPrefabPathList.Add("Prefabs/CityPrefab/CityBuilding");
        _loadPrefabPathList.Add("Prefabs/WorldUI/WorldMainUIObj");
        _loadPrefabPathList.Add("Prefabs/World/WorldLandPrefab");
    }

    private void StartInitCity() //开始初始化资源
    {
        if (_NextBeginAnim)
        {
            UIGuideMgr.IsPlayStartAnimation = true;
        }
        else if (LoadingMgr.Instance.NextScene == "BattleScene")
        {
            _RightTopIndex = 0;
            _LeftBottomIndex = 0;
            // Decides which team is drawn at left bottom before UpdatePlayer walks the members.
            InitPlayer();
        }
        else //初始化城市
        {
            if (!Game.Instance.LoadObjectForCityScence)
            {
                if (_loadList == null)
                    _loadList = new List<object>();
                if (_loadList.Count == 0)
                    _LoadIndex = 0;  //这儿是初始化prefab时使用 第三步 
            }
            else
            {
                // Prefabs were already instantiated by an earlier load, so step 2 ends straight
                // away.
                _BeginNextLoading = true;
            }
        }
    }

	IEnumerator LoadAsyncPrefab(string path, bool isCache)
	{
        // Stays true until this load finishes, so Update does not start a second coroutine
        // meanwhile.
        _LoadingAsyncPrefab = true;
        if (GameDataLoaderConfig.ResLoaderFlag == 0)
        {
            // With ResLoaderFlag 0, a file named after the path plus .ab under LOCAL_RESOURCE_PATH
            // is used first, with Resources as the fallback when none exists.
            FileInfo fileInfo = new FileInfo(BundleConfig.LOCAL_RESOURCE_PATH + path + ".ab");

            if (fileInfo.Exists)
            {
                AssetBundleCreateRequest resReq = AssetBundle.LoadFromFileAsync(BundleConfig.LOCAL_RESOURCE_PATH + path + ".ab");
                yield return resReq;
                if (resReq.isDone)
                {
                    if (resReq.assetBundle != null)
                    {
                        AssetBundle ab = resReq.assetBundle;
                        //加载资源
                        Object obj = ab.LoadAsset(path);
                        if (isCache && obj != null)
                        {
                            GameAssetCache.CachePrefabs[path] = obj;
                        }
                        // Unload(false) drops the bundle but keeps the loaded asset usable.
                        ab.Unload(false);
                        // In this branch a null asset is still appended and counted, so InitCity
                        // can meet null entries.
                        if (_LoadIndex < _loadPrefabPathList.Count)
                        {
                            _loadList.Add(obj as GameObject);
                            _LoadIndex = _LoadIndex + 1;
                            _CurrNum = _CurrNum + 1;
                        }
                    }
                }
            }
            else
            {
                ResourceRequest resReq = Resources.LoadAsync(path);
                yield return resReq;
                if (resReq.isDone)
                {
                    // Here a null asset adds nothing and leaves _LoadIndex unchanged, so
                    // UpdateInitCity requests the same path on the next frame.
                    if (resReq.asset != null)
                    {
                        //加载资源
                        if (isCache)
                        {
                            GameAssetCache.CachePrefabs[path] = resReq.asset;
                        }
                        if (_LoadIndex < _loadPrefabPathList.Count)
                        {
                            _loadList.Add(resReq.asset as GameObject);
                            _LoadIndex = _LoadIndex + 1;
                            _CurrNum = _CurrNum + 1;
                        }
                    }
                }
            }
        }
        else
        {
            ResourceRequest resReq = Resources.LoadAsync(path);
            yield return resReq;
            if (resReq.isDone)
            {
                if (resReq.asset != null)
                {
                    //加载资源
                    if (isCache)
                    {
                        GameAssetCache.CachePrefabs[path] = resReq.asset;
                    }
                    if (_LoadIndex < _loadPrefabPathList.Count)
                    {
                        _loadList.Add(resReq.asset as GameObject);
                        _LoadIndex = _LoadIndex + 1;
                        _CurrNum = _CurrNum + 1;
                    }
                }
            }
        }

        _LoadingAsyncPrefab = false;
        yield return 0f;
    }

    /// <summary>
    /// Called on each frame of step 2 while no prefab coroutine is running; sets _BeginNextLoading
    /// once the scene's resources are prepared.
    /// </summary>
    private void UpdateInitCity()
    {
        if (_NextBeginAnim)
        {
            _BeginNextLoading = true;
        }
        else if (LoadingMgr.Instance.NextScene == "BattleScene")
        {
            // UpdatePlayer returns false when a team is missing or both member lists are used up;
            // each true result adds one unit.
            bool flag = UpdatePlayer();
            if (!flag)
            {
                _BeginNextLoading = true;
            }
            else
            {
                _CurrNum = _CurrNum + 1;
            }
        }
        else
        {
            if (Game.Instance.LoadObjectForCityScence)//已经本地缓存 不用重新加载
            {
                _BeginNextLoading = true;
                return;
            }
            if (_loadList == null || _loadPrefabPathList != null)
            {
                if (_LoadIndex < _loadPrefabPathList.Count)
                {
                    // Loads one path per coroutine; Update waits for it to end before calling here
                    // again.
                    StartCoroutine(LoadAsyncPrefab(_loadPrefabPathList[_LoadIndex], true));
                     
                }
            }
            // Checked on the same frame, so once the cursor passes the last path, step 2 ends.
            if (_LoadIndex >= _loadPrefabPathList.Count)
            {
                _BeginNextLoading = true;
            }
        }
    }

    /// <summary>
    /// Called once per frame of step 3 and moves at most one sub-step forward per call.
    /// </summary>
    private void InitCity()
    {
        if (LoadingMgr.Instance.NextScene == "BattleScene" || _NextBeginAnim)
        {
            return;  //战斗场景部主城场景加载资源只是空白加室外场景
        }
        if (_LoadCityStep == 1)
        {
            if (Game.Instance.LoadObjectForCityScence)//已经缓存了
            {
                _LoadCityStep++;
            }
            else
            {
                // Every preloaded prefab is instantiated; setting the flag lets later city loads
                // skip the preload and the instantiation.
                if (_LoadIndex > _loadList.Count-1)
                {
                    _LoadCityStep++;
                    Game.Instance.LoadObjectForCityScence = true;
                }
                else//逐帧加载本地对象
                {
                    // Entries can be null or fail the cast; the empty catch lets the cursor move
                    // on regardless.
                    try
                    {
                        GameObject go = (GameObject)_loadList[_LoadIndex];
                        // Each prefab gets one hidden instance, one per frame.
                        Instantiate(go).SetActive(false);
                    }
                    catch
                    {
                    }
                    _LoadIndex++;      
                }
            }
        }
            //这儿是初始化prefab时使用 结束之前 加载本地缓存对象是在UpdateInitCity方法中
        else
        {
            // Sub-steps 2 to 8 apply the enter-game data only on the first load or when re-entry
            // is requested; otherwise _LoadCityStep still counts up, so the step lasts the same
            // number of frames.
            if (Game.Instance.isLoadingFirst || Game.Instance.isNeedInitEnterGame)
            {
                if (GameFps.GetInstance() != null)
                {
                    GameFps.GetInstance().logPost("LoadingUI.InitCity Game.Instance.isLoadingFirst : " + Game.Instance.isLoadingFirst
                        + "  Game.Instance.isNeedInitEnterGame : " + Game.Instance.isNeedInitEnterGame);
                }
                if (_LoadCityStep == 2)
                {//powerlist
                    Game.Instance.RolePowerDictionary(Game.Instance.ays_EnterGame.powers);
				} else if (_LoadCityStep == 3) {
					//queue
					Game.QueTimeMgr.InitQueueTimeList (Game.Instance.ays_EnterGame.timeQueue.queueTimeList);
				} else if (_LoadCityStep == 4) {
					//onlinereward
					Game.RewardMgr.InitReward (Game.Instance.ays_EnterGame.onlineReward);
				} else if (_LoadCityStep == 5) {
					//Hospital.wound
					Game.HospitalMgr.Init (Game.Instance.ays_EnterGame.wound);
                    // alliance repair
                    Game.AlliancesMgr.InitRepair();
				} else if (_LoadCityStep == 6) {
					//activity
					Game.ActivityMgr.InitActivityMgr ();
				} else if (_LoadCityStep == 7) {
					//FreshmanGuide.guide
					Game.FreshmanGuideMgr.InitGuide (Game.Instance.ays_EnterGame.new_guide);
				} else if (_LoadCityStep == 8) {
					Game.VIPMgr.VIPTime ();
                    Game.HospitalMgr.SetCutDownTime(Game.Instance.ClientRoleInfo.shipcure_outtime);
				} 
            }
            // After sub-step 8 this reaches 9, which Update compares with _LoadCityStepNum to end
            // step 3.
            _LoadCityStep++;
        }
    }

    private void InitPlayer()
    {
        if (Game.S2CFightResult == null)
            return;
        int flag = JudgeMyselfIsType();
        // Types 1 (attacker) and 3 (neither side) both draw the attacker team at left bottom; only
        // type 2 (defender) swaps the teams.
        _IsAttack = true;
        if (flag == 2)
        {
            _IsAttack = false;
        }
    }

    private bool _IsAttack = false;

    /// <summary>
    /// Prepares one member index per call. For example, with 3 attackers and 2 defenders, calls one
    /// and two return true, and the third moves both indices to 3, at or past both counts, so it
    /// returns false.
    /// </summary>
    private bool UpdatePlayer()
    {
        if (Game.S2CFightResult.attaker == null || Game.S2CFightResult.defender == null)
        {
            return false;
        }
        if (_IsAttack)
        {
            UpdatePlayerList(Game.S2CFightResult.attaker, Game.S2CFightResult.defender);
            if (_LeftBottomIndex >= Game.S2CFightResult.attaker.member.Count && _RightTopIndex >= Game.S2CFightResult.defender.member.Count)
            {
                return false;
            }
        }
        else
        {
            UpdatePlayerList(Game.S2CFightResult.defender, Game.S2CFightResult.attaker);
            if (_LeftBottomIndex >= Game.S2CFightResult.defender.member.Count && _RightTopIndex >= Game.S2CFightResult.attaker.member.Count)
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// True when the client's role id is in the team's roleId collection; a missing team or member
    /// list counts as false.
    /// </summary>
    public bool JudgeIsAttack(S2CFightTeam attacker)
    {
        if (attacker == null || attacker.member == null)
            return false;
        return attacker.roleId.Contains(Game.Instance.ClientRoleInfo.role_id);
    }

    /// <summary>
    /// Returns 0 without a fight result, 1 when the player is among the attackers, 2 when only
    /// among the defenders, and 3 when on neither side.
    /// </summary>
    public int JudgeMyselfIsType()
    {
        if (Game.S2CFightResult == null)
            return 0;
        bool flag = JudgeIsAttack(Game.S2CFightResult.attaker);
        if (flag == false)
        {
            flag = JudgeIsAttack(Game.S2CFightResult.defender);
            if (flag)
                return 2;
            return 3;
        }
        return 1;
    }

    /// <summary>
    /// For the current index of each team, maps the member's troopId through the Players table and
    /// ResourcesData to a resource id, then claims a pooled ResourceItem for every ResourcesDetail
    /// row with that id.
    /// </summary>
    private void UpdatePlayerList(S2CFightTeam leftBottomList, S2CFightTeam rightTopList)
    {
        if (_LeftBottomIndex < leftBottomList.member.Count)
        {
            S2CFightMember leftMember = leftBottomList.member[_LeftBottomIndex];
            ExlRow playerRow = ExlDataMgr.Players.GetRowById(leftMember.troopId);
            if (playerRow != null)
            {
                int resId = int.Parse(playerRow.GetRowField((int)ExlField_Players.ResourceLeftBottom).ToString());
                resId = int.Parse(ExlDataMgr.ResourcesData.GetRowById(resId).GetRowField((int)ExlField_Resources.ID).ToString());
                int count = ExlDataMgr.ResourcesDetail.GetRowCount();
                List<SResourceDetail> CachedResDetail = new List<SResourceDetail>();
                for (int i = 0; i < count; i++)
                {
                    ExlRow row = ExlDataMgr.ResourcesDetail.GetRowByIndex(i);
                    if (row != null)
                    {
                        if (int.Parse(row.GetRowField((int)ExlField_ResourcesDetail.ResourcesId).ToString()) == resId)
                        {
                            // Rows whose detail id is below 1 yield no item and are skipped.
                            ResourceItem ri = GetFreeResItem(row);
                            if (ri == null)
                            {
                                continue;
                            }
                            SResourceDetail item = new SResourceDetail();
                            item.Id = (int)row.GetRowField((int)ExlField_ResourcesDetail.ID);
                            item.ResourceType = (EResourceType)(int)(int)row.GetRowField((int)ExlField_ResourcesDetail.ResourcesType);
                            ri.Working = true;
                            ri.Active = true;
                            ri.SetResource(item.Id);
                            // Items are loaded hidden, and particle effects are started now.
                            ri.gameObject.SetActive(false);
                            if(ri.ResourceType==EResourceType.E_RES_PARTICLE_EFFECT)
                            {
                                ri.ParticlePlay();
                            }
                            ri.ResId = resId;
                            CachedResDetail.Add(item);
                        }
                    }
                }
            }
        }

        if (_RightTopIndex < rightTopList.member.Count)
        {
            S2CFightMember rightMember = rightTopList.member[_RightTopIndex];
            ExlRow playerRow = ExlDataMgr.Players.GetRowById(rightMember.troopId);
            if (playerRow != null)
            {
                int resId = int.Parse(playerRow.GetRowField((int)ExlField_Players.ResourceRightTop).ToString());
                resId = int.Parse(ExlDataMgr.ResourcesData.GetRowById(resId).GetRowField((int)ExlField_Resources.ID).ToString());
                int count = ExlDataMgr.ResourcesDetail.GetRowCount();
                List<SResourceDetail> CachedResDetail = new List<SResourceDetail>();
                for (int i = 0; i < count; i++)
                {
                    ExlRow row = ExlDataMgr.ResourcesDetail.GetRowByIndex(i);
                    if (row != null)
                    {
                        if (int.Parse(row.GetRowField((int)ExlField_ResourcesDetail.ResourcesId).ToString()) == resId)
                        {
                            ResourceItem ri = GetFreeResItem(row);
                            if (ri == null)
                            {
                                continue;
                            }
                            SResourceDetail item = new SResourceDetail();
                            item.Id = (int)row.GetRowField((int)ExlField_ResourcesDetail.ID);
                            item.ResourceType = (EResourceType)(int)(int)row.GetRowField((int)ExlField_ResourcesDetail.ResourcesType);
                            ri.Working = true;
                            ri.Active = true;
                            ri.SetResource(item.Id);
                            ri.gameObject.SetActive(false);
                            if(ri.ResourceType==EResourceType.E_RES_PARTICLE_EFFECT)
                            {
                                ri.ParticlePlay();
                            }
                            ri.ResId = resId;
                            CachedResDetail.Add(item);
                        }
                    }
                }
            }
        }
        // Both indices advance even when a team had no member left, so UpdatePlayer can compare
        // each with its own count.
        _LeftBottomIndex++;
        _RightTopIndex++;
    }
    private ResourceItem GetFreeResItem(ExlRow row)
    {
        if (row == null)
        {
            return null;
        }
        // The row's detail id and type are parsed from their text before the pool lookup.
        int detailId = int.Parse(row.GetRowField((int)ExlField_ResourcesDetail.ID).ToString());
        EResourceType type = (EResourceType)int.Parse(row.GetRowField((int)ExlField_ResourcesDetail.ResourcesType).ToString());
        return GetFreeResItem(detailId, type);
    }
    /// <summary>
    /// 获取空闲的ResourceItem
    /// </summary>
    /// <returns></returns>
    private ResourceItem GetFreeResItem(int detailId, EResourceType type)
    {
        // Order of preference: the item already holding this detail id, then an idle item of the
        // same type whose non-empty ParticleName equals the detail's atlas name, then a new child
        // added to the pool.
        lock (_ResourceItemList)
        {

            if (detailId < 1)
            {
                return null;
            }
            ResourceItem res = GetResItem(detailId);
            if (res != null)
            {
                return res;
            }
            string path = string.Empty;
            foreach (ResourceItem i in _ResourceItemList)
            {
                if (i != null)
                {
                    if (!i.Working)
                    {
                        path = ExlField_ResourcesDetail.GetAtlasName(detailId);
                        if (i.ResourceType == type
                            && i.ParticleName == path && !string.IsNullOrEmpty(i.ParticleName))
                        {
                            return i;
                        }
                    }
                }
            }
            res = CreateResItem();
            if (res != null)
            {
                _ResourceItemList.Add(res);
            }
            return res;
        }

    }

    private ResourceItem CreateResItem()
    {
        GameObject trooper = (GameObject)GameAssetCache.LoadPrefab("Prefabs/ResourceMgr/ResourceItem");
        // The new item is parented under this loading screen and uses its layer.
        trooper.layer = this.gameObject.layer;
        return NGUITools.AddChild(this.gameObject, trooper).GetComponent<ResourceItem>();
    }

    public ResourceItem GetResItem(int detailId)
    {
        // Linear search of the pool by ResDetailId; ids below 1 never match.
        if (detailId < 1)
        {
            return null;
        }
        foreach (ResourceItem i in _ResourceItemList)
        {
            if (i != null)
            {
                if (i.ResDetailId == detailId)
                {
                    return i;
                }
            }
        }
        return null;
    }

	void Update()
	{

        if (TipTextLabel != null && Time.time >NextRandomTime)
        {
            NextRandomTime = DelayRandomTime + Time.time;
            // With no tips or only one, the fixed text entry 10008 is shown instead.
            if (tips == null || tips.Count <= 1)
            {
                if (TipTextLabel != null)
                {
                    TipTextLabel.text = ExlDataMgr.GetText(10008);
                }
            }
            else
            {
                // Here the upper bound Count is excluded, so any tip can be picked.
                int num = Random.Range(0, tips.Count);
                if (tips.Count > num)
                {
                    if (tips[num] != null)
                    {
                        if (TipTextLabel != null)
                        {
                            TipTextLabel.text = tips[num];
                        }
                    }
                }
            }
        }
        // Advancing before the switch lets the new step's work begin on the same frame.
        if (_BeginNextLoading)
        {
            Loading();
        }
        switch (_LoadStep)
        {
            case 1:
                {
                    // Half a unit per frame: with _BeginEmptyMax at 4 the fake fill takes 8
                    // frames, which is 4 / 24 ≈ 0.17 of an uncached city bar.
                    _CurrNum = _CurrNum + 0.5f;
                    if (_CurrNum >= _BeginEmptyMax)
                    {
                        _CurrNum = _BeginEmptyMax;
                        _BeginNextLoading = true;
                    }
                    processBar.value = _CurrNum / _TotalNum;
                }
                break;
            case 2:
                {       
					// Skipped while a prefab coroutine runs, so only one load is in flight.
					if (!_LoadingAsyncPrefab)
					{
                        UpdateInitCity();
					}
                    processBar.value = _CurrNum / _TotalNum;
                }
                break;
            case 3:
                {
                    InitCity();
                    // One unit per frame of step 3, whatever InitCity did.
                    _CurrNum = _CurrNum + 1;
                    if (_LoadCityStep > _LoadCityStepNum)
                    {
                        _BeginNextLoading = true;
                    }
                    if (processBar != null)
                    {
                        processBar.value = _CurrNum / _TotalNum;
                    }
                }
                break;
            case 4:
                {
					if (async == null) 
					{
					    // async is set by the coroutine after a frame's wait, so the first frames
					    // of step 4 do nothing.
					    break;
					}
                    // Adds the scene's own progress (0 to 0.9) as a fraction of one unit.
                    processBar.value = (async.progress / 1	 + _CurrNum) / _TotalNum;

                    if (async.progress >= 0.9f)
                    {
                        _CurrNum = _CurrNum + 1;
                        _BeginNextLoading = true;
                    }
                }
                break;
            case 5:
                // Step 5 keeps the bar full until the scene activates.
                _CurrNum = _CurrNum + 1;
                processBar.value = 1;
                break;
        }
	}

    #endregion
}
