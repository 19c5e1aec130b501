using System.Collections.Generic;
using net_pb;
using UnityEngine;

/// <summary>
/// The world map: the tiles around the camera, the buildings the server sends for them (PBRss),
/// the marches moving on them, the selected tile with its action buttons, and the camera that
/// looks at them. It lives on WorldInit.MyWorldSceneMainObj; WorldUIMain shows and hides it.
///
/// Coordinates: the server speaks "land" coordinates (PBPoint, 0..MapSize-1 on both axes of the
/// diamond map). The map draws staggered rows of "units": y is the half-row (0..2*MapSize-1) and x
/// the column, odd rows shifted right by half a tile. Pixels are the local positions under the map
/// root: x = column * TileWidth (+ half a tile on odd rows), y = row * TileHeight / 2.
/// </summary>
public class World : MonoBehaviour
{
	public static World Instance;

	/// <summary>
	/// Size of the land map on each axis.
	/// </summary>
	public const int MapSize = 1024;
	public const int TileWidth = 128;
	public const int TileHeight = 64;

	/// <summary>
	/// The wonder (qiji) sits in the middle of the map.
	/// </summary>
	public static WorldUnit QijiPositionUnit = TransformLandToUnit(MapSize / 2, MapSize / 2);

	/// <summary>
	/// Tiles drawn around the camera centre: columns each side and half-rows each side.
	/// </summary>
	public int ViewColumns = 4;
	public int ViewRows = 10;

	/// <summary>
	/// A new land request is sent once the centre has moved this many units from the last one.
	/// </summary>
	public int RequestDistance = 4;

	/// <summary>
	/// Camera sizes: the normal one, the zoomed-out one of the cloud transition and the guide's.
	/// </summary>
	public float CameraSize = 1f;
	public float CameraSizeSmall = 1.6f;
	public float CameraSizeGuide = 0.8f;

	/// <summary>
	/// The camera that looks at the map; one is made under the map when the scene gives none.
	/// </summary>
	public Camera WorldCamera;

	/// <summary>
	/// The tile the player selected last (its action buttons are up); null when none.
	/// </summary>
	public WorldLandData data;

	/// <summary>
	/// The server the map belongs to, and the role of its king (named in gold on the map).
	/// </summary>
	public int ServerId;
	public long KingRoleId;

	private GameObject _LandRoot;
	private GameObject _MarchRoot;
	private GameObject _CacheRoot;

	private Dictionary<long, WorldLandData> _Lands = new Dictionary<long, WorldLandData>();
	private Dictionary<long, WorldMapLand> _Terrain;
	private Dictionary<int, WorldMarchMgr> _Marches = new Dictionary<int, WorldMarchMgr>();
	private List<WorldLandObj> _LandObjs = new List<WorldLandObj>();
	private Dictionary<WorldLandObj, WorldLandData> _Shown = new Dictionary<WorldLandObj, WorldLandData>();

	private List<WorldLandName> _LandNames = new List<WorldLandName>();
	private List<GameObject> _CountryFlags = new List<GameObject>();
	private List<WorldCrossServerScoreAndRank> _ScoreAndRanks = new List<WorldCrossServerScoreAndRank>();
	private List<LockLandPrefab> _LockLands = new List<LockLandPrefab>();

	private int _CenterX = -1;
	private int _CenterY = -1;
	private int _RequestX = -1;
	private int _RequestY = -1;
	private bool _ForceRequest;
	private bool _IsDisplayed;

	/// <summary>
	/// The info shown over a clicked march.
	/// </summary>
	public const string WorldMarchItemUIPath = "Prefabs/WorldUI/WorldMarchItemUI";

	private WorldRseInfoObj _RseInfoObj;
	private WorldMarchItemUI _MarchInfoObj;
	private WorldUnit _EffectWhenMoveEnd;

	void Awake()
	{
		Instance = this;
		_LandRoot = new GameObject("WorldLands");
		_LandRoot.transform.parent = transform;
		_MarchRoot = new GameObject("WorldMarches");
		_MarchRoot.transform.parent = transform;
		_CacheRoot = new GameObject("WorldCache");
		_CacheRoot.transform.parent = transform;
		LoadTerrain();
	}

	void OnEnable()
	{
		Game.Instance.WorldLandResDataEvt += OnWorldLandResData;
		Game.Instance.WorldMarchDataEvt += OnWorldMarchData;
		Game.Instance.S2CLandResChangeEvt += OnLandResChange;
		Game.Instance.S2CPlayerMarchChangeEvt += OnPlayerMarchChange;
		Game.Instance.WorldKingIDEvt += OnKingID;
		Game.Instance.WorldTeleportEvt += OnTeleport;
	}

