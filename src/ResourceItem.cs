using UnityEngine;

/// <summary>
/// One part of a resource (a row of the ResourcesDetail table) drawn under a ResourceMgr or the
/// battle loading screen, from the Prefabs/ResourceMgr/ResourceItem prefab. The row's atlas name is
/// the asset: a particle effect prefab, a plane texture, or for any other kind an atlas whose
/// sprites play as a frame animation. The owners pool these items: Working marks one in use,
/// ResId the resource it belongs to.
/// </summary>
public class ResourceItem : MonoBehaviour
{
	/// <summary>The resource (ResourcesData row) this part is shown for; set by the owner.</summary>
	public int ResId;

	/// <summary>True while an owner uses the item; a free item can be taken for a part of the same kind and asset.</summary>
	public bool Working;

	/// <summary>State the part was put up for.</summary>
	public EResourceState _ItemState = EResourceState.E_None;

	private int _ResDetailId;
	private EResourceType _ResourceType;
	private string _ParticleName = string.Empty;
	private string _ClipName = string.Empty;
	private GameObject _Effect;
	private ParticleSystem[] _Particles;
	private UIWidget _Widget;

	public int ResDetailId
	{
		get { return _ResDetailId; }
	}

	public EResourceType ResourceType
	{
		get { return _ResourceType; }
	}

	/// <summary>Resources path of the part's asset (the row's atlas name).</summary>
	public string ParticleName
	{
		get { return _ParticleName; }
	}

	/// <summary>Name of the part's asset: the last part of ParticleName.</summary>
	public string clipName
	{
		get { return _ClipName; }
	}

	public bool Active
	{
		get { return gameObject.activeSelf; }
		set
		{
			if (gameObject.activeSelf != value)
			{
				gameObject.SetActive(value);
			}
		}
	}

	/// <summary>
	/// Shows the ResourcesDetail row detailId. The asset is built again only when the part changes
	/// to another asset, so a reused item of the same asset keeps its effect or widget.
	/// </summary>
	public void SetResource(int detailId, int depth = 0, EResourceState state = EResourceState.E_Normal)
	{
		_ItemState = state;
		_ResDetailId = detailId;
		ExlRow row = ExlDataMgr.ResourcesDetail.GetRowById(detailId);
		if (row == null)
		{
			return;
		}
		EResourceType type = (EResourceType)int.Parse(row.GetRowField(ExlField_ResourcesDetail.ResourcesType).ToString());
		string path = ExlField_ResourcesDetail.GetAtlasName(detailId);
		if (type != _ResourceType || path != _ParticleName || (_Effect == null && _Widget == null))
		{
			ClearAsset();
			_ResourceType = type;
			_ParticleName = path;
			_ClipName = string.IsNullOrEmpty(path) ? string.Empty : path.Substring(path.LastIndexOf('/') + 1);
			BuildAsset();
		}
		SetDepth(depth);
	}

	private void BuildAsset()
	{
		if (string.IsNullOrEmpty(_ParticleName))
		{
			return;
		}
		if (_ResourceType == EResourceType.E_RES_PARTICLE_EFFECT)
		{
			GameObject prefab = GameAssetCache.LoadPrefab(_ParticleName, false, true, true) as GameObject;
			if (prefab != null)
			{
				_Effect = NGUITools.AddChild(gameObject, prefab);
				_Particles = _Effect.GetComponentsInChildren<ParticleSystem>(true);
			}
		}
		else if (_ResourceType == EResourceType.E_RES_PLANE_TEXTURE)
		{
			UITexture texture = GetComponent<UITexture>();
			if (texture == null)
			{
				texture = gameObject.AddComponent<UITexture>();
			}
			texture.mainTexture = GameAssetCache.LoadTexture(_ParticleName);
			_Widget = texture;
		}
		else
		{
			UISprite sprite = GetComponent<UISprite>();
			if (sprite == null)
			{
				sprite = gameObject.AddComponent<UISprite>();
			}
			sprite.atlas = GameAssetCache.LoadAtlas(_ParticleName);
			// With no name prefix set, the animation plays every sprite of the atlas in turn.
			if (GetComponent<UISpriteAnimation>() == null)
			{
				gameObject.AddComponent<UISpriteAnimation>();
			}
			_Widget = sprite;
		}
	}

	private void ClearAsset()
	{
		if (_Effect != null)
		{
			Destroy(_Effect);
			_Effect = null;
		}
		_Particles = null;
		_Widget = null;
	}

	public void ParticlePlay()
	{
		if (_Particles == null)
		{
			return;
		}
		for (int i = 0; i < _Particles.Length; i++)
		{
			_Particles[i].Play(true);
		}
	}

	public void SetDepth(int depth)
	{
		if (_Widget != null)
		{
			_Widget.depth = depth;
		}
	}

	public void SetColor(Color color)
	{
		if (_Widget != null)
		{
			_Widget.color = color;
		}
	}

	/// <summary>Turns the part about the screen's axis, in degrees.</summary>
	public void SetRotation(float rotation)
	{
		transform.localEulerAngles = new Vector3(0f, 0f, rotation);
	}

	public void SetScale(float scale)
	{
		transform.localScale = new Vector3(scale, scale, scale);
	}

	/// <summary>Removes the item and its asset.</summary>
	public void DestroyAll()
	{
		ClearAsset();
		Working = false;
		Destroy(gameObject);
	}
}
