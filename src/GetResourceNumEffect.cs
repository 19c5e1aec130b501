using UnityEngine;

/// <summary>
/// The amount that floats up from a resource building after a collect: InitClickPos remembers the
/// tapped building and where it is, and when the server's new amount arrives (LocalResMgr)
/// ShowResourceNum shows the gain there.
/// </summary>
public class GetResourceNumEffect : MonoBehaviour
{
	public static GetResourceNumEffect Instance;

	public UILabel NumLabel;
	public UISprite ResIcon;

	/// <summary>
	/// The plot (land id) of the last collect; 0 once its collect hint shows again.
	/// </summary>
	[HideInInspector]
	public int LastLandId;

	private int _BuildingType;
	private Vector3 _ClickPos = Vector3.zero;
	private float _HideTime;

	void Awake()
	{
		Instance = this;
	}

	void OnDestroy()
	{
		if (Instance == this)
		{
			Instance = null;
		}
	}

	/// <summary>
	/// Forgets any collect in progress and hides the amount.
	/// </summary>
	public void Init()
	{
		LastLandId = 0;
		_BuildingType = 0;
		if (NumLabel != null)
		{
			NumLabel.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// A collect was tapped on a resource building: worldPos is the building's position, effectType
	/// the kind of float (2, the resource amount, is the one the city uses), buildingType 10, 11 or
	/// 12 and landId its plot.
	/// </summary>
	public void InitClickPos(Vector3 worldPos, int effectType, int buildingType, int landId)
	{
		_ClickPos = worldPos;
		_BuildingType = buildingType;
		LastLandId = landId;
	}

	/// <summary>
	/// Shows "+num" over the building of that type for 1.5 s; the amount goes to the last building
	/// tapped of that type.
	/// </summary>
	public void ShowResourceNum(int buildingType, long num)
	{
		if (NumLabel == null || buildingType != _BuildingType)
		{
			return;
		}
		NumLabel.gameObject.transform.position = _ClickPos;
		NumLabel.text = "+" + GameCoinUtil.ToQianFenHaoString(num);
		if (ResIcon != null)
		{
			if (buildingType == (int)BuildingType.NuclearReactor)
			{
				ResIcon.spriteName = "ZY-uranium";
			}
			else if (buildingType == (int)BuildingType.OilRig)
			{
				ResIcon.spriteName = "ZY-oil";
			}
			else
			{
				ResIcon.spriteName = "ZY-electric";
			}
		}
		NumLabel.gameObject.SetActive(true);
		_HideTime = Time.realtimeSinceStartup + 1.5f;
		_BuildingType = 0;
	}

	void Update()
	{
		if (NumLabel != null && NumLabel.gameObject.activeSelf && Time.realtimeSinceStartup > _HideTime)
		{
			NumLabel.gameObject.SetActive(false);
		}
	}
}