	void OnDisable()
	{
		Game.Instance.WorldLandResDataEvt -= OnWorldLandResData;
		Game.Instance.WorldMarchDataEvt -= OnWorldMarchData;
		Game.Instance.S2CLandResChangeEvt -= OnLandResChange;
		Game.Instance.S2CPlayerMarchChangeEvt -= OnPlayerMarchChange;
		Game.Instance.WorldKingIDEvt -= OnKingID;
		Game.Instance.WorldTeleportEvt -= OnTeleport;
	}

	void OnDestroy()
	{
		if (Instance == this)
		{
			Instance = null;
		}
	}

	#region Coordinates

	public static WorldUnit TransformLandToUnit(int x, int y)
	{
		int uy = x + y;
		int ux = (x - y + MapSize - (uy & 1)) / 2;
		return new WorldUnit(ux, uy);
	}

	public static WorldUnit TransformUnitToLand(int x, int y)
	{
		int d = 2 * x - MapSize + (y & 1);
		return new WorldUnit((y + d) / 2, (y - d) / 2);
	}

	/// <summary>
	/// The unit the camera centres on to show a unit: the same unit, kept far enough from the map
	/// edges that the view stays on the map.
	/// </summary>
	public static WorldUnit TransformUnitToViewUnit(int x, int y)
	{
		WorldUnit unit = new WorldUnit(x, y);
		unit.x = Mathf.Clamp(unit.x, 0, MapSize - 1);
		unit.y = Mathf.Clamp(unit.y, 0, 2 * MapSize - 1);
		return unit;
	}

	public static WorldUnit TransformLandToViewUnit(int x, int y)
	{
		WorldUnit unit = TransformLandToUnit(x, y);
		return TransformUnitToViewUnit(unit.x, unit.y);
	}

	public static WorldUnit TransformUnitToPixel(int x, int y)
	{
		int px = x * TileWidth + ((y & 1) == 1 ? TileWidth / 2 : 0);
		int py = y * TileHeight / 2;
		return new WorldUnit(px, py);
	}

	public static WorldUnit TransformLandToPixel(int x, int y)
	{
		WorldUnit unit = TransformLandToUnit(x, y);
		return TransformUnitToPixel(unit.x, unit.y);
	}

	public static WorldUnit TransfromPixelToUnit(float x, float y)
	{
		int uy = Mathf.RoundToInt(y * 2f / TileHeight);
		float px = x - ((uy & 1) == 1 ? TileWidth / 2 : 0);
		int ux = Mathf.RoundToInt(px / TileWidth);
		return new WorldUnit(ux, uy);
	}

	/// <summary>
	/// Distance in tiles between two units, measured on the land grid.
	/// </summary>
	public static int GetDistance(int x1, int y1, int x2, int y2)
	{
		WorldUnit a = TransformUnitToLand(x1, y1);
		WorldUnit b = TransformUnitToLand(x2, y2);
		float dx = a.x - b.x;
		float dy = a.y - b.y;
		return Mathf.RoundToInt(Mathf.Sqrt(dx * dx + dy * dy));
	}

	private static long Key(int x, int y)
	{
		return ((long)x << 32) | (uint)y;
	}

	public int GetCurrentUnitX()
	{
		return _CenterX;
	}

	public int GetCurrentUnitY()
	{
		return _CenterY;
	}

	#endregion

	#region Terrain and lands

	/// <summary>
	/// The terrain file (Data/WorldMap: ID, X, Y, LandType, WaterType in land coordinates) lists
	/// the tiles that are not open sea. A map without the file is all open sea.
	/// </summary>
	private void LoadTerrain()
	{
		_Terrain = new Dictionary<long, WorldMapLand>();
		TextAsset asset = Resources.Load("Data/WorldMap") as TextAsset;
		if (asset == null || string.IsNullOrEmpty(asset.text))
		{
			return;
		}
		ExlData map = new ExlData(asset.text);
		int fx, fy, ftype, fwater;
		map.GetFieldByName("X", out fx);
		map.GetFieldByName("Y", out fy);
		map.GetFieldByName("LandType", out ftype);
		map.GetFieldByName("WaterType", out fwater);
		for (int i = 0; i < map.GetRowCount(); i++)
		{
			ExlRow row = map.GetRowByIndex(i);
			WorldUnit unit = TransformLandToUnit((int)row.GetRowField(fx), (int)row.GetRowField(fy));
			WorldMapLand land = new WorldMapLand();
			land.xIndex = unit.x;
			land.yIndex = unit.y;
			land.landType = (byte)(int)row.GetRowField(ftype);
			land.waterType = (byte)(int)row.GetRowField(fwater);
			_Terrain[Key(unit.x, unit.y)] = land;
		}
	}

