using UnityEngine;

/// <summary>
/// The top bar of the city screen. Its activity entry sits in the login reward button's place
/// while that button is hidden, and moves aside by LoginRewardOffset while it shows.
/// </summary>
public class WorldTopCity : MonoBehaviour
{
	public static WorldTopCity Instance;

	public GameObject CityActivity;
	public Vector3 LoginRewardOffset = new Vector3(-100f, 0f, 0f);

	private Vector3 _ActivityPosition;

	void Awake()
	{
		Instance = this;
		_ActivityPosition = CityActivity.transform.localPosition;
	}

	void OnDestroy()
	{
		if (Instance == this)
		{
			Instance = null;
		}
	}

	/// <summary>
	/// haveLoginReward: the login reward button shows.
	/// </summary>
	public void SetCityActivityPosition(bool haveLoginReward)
	{
		if (haveLoginReward)
		{
			CityActivity.transform.localPosition = _ActivityPosition + LoginRewardOffset;
		}
		else
		{
			CityActivity.transform.localPosition = _ActivityPosition;
		}
	}
}
