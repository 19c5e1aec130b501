using System;
using System.Collections.Generic;
using UnityEngine;
using net_pb;

/// <summary>
/// The city scene's manager. It puts one plot (a CityBuildingMgr from Prefabs/CityPrefab/
/// CityBuilding, under BuildingParent) for each building of the main city data the server sent,
/// and hands each plot its entry again whenever that data changes (MainCityDataEvt). It also
/// checks which city objects are in the camera's view, and holds the online gift's helicopter.
/// </summary>
public class CityMainManager : MonoBehaviour
{
    public static CityMainManager Instance;

    /// <summary>
    /// The object the plots are put under (the city background).
    /// </summary>
    public GameObject BuildingParent;
    public RewardHelicopter rewardHelicopter;
    /// <summary>
    /// Zooms the city camera when the guide asks.
    /// </summary>
    public CameraViewScale ScaleCameraView;

    /// <summary>
    /// The plots, one per building of the main city data, in the order they were made.
    /// </summary>
    [HideInInspector]
    public List<CityBuildingMgr> BuildingList = new List<CityBuildingMgr>();

    public JudgeIfInViewCtrl _JudgeIfInViewCtrl = new JudgeIfInViewCtrl();

    /// <summary>
    /// The online gift can be picked up (the helicopter brought it).
    /// </summary>
    [HideInInspector]
    public bool CanGetGift;
    public event Action OnCanGetGiftEvent;

    private GameObject _BuildingPrefab;
    private Camera _CityCamera;
    private float _NextViewCheck;

    void Awake()
    {
        Instance = this;
        Singleton<Game>.Instance.MainCityDataEvt += InitBuildings;
    }

    void OnDestroy()
    {
        Singleton<Game>.Instance.MainCityDataEvt -= InitBuildings;
        if (Instance == this)
        {
            Instance = null;
        }
    }

    void Start()
    {
        InitBuildings();
    }

    void Update()
    {
        // The view check runs twice a second; the city camera is found by name once.
        if (Time.realtimeSinceStartup < _NextViewCheck)
        {
            return;
        }
        _NextViewCheck = Time.realtimeSinceStartup + 0.5f;
        if (_CityCamera == null)
        {
            GameObject cameraObj = GameObject.Find("CityCamera");
            if (cameraObj != null)
            {
                _CityCamera = cameraObj.GetComponent<Camera>();
            }
        }
        _JudgeIfInViewCtrl.Check(_CityCamera);
    }

    /// <summary>
    /// Makes the plots that are missing and gives every plot its entry of the main city data; an
    /// entry's id is its plot.
    /// </summary>
    public void InitBuildings()
    {
        if (Game.CityMgr.MainCityInfo == null)
        {
            return;
        }
        foreach (S2CBuildingInfo info in Game.CityMgr.MainCityInfo.building_info)
        {
            CityBuildingMgr building = GetBuildingById(info.id);
            if (building == null)
            {
                if (_BuildingPrefab == null)
                {
                    _BuildingPrefab = (GameObject)GameAssetCache.LoadPrefab(GameAssetCache.CityBuildingMgrPath, false, true, true);
                }
                GameObject go = NGUITools.AddChild(BuildingParent, _BuildingPrefab);
                go.name = "Building" + info.id;
                building = go.GetComponent<CityBuildingMgr>();
                BuildingList.Add(building);
            }
            building.Init(info);
        }
    }

    /// <summary>
    /// The plot with a land id; null when there is none.
    /// </summary>
    public CityBuildingMgr GetBuildingById(int landId)
    {
        for (int i = 0; i < BuildingList.Count; i++)
        {
            if (BuildingList[i] != null && BuildingList[i].ID == landId)
            {
                return BuildingList[i];
            }
        }
        return null;
    }

    /// <summary>
    /// Tells the gift screens that the online gift can be picked up.
    /// </summary>
    public static void CanGetGiftFunc()
    {
        if (Instance != null && Instance.OnCanGetGiftEvent != null)
        {
            Instance.OnCanGetGiftEvent();
        }
    }

    /// <summary>
    /// Ids of the People table rows of this kind: for EMOVE, the people with a speed above 0.
    /// Null when the table is not loaded.
    /// </summary>
    public static List<int> GetPeopleDataByType(EWalkPeopleType type)
    {
        ExlData table = ExlDataMgr.WalkPeople;
        if (table == null)
        {
            return null;
        }
        List<int> result = new List<int>();
        int count = table.GetRowCount();
        for (int i = 0; i < count; i++)
        {
            ExlRow row = table.GetRowByIndex(i);
            if (row == null)
            {
                continue;
            }
            float speed = float.Parse(row.GetRowField(ExlField_WalkPeople.Speed).ToString());
            if (type == EWalkPeopleType.EMOVE && speed > 0f)
            {
                result.Add(int.Parse(row.GetRowField(0).ToString()));
            }
        }
        return result;
    }
}