	/// <summary>
	/// The terrain of a unit: from the map file, or a pirate camp (land type 11) the server told
	/// PirateMgr about; null for open sea.
	/// </summary>
	public WorldMapLand GetTerrain(int x, int y)
	{
		WorldMapLand land;
		_Terrain.TryGetValue(Key(x, y), out land);
		if (land == null && Game.PirateMgr.IsPirateCamp(x, y))
		{
			land = new WorldMapLand();
			land.xIndex = x;
			land.yIndex = y;
			land.landType = 11;
			land.waterType = 1;
		}
		return land;
	}

	/// <summary>
	/// The terrain changed (new pirate camps): every tile takes its terrain again and the tiles in
	/// view are redrawn.
	/// </summary>
	public void RefreshTerrain()
	{
		foreach (WorldLandData land in _Lands.Values)
		{
			land.Data = GetTerrain(land.xIndex, land.yIndex);
		}
		RefreshLockLandForRange();
	}

	/// <summary>
	/// The tile at a unit. With create false only tiles the map already holds (in view or with a
	/// building) are returned.
	/// </summary>
	public WorldLandData GetWorldLandData(int x, int y, bool create)
	{
		WorldLandData land;
		if (_Lands.TryGetValue(Key(x, y), out land))
		{
			return land;
		}
		if (!create || x < 0 || y < 0 || x >= MapSize || y >= 2 * MapSize)
		{
			return null;
		}
		land = new WorldLandData(x, y, GetTerrain(x, y));
		_Lands[Key(x, y)] = land;
		return land;
	}

	private void OnWorldLandResData(S2CRsses rsses)
	{
		foreach (PBRss rss in rsses.rsses)
		{
			SetLandRes(rss);
		}
	}

	private void OnLandResChange(PBRss rss)
	{
		SetLandRes(rss);
	}

	private void OnTeleport(S2CTeleport teleport)
	{
		if (teleport.rss == null)
		{
			return;
		}
		if (teleport.oldPoint != null)
		{
			RemoveBuildLandData(teleport.oldPoint, true);
		}
		SetLandRes(teleport.rss);
	}

	/// <summary>
	/// Puts a building on its tile and redraws the tile when it is in view.
	/// </summary>
	public void SetLandRes(PBRss rss)
	{
		if (rss == null || rss.point == null)
		{
			return;
		}
		WorldUnit unit = TransformLandToUnit(rss.point.x, rss.point.y);
		WorldLandData land = GetWorldLandData(unit.x, unit.y, true);
		if (land == null)
		{
			return;
		}
		land.res = rss;
		WorldLandName.SetFromServer(rss.roleId, rss.serverId);
		if (data == land && _RseInfoObj != null && _RseInfoObj.gameObject.activeSelf)
		{
			_RseInfoObj.Init(land, rss);
		}
		if (land.worldLandObj != null)
		{
			land.worldLandObj.SetTexture(land);
		}
	}

	/// <summary>
	/// Takes the building off the tile at a land point. withArea also gives back the tiles the
	/// building covered around it.
	/// </summary>
	public void RemoveBuildLandData(PBPoint point, bool withArea)
	{
		if (point == null)
		{
			return;
		}
		WorldUnit unit = TransformLandToUnit(point.x, point.y);
		WorldLandData land = GetWorldLandData(unit.x, unit.y, false);
		if (land == null)
		{
			return;
		}
		land.res = null;
		if (data == land)
		{
			CloseRseInfoObj();
		}
		if (land.worldLandObj != null)
		{
			land.worldLandObj.SetTexture(land);
		}
		ReleaseArea(point.x, point.y, withArea);
	}

	/// <summary>
	/// A city covers the 2x2 land block whose lowest corner is its point: the three other tiles of
	/// the block hide their own picture while the city stands.
	/// </summary>
	public void DetailOtherLands(WorldUnit cityUnit)
	{
		WorldUnit point = TransformUnitToLand(cityUnit.x, cityUnit.y);
		for (int i = 0; i < 3; i++)
		{
			WorldUnit other = TransformLandToUnit(point.x + (i == 1 ? 0 : 1), point.y + (i == 0 ? 0 : 1));
			WorldLandData land = GetWorldLandData(other.x, other.y, true);
			if (land == null)
			{
				continue;
			}
			land.CoveredBy = cityUnit;
			if (land.worldLandObj != null)
			{
				land.worldLandObj.HideTexture();
			}
		}
	}

