using UnityEngine;

/// <summary>
/// The mini map of the world: the player's city and the wonder on it. It sits lower while the
/// world bars are hidden.
/// </summary>
public class WorldLittleDiTuUI : MonoBehaviour
{
	public static WorldLittleDiTuUI Instance;

	public GameObject Content;
	public GameObject MyCityMark;
	public GameObject WonderMark;

	/// <summary>
	/// Size of the map picture in pixels: the whole land map maps onto it.
	/// </summary>
	public float MapPixelSize = 512f;

	void Awake()
	{
		Instance = this;
	}

	void OnEnable()
	{
		Instance = this;
		PlaceMarks();
	}

	void OnDestroy()
	{
		if (Instance == this)
		{
			Instance = null;
		}
	}

	private Vector3 ToMap(int x, int y)
	{
		float scale = MapPixelSize / World.MapSize;
		return new Vector3(x * scale - MapPixelSize / 2f, y * scale - MapPixelSize / 2f, 0f);
	}

	private void PlaceMarks()
	{
		net_pb.PBPoint home = Game.Instance.ClientRoleInfo.point;
		if (home != null)
		{
			MyCityMark.transform.localPosition = ToMap(home.x, home.y);
		}
		WonderMark.transform.localPosition = ToMap(World.MapSize / 2, World.MapSize / 2);
	}

	public void UpdatePosByWorldView(bool worldView)
	{
		Content.transform.localPosition = worldView ? Vector3.zero : new Vector3(0f, -60f, 0f);
	}

	/// <summary>
	/// Closes the mini map: the world zooms back in and the queue timer comes back.
	/// </summary>
	public void Destroy()
	{
		if (World.Instance != null)
		{
			World.Instance.ScaleBigger();
		}
		if (WorldUIMain.Instance != null && WorldUIMain.Instance.Queuetime != null)
		{
			WorldUIMain.Instance.Queuetime.SetActive(true);
		}
		Destroy(gameObject);
	}
}
