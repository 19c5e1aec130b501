using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The planes parked on the city's airfield (the park and fly-in points are children of this
/// object): one model on each park point for the planes owned that sit on no carrier, and the
/// fly-in of a plane just made. Intance is the airfield of the city scene, null outside it.
/// </summary>
public class AirPlaneAnim : MonoBehaviour
{
	public Transform[] ParkPoints;
	public Transform FlyInPoint;
	public float FlyTime = 2f;

	private static AirPlaneAnim _Intance;
	public static AirPlaneAnim Intance
	{
		get { return _Intance; }
	}

	private GameObject _ModelPrefab;
	private List<GameObject> _Parked = new List<GameObject>();

	void Awake()
	{
		_Intance = this;
	}

	void OnDestroy()
	{
		if (_Intance == this)
		{
			_Intance = null;
		}
	}

	private GameObject ModelPrefab
	{
		get
		{
			if (_ModelPrefab == null)
			{
				_ModelPrefab = GameAssetCache.LoadPrefab("Prefabs/City/AirPlaneModel", false, true, true) as GameObject;
			}
			return _ModelPrefab;
		}
	}

	/// <summary>
	/// Parks the planes owned that are on no carrier, one a point, in the factory's quality order;
	/// points left over stay empty.
	/// </summary>
	public void PutAirPlane()
	{
		List<net_pb.PBItem> planes = new List<net_pb.PBItem>();
		foreach (net_pb.PBItem item in Game.AirPlaneMgr.ShowAirByType((int)AirMengType.Plane, (int)AirPlaneSortType.Quality))
		{
			if (item.plane != null && !Game.CVMgr.IsPlaneOnCV(item.plane.produce_id))
			{
				planes.Add(item);
			}
		}
		int count = ParkPoints == null ? 0 : Mathf.Min(planes.Count, ParkPoints.Length);
		for (int i = 0; i < count; i++)
		{
			GameObject model = GetModel(i);
			if (model == null)
			{
				return;
			}
			model.name = "AirPlane" + planes[i].plane.plane_id;
			model.transform.position = ParkPoints[i].position;
			model.transform.rotation = ParkPoints[i].rotation;
		}
		for (int i = count; i < _Parked.Count; i++)
		{
			_Parked[i].SetActive(false);
		}
	}

	private GameObject GetModel(int index)
	{
		if (index < _Parked.Count)
		{
			_Parked[index].SetActive(true);
			return _Parked[index];
		}
		if (ModelPrefab == null)
		{
			return null;
		}
		GameObject model = (GameObject)Instantiate(ModelPrefab);
		model.transform.parent = transform;
		_Parked.Add(model);
		return model;
	}

	/// <summary>
	/// The plane just made flies in from FlyInPoint to the first park point, and is gone when it
	/// lands (PutAirPlane parks it).
	/// </summary>
	public void PlayMakedPlane(int planeId)
	{
		if (ModelPrefab == null || FlyInPoint == null || ParkPoints == null || ParkPoints.Length == 0)
		{
			return;
		}
		GameObject model = (GameObject)Instantiate(ModelPrefab);
		model.name = "MakedAirPlane" + planeId;
		model.transform.parent = transform;
		model.transform.position = FlyInPoint.position;
		TweenPosition tween = TweenPosition.Begin(model, FlyTime, ParkPoints[0].localPosition);
		tween.from = FlyInPoint.localPosition;
		Destroy(model, FlyTime);
	}
}