	private void ReleaseArea(int x, int y, bool redraw)
	{
		for (int i = 0; i < 3; i++)
		{
			WorldUnit other = TransformLandToUnit(x + (i == 1 ? 0 : 1), y + (i == 0 ? 0 : 1));
			WorldLandData land = GetWorldLandData(other.x, other.y, false);
			if (land == null || land.CoveredBy == null)
			{
				continue;
			}
			land.CoveredBy = null;
			if (redraw && land.worldLandObj != null)
			{
				land.worldLandObj.SetTexture(land);
			}
		}
	}

	/// <summary>
	/// True when the player's city (land point) stands in the forest band of the map, where items
	/// that move the city cannot be used (land types 12-25).
	/// </summary>
	public bool IsMyWorldLandInSenLin(int x, int y)
	{
		WorldUnit unit = TransformLandToUnit(x, y);
		WorldMapLand land = GetTerrain(unit.x, unit.y);
		return land != null && land.landType >= 12 && land.landType <= 25;
	}

	#endregion

	#region View

	/// <summary>
	/// Shows the map (of the server the player is on, or of the cross-server war): the first time
	/// around the player's city, then where the camera was.
	/// </summary>
	public void DisplayWorld()
	{
		ServerId = Game.CrossServerMgr.IsCrossServer ? Game.CrossServerMgr.CurrentWorldServer : Game.Instance.ClientRoleInfo.serverId;
		if (!_IsDisplayed || _CenterX < 0)
		{
			_IsDisplayed = true;
			PBPoint home = Game.Instance.ClientRoleInfo.point;
			WorldUnit unit = home != null ? TransformLandToViewUnit(home.x, home.y) : TransformUnitToViewUnit(QijiPositionUnit.x, QijiPositionUnit.y);
			GotoPositionByUnit(unit.x, unit.y, false, false, 0f);
		}
		else
		{
			_ForceRequest = true;
			RefreshView();
		}
		Game.PirateMgr.ShowTargetPirate();
	}

	/// <summary>
	/// Drops the selection and the march info before the map is shown or left.
	/// </summary>
	public void ReSetWorldLand()
	{
		CloseRseInfoObj();
		CloseMarchInfoObj();
		data = null;
	}

	public void GotoPositionByUnit(int x, int y)
	{
		GotoPositionByUnit(x, y, false, false, 0.3f);
	}

	/// <summary>
	/// Moves the camera onto a unit. tween moves it over time seconds; selectLand selects the tile
	/// at the end of the move (its action buttons come up).
	/// </summary>
	public void GotoPositionByUnit(int x, int y, bool tween, bool selectLand, float time)
	{
		WorldUnit pixel = TransformUnitToPixel(x, y);
		GotoPixelPosition(pixel.x, pixel.y, tween, selectLand, false, false, time);
	}

	/// <summary>
	/// Moves the camera onto a pixel position of the map. hideInfo closes the selected tile's
	/// buttons first; noRequest keeps the lands that are loaded without asking the server.
	/// </summary>
	public void GotoPixelPosition(float x, float y, bool tween, bool selectLand, bool hideInfo, bool noRequest, float time)
	{
		if (hideInfo)
		{
			CloseRseInfoObj();
		}
		Vector3 to = new Vector3(x, y, CameraTransform.localPosition.z);
		WorldUnit unit = TransfromPixelToUnit(x, y);
		_CenterX = unit.x;
		_CenterY = unit.y;
		if (noRequest)
		{
			_RequestX = _CenterX;
			_RequestY = _CenterY;
		}
		if (tween && time > 0f)
		{
			TweenPosition tp = UITweener.Begin<TweenPosition>(CameraTransform.gameObject);
			tp.from = CameraTransform.localPosition;
			tp.to = to;
			tp.duration = time;
			tp.ResetToBeginning();
			tp.PlayForward();
		}
		else
		{
			CameraTransform.localPosition = to;
		}
		RefreshView();
		if (WorldUIMain.Instance != null)
		{
			WorldUnit land = TransformUnitToLand(_CenterX, _CenterY);
			WorldUIMain.Instance.ViewWorldPosition(land.x, land.y);
		}
		if (selectLand)
		{
			WorldLandData land = GetWorldLandData(_CenterX, _CenterY, true);
			if (land != null)
			{
				AddWorldRseInfoObj(land, land.res);
			}
		}
		if (_EffectWhenMoveEnd != null)
		{
			WorldLandData target = GetWorldLandData(_EffectWhenMoveEnd.x, _EffectWhenMoveEnd.y, false);
			_EffectWhenMoveEnd = null;
			if (target != null && target.worldLandObj != null)
			{
				target.worldLandObj.SetBlinkEffect(target.xIndex, target.yIndex);
				target.worldLandObj.PlayBlinkEffect();
			}
		}
	}

