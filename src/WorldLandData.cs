using net_pb;
using UnityEngine;

/// <summary>
/// One tile of the world map: its unit position, its terrain (null for open sea), the building
/// the server put on it (null when none), the tile object that draws it while it is in view, and
/// the effects that run on it (a pirate event countdown, hits).
/// </summary>
public class WorldLandData
{
	public int xIndex;
	public int yIndex;
	public WorldMapLand Data;
	public PBRss res;
	public WorldLandObj worldLandObj;

	/// <summary>
	/// The city tile whose building covers this tile; null when none.
	/// </summary>
	public WorldUnit CoveredBy;

	private GameObject _LandEffect;
	private float _EffectEndTime;

	public WorldLandData(int x, int y, WorldMapLand data)
	{
		xIndex = x;
		yIndex = y;
		Data = data;
	}

	/// <summary>
	/// Runs every frame from the tile object: ends the pirate event effect once its time is up.
	/// </summary>
	public void Update()
	{
		if (_LandEffect != null && _EffectEndTime > 0f && Time.realtimeSinceStartup >= _EffectEndTime)
		{
			RemoveLandEffect();
			if (worldLandObj != null)
			{
				worldLandObj.SetTexture(this);
			}
		}
	}

	/// <summary>
	/// A pirate event runs on the tile for countdown seconds: the fire effect burns on it until then.
	/// </summary>
	public void SetPirateEffect(int countdown)
	{
		_EffectEndTime = Time.realtimeSinceStartup + countdown;
		if (_LandEffect == null && worldLandObj != null)
		{
			GameObject prefab = GameAssetCache.LoadPrefab(GameAssetCache.WorldFireAtlasPath, false, true, true) as GameObject;
			_LandEffect = NGUITools.AddChild(worldLandObj.transform.parent.gameObject, prefab);
			_LandEffect.transform.localPosition = new Vector3(0f, 0f, -0.01f);
		}
	}

	public void RemoveLandEffect()
	{
		_EffectEndTime = 0f;
		if (_LandEffect != null)
		{
			Object.Destroy(_LandEffect);
			_LandEffect = null;
		}
	}

	/// <summary>
	/// Plays the hit effect on the tile; the effect object removes itself when it has played.
	/// </summary>
	public void PlayAttackEffect()
	{
		if (worldLandObj == null)
		{
			return;
		}
		GameObject prefab = GameAssetCache.LoadPrefab(GameAssetCache.WorldAttackPath, false, true, true) as GameObject;
		GameObject effect = NGUITools.AddChild(worldLandObj.transform.parent.gameObject, prefab);
		effect.transform.localPosition = new Vector3(0f, 0f, -0.02f);
		Object.Destroy(effect, 2f);
	}
}
