using net_pb;
using UnityEngine;

/// <summary>
/// The plane the player just got flying in over the city; Instance is set while it flies. It
/// removes itself once it has flown (FlyTime seconds).
/// </summary>
public class AirEffect : MonoBehaviour
{
	public static AirEffect Instance;

	public float FlyTime = 3f;

	/// <summary>
	/// The plane that flies in.
	/// </summary>
	public PBHavePlaneInfo Plane;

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

	public void InitAirEffect(PBHavePlaneInfo plane)
	{
		Plane = plane;
		Destroy(gameObject, FlyTime);
	}

	/// <summary>
	/// Ends the fly-in at once (a guide starting takes the screen).
	/// </summary>
	public void PressDown2()
	{
		Destroy(gameObject);
	}
}