	private Transform CameraTransform
	{
		get
		{
			if (WorldCamera == null)
			{
				GameObject go = new GameObject("WorldCamera");
				go.transform.parent = transform;
				WorldCamera = go.AddComponent<Camera>();
			}
			return WorldCamera.transform;
		}
	}

	/// <summary>
	/// Draws the tiles around the centre with the pooled tile objects and asks the server for the
	/// buildings and marches there when the centre has moved far enough.
	/// </summary>
	private void RefreshView()
	{
		if (_CenterX < 0)
		{
			return;
		}
		Dictionary<long, bool> inView = new Dictionary<long, bool>();
		for (int uy = _CenterY - ViewRows; uy <= _CenterY + ViewRows; uy++)
		{
			for (int ux = _CenterX - ViewColumns; ux <= _CenterX + ViewColumns; ux++)
			{
				if (ux < 0 || uy < 0 || ux >= MapSize || uy >= 2 * MapSize)
				{
					continue;
				}
				inView[Key(ux, uy)] = true;
			}
		}

		List<WorldLandObj> free = new List<WorldLandObj>();
		for (int i = 0; i < _LandObjs.Count; i++)
		{
			WorldLandObj obj = _LandObjs[i];
			WorldLandData shown;
			_Shown.TryGetValue(obj, out shown);
			if (shown != null && inView.ContainsKey(Key(shown.xIndex, shown.yIndex)))
			{
				continue;
			}
			if (shown != null)
			{
				shown.worldLandObj = null;
				_Shown.Remove(obj);
			}
			obj.Reset();
			free.Add(obj);
		}

		foreach (long key in inView.Keys)
		{
			int ux = (int)(key >> 32);
			int uy = (int)(key & 0xffffffff);
			WorldLandData land = GetWorldLandData(ux, uy, true);
			if (land.worldLandObj != null)
			{
				continue;
			}
			WorldLandObj obj;
			if (free.Count > 0)
			{
				obj = free[free.Count - 1];
				free.RemoveAt(free.Count - 1);
			}
			else
			{
				obj = CreateLandObj();
			}
			ShowLand(land, obj);
		}

		for (int i = 0; i < free.Count; i++)
		{
			free[i].transform.parent.gameObject.SetActive(false);
		}

		if (_ForceRequest || _RequestX < 0 || Mathf.Abs(_RequestX - _CenterX) >= RequestDistance || Mathf.Abs(_RequestY - _CenterY) >= RequestDistance * 2)
		{
			_ForceRequest = false;
			_RequestX = _CenterX;
			_RequestY = _CenterY;
			WorldUnit land = TransformUnitToLand(_CenterX, _CenterY);
			GameSendMsg.C2SLoadWorldRsses(land.x, land.y);
		}
	}

	private WorldLandObj CreateLandObj()
	{
		GameObject root = new GameObject("Land");
		root.transform.parent = _LandRoot.transform;
		GameObject prefab = GameAssetCache.LoadPrefab(GameAssetCache.WorldLandPrefabStr, false, true, true) as GameObject;
		GameObject go = NGUITools.AddChild(root, prefab);
		WorldLandObj obj = go.GetComponent<WorldLandObj>();
		if (obj == null)
		{
			obj = go.AddComponent<WorldLandObj>();
		}
		if (go.GetComponent<WorldLandTouch>() == null)
		{
			go.AddComponent<WorldLandTouch>();
		}
		// The boss model stands beside the tile's picture (the picture is hidden under a boss), and
		// a touch on it selects the tile too.
		if (obj.LandAnim != null)
		{
			obj.LandAnim.transform.parent = root.transform;
			obj.LandAnim.gameObject.AddComponent<WorldLandTouch>().Land = obj;
		}
		_LandObjs.Add(obj);
		return obj;
	}

	private void ShowLand(WorldLandData land, WorldLandObj obj)
	{
		WorldUnit pixel = TransformUnitToPixel(land.xIndex, land.yIndex);
		Transform root = obj.transform.parent;
		root.gameObject.SetActive(true);
		root.localPosition = new Vector3(pixel.x, pixel.y, 0f);
		obj.gameObject.SetActive(true);
		land.worldLandObj = obj;
		_Shown[obj] = land;
		obj.SetBasePosition(pixel.x, pixel.y);
		obj.SetTexture(land, WorldCamera != null ? WorldCamera.gameObject : null);
		if (land.CoveredBy != null)
		{
			obj.HideTexture();
		}
	}

	/// <summary>
	/// Redraws the tiles in view, e.g. after the cross-server range changed.
	/// </summary>
	public void RefreshLockLandForRange()
	{
		foreach (KeyValuePair<WorldLandObj, WorldLandData> shown in _Shown)
		{
			shown.Key.SetTexture(shown.Value);
		}
	}

	/// <summary>
	/// The next move asks the server for the lands even when it is a short one.
	/// </summary>
	public void SetSendToGetRes()
	{
		_ForceRequest = true;
	}

	/// <summary>
	/// The tile at unit blinks once the next move has ended.
	/// </summary>
	public void ShowEffectWhenMoveEnd(WorldUnit unit)
	{
		_EffectWhenMoveEnd = unit;
		if (unit != null && unit.x == _CenterX && unit.y == _CenterY)
		{
			GotoPositionByUnit(unit.x, unit.y, false, false, 0f);
		}
	}

	public void OnGotoQiji()
	{
		WorldUnit unit = TransformUnitToViewUnit(QijiPositionUnit.x, QijiPositionUnit.y);
		GotoPositionByUnit(unit.x, unit.y, true, false, 0.3f);
	}

	public void SetCameraSize()
	{
		SetCameraOrthographicSize(CameraSize);
	}

	public void SetCameraSizeForGuide()
	{
		SetCameraOrthographicSize(CameraSizeGuide);
	}

	public void ScaleSmaller()
	{
		SetCameraOrthographicSize(CameraSizeSmall);
	}

	public void ScaleBigger()
	{
		SetCameraOrthographicSize(CameraSize);
	}

	private void SetCameraOrthographicSize(float size)
	{
		CameraTransform.GetComponent<Camera>().orthographicSize = size;
	}

	private void OnKingID(long roleId)
	{
		KingRoleId = roleId;
	}

	/// <summary>
	/// Name colour of a role on the map: the player's own green, everyone else white.
	/// </summary>
	public Color GetWorldColor(long roleId)
	{
		if (roleId == Game.Instance.ClientRoleInfo.role_id)
		{
			return Color.green;
		}
		return Color.white;
	}

	/// <summary>
	/// Points the guide finger at the free repair of the player's city when the city is in view.
	/// </summary>
	public void ShowFreeRepairFinger()
	{
		PBPoint home = Game.Instance.ClientRoleInfo.point;
		if (home == null || UIGuideMgr.Instance == null)
		{
			return;
		}
		WorldUnit unit = TransformLandToUnit(home.x, home.y);
		WorldLandData land = GetWorldLandData(unit.x, unit.y, false);
		if (land != null && land.worldLandObj != null)
		{
			AddWorldRseInfoObj(land, land.res);
		}
	}

	/// <summary>
	/// The world boss standing on the map with this id plays an animation.
	/// </summary>
	public void PlayBossAnimation(int worldBossId, AnimationEnum state)
	{
		foreach (WorldLandData land in _Lands.Values)
		{
			if (land.res != null && land.res.type == 102 && land.res.wonderId == worldBossId && land.worldLandObj != null)
			{
				land.worldLandObj.PlayBossAnimation(state);
			}
		}
	}

	#endregion

	#region Pools

	public WorldLandName GetCacheWorldLandName()
	{
		for (int i = 0; i < _LandNames.Count; i++)
		{
			if (!_LandNames[i].gameObject.activeSelf)
			{
				return _LandNames[i];
			}
		}
		GameObject prefab = GameAssetCache.LoadPrefab(GameAssetCache.WorldLandNamePath, false, true, true) as GameObject;
		WorldLandName landName = NGUITools.AddChild(_CacheRoot, prefab).GetComponent<WorldLandName>();
		_LandNames.Add(landName);
		return landName;
	}

	public GameObject GetCacheWorldCountryFlag()
	{
		for (int i = 0; i < _CountryFlags.Count; i++)
		{
			if (!_CountryFlags[i].activeSelf)
			{
				return _CountryFlags[i];
			}
		}
		GameObject prefab = GameAssetCache.LoadPrefab(GameAssetCache.WorldCountryFlag, false, true, true) as GameObject;
		GameObject flag = NGUITools.AddChild(_CacheRoot, prefab);
		_CountryFlags.Add(flag);
		return flag;
	}

	public WorldCrossServerScoreAndRank GetCatchScoreAndRank()
	{
		return GetPooled(_ScoreAndRanks, GameAssetCache.WorldCrossServerScoreAndRankPath);
	}

	public LockLandPrefab GetLockLand()
	{
		return GetPooled(_LockLands, GameAssetCache.LockLandPrefabPath);
	}

	/// <summary>
	/// A hidden item of the pool, shown again, or a new one from the prefab at path.
	/// </summary>
	private T GetPooled<T>(List<T> pool, string path) where T : Component
	{
		for (int i = 0; i < pool.Count; i++)
		{
			if (!pool[i].gameObject.activeSelf)
			{
				pool[i].gameObject.SetActive(true);
				return pool[i];
			}
		}
		GameObject prefab = GameAssetCache.LoadPrefab(path, false, true, true) as GameObject;
		T item = NGUITools.AddChild(_CacheRoot, prefab).GetComponent<T>();
		pool.Add(item);
		return item;
	}

	#endregion

	#region Selected tile

	/// <summary>
	/// Selects a tile and puts its action buttons over it. A city, resource or wonder is first
	/// asked from the server (its full info comes back through WorldUIMain.OnWorldCityInfo or
	/// InitWonder, which call this again with fromServer set); a pirate camp gets a pirate rss.
	/// </summary>
	public void AddWorldRseInfoObj(WorldLandData land, PBRss res, S2CWonderInfo wonder = null, bool fromServer = false)
	{
		if (land == null)
		{
			return;
		}
		CloseMarchInfoObj();
		data = land;
		if (res == null && land.Data != null && land.Data.landType == 11)
		{
			res = Game.PirateMgr.GetPirateRss(land);
		}
		if (!fromServer && res != null && res.point != null && res.type != 11 && res.type != 102)
		{
			LittleLoading.Open(3);
			if (res.type == 4)
			{
				GameSendMsg.C2SShowWonder(res.point.x, res.point.y);
			}
			else
			{
				GameSendMsg.C2SShowWorldRssInfo(res.point.x, res.point.y);
			}
		}
		if (fromServer && res != null)
		{
			land.res = res;
		}
		if (_RseInfoObj == null)
		{
			GameObject prefab = GameAssetCache.LoadPrefab(GameAssetCache.WorldResInfoPath, false, true, true) as GameObject;
			_RseInfoObj = NGUITools.AddChild(_CacheRoot, prefab).GetComponent<WorldRseInfoObj>();
		}
		_RseInfoObj.gameObject.SetActive(true);
		WorldUnit pixel = TransformUnitToPixel(land.xIndex, land.yIndex);
		_RseInfoObj.transform.localPosition = new Vector3(pixel.x, pixel.y, -320f);
		_RseInfoObj.Init(land, res, wonder);
		if (res != null && res.type == 102)
		{
			Game.WorldBossMgr.ClickWorldBossFromWorld(Game.WorldBossMgr.GetGDId(res.wonderId), res.point);
		}
	}

	/// <summary>
	/// The player clicked a tile object: its tile is selected.
	/// </summary>
	public void OnClickLandObj(WorldLandObj obj)
	{
		WorldLandData land;
		if (obj == null || !_Shown.TryGetValue(obj, out land))
		{
			return;
		}
		if (land.CoveredBy != null)
		{
			WorldLandData city = GetWorldLandData(land.CoveredBy.x, land.CoveredBy.y, false);
			if (city != null)
			{
				land = city;
			}
		}
		AddWorldRseInfoObj(land, land.res);
	}

	public void SetWorldRseInfoObjBtn(bool enable)
	{
		if (_RseInfoObj != null)
		{
			_RseInfoObj.SetBtnEnable(enable);
		}
	}

	public void CloseRseInfoObj()
	{
		if (_RseInfoObj != null && _RseInfoObj.gameObject.activeSelf)
		{
			_RseInfoObj.gameObject.SetActive(false);
		}
	}

	#endregion

	#region Marches

	private void OnWorldMarchData(S2CRsses rsses)
	{
		foreach (PBMarchInfo march in rsses.marches)
		{
			UpdateMarch(march);
		}
	}

	private void OnPlayerMarchChange(PBMarchInfo march)
	{
		UpdateMarch(march);
	}

	/// <summary>
	/// Shows a march the server reported, or moves the one shown onto its new leg. A march that is
	/// back home (state 100) leaves the map.
	/// </summary>
	public void UpdateMarch(PBMarchInfo march)
	{
		if (march == null)
		{
			return;
		}
		WorldMarchMgr mgr;
		_Marches.TryGetValue(march.marchId, out mgr);
		if (march.state == 100)
		{
			if (mgr != null)
			{
				RemoveMarch(mgr);
			}
			return;
		}
		if (mgr == null)
		{
			mgr = new WorldMarchMgr();
			_Marches[march.marchId] = mgr;
		}
		mgr.Init(march, _MarchRoot);
		if (mgr.IsOver)
		{
			_Marches.Remove(march.marchId);
		}
	}

	public WorldMarchMgr GetWorldMarchMgr(int marchId)
	{
		WorldMarchMgr mgr;
		_Marches.TryGetValue(marchId, out mgr);
		return mgr;
	}

	/// <summary>
	/// A march item has played its last leg: a march that ended (arrived to fight, collect or
	/// come home) leaves the map; one that stays at its target (encamped, collecting) stays.
	/// </summary>
	public void PlayOverMarchMgr(WorldMarchItem item)
	{
		if (item == null || item.myMarch == null)
		{
			return;
		}
		WorldMarchMgr mgr = GetWorldMarchMgr(item.myMarch.marchId);
		if (mgr == null)
		{
			Destroy(item.gameObject);
			return;
		}
		mgr.PlayOver();
		if (mgr.IsOver)
		{
			RemoveMarch(mgr);
		}
	}

	private void RemoveMarch(WorldMarchMgr mgr)
	{
		_Marches.Remove(mgr.marchId);
		if (_MarchInfoObj != null && WorldMarchItemUI.MarchID == mgr.marchId)
		{
			CloseMarchInfoObj();
		}
		mgr.Destroy();
	}

	/// <summary>
	/// Shows the info of a march over its item (owner, troops, state, speed up and recall).
	/// </summary>
	public void AddMarchInfoObj(GameObject marchObj, PBMarchInfo march, float offsetY)
	{
		ShowMarchInfoObj(marchObj, offsetY).Init(march);
	}

	/// <summary>
	/// Shows the info of a pirate fleet attacking the player's city.
	/// </summary>
	public void AddPVEAttackInfo(GameObject marchObj, S2CPirate pirate, float offsetY)
	{
		ShowMarchInfoObj(marchObj, offsetY).InitPVE(pirate);
	}

	/// <summary>
	/// The one march info box, shown over marchObj.
	/// </summary>
	private WorldMarchItemUI ShowMarchInfoObj(GameObject marchObj, float offsetY)
	{
		CloseRseInfoObj();
		if (_MarchInfoObj == null)
		{
			GameObject prefab = GameAssetCache.LoadPrefab(WorldMarchItemUIPath, false, true, true) as GameObject;
			_MarchInfoObj = NGUITools.AddChild(_CacheRoot, prefab).GetComponent<WorldMarchItemUI>();
		}
		_MarchInfoObj.gameObject.SetActive(true);
		Vector3 pos = marchObj.transform.localPosition;
		_MarchInfoObj.transform.localPosition = new Vector3(pos.x, pos.y + offsetY, -330f);
		return _MarchInfoObj;
	}

	/// <summary>
	/// A pirate fleet sails at the player's city: it comes in from the open sea (eight tiles off)
	/// and lands when the attack lands.
	/// </summary>
	public void AddPirateAttack(S2CPirate pirate)
	{
		PBPoint home = Game.Instance.ClientRoleInfo.point;
		if (home == null)
		{
			return;
		}
		WorldUnit to = TransformLandToPixel(home.x, home.y);
		WorldUnit from = TransformLandToPixel(home.x + 8, home.y - 8);
		float remain = (float)(pirate.endTime - Game.GetServerTimeSeconds() / 1000.0);
		if (remain <= 0f)
		{
			return;
		}
		GameObject prefab = GameAssetCache.LoadPrefab(GameAssetCache.WorldMarchItemUIPath, false, true, true) as GameObject;
		GameObject go = NGUITools.AddChild(_MarchRoot, prefab);
		go.name = "Pirate" + pirate.marchId;
		WorldMarchItem item = go.GetComponent<WorldMarchItem>();
		if (item == null)
		{
			item = go.AddComponent<WorldMarchItem>();
		}
		go.transform.localPosition = new Vector3(from.x, from.y, -210f);
		item.InitPVEAnimation(pirate, to.x < from.x);
		TweenPosition tp = UITweener.Begin<TweenPosition>(go);
		tp.from = go.transform.localPosition;
		tp.to = new Vector3(to.x, to.y, -210f);
		tp.duration = remain;
		tp.ResetToBeginning();
		tp.PlayForward();
		Destroy(go, remain + 1f);
	}

	public void CloseMarchInfoObj()
	{
		WorldMarchItemUI.MarchID = 0;
		if (_MarchInfoObj != null && _MarchInfoObj.gameObject.activeSelf)
		{
			_MarchInfoObj.gameObject.SetActive(false);
		}
	}

	#endregion
}
