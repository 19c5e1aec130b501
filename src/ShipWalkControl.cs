using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A ship sailing out of the harbour along a path of the Walk table: the rows with WalkId, in
/// table order, are the spots it passes (CoordinateX, CoordinateY). PlayWalk starts the trip from
/// the first spot; the ship hides again at the last one.
/// </summary>
public class ShipWalkControl : MonoBehaviour
{
	public int WalkId;
	public GameObject Ship;
	/// <summary>
	/// Units a second.
	/// </summary>
	public float Speed = 40f;

	private List<Vector3> _Path = new List<Vector3>();
	private int _Next;
	private bool _Walking;

	public void PlayWalk()
	{
		LoadPath();
		if (_Path.Count == 0 || Ship == null)
		{
			return;
		}
		Ship.transform.localPosition = _Path[0];
		Ship.SetActive(true);
		_Next = 1;
		_Walking = true;
	}

	void Update()
	{
		if (!_Walking)
		{
			return;
		}
		if (_Next >= _Path.Count)
		{
			_Walking = false;
			Ship.SetActive(false);
			return;
		}
		Vector3 target = _Path[_Next];
		Ship.transform.localPosition = Vector3.MoveTowards(Ship.transform.localPosition, target, Speed * Time.deltaTime);
		if (Vector3.Distance(Ship.transform.localPosition, target) < 0.01f)
		{
			_Next++;
		}
	}

	private void LoadPath()
	{
		_Path.Clear();
		ExlData walk = ExlDataMgr.Walk;
		if (walk == null)
		{
			return;
		}
		for (int i = 0; i < walk.GetRowCount(); i++)
		{
			ExlRow row = walk.GetRowByIndex(i);
			if ((int)row.GetRowField(ExlField_Walk.WalkID) == WalkId)
			{
				float x = float.Parse(row.GetRowField(ExlField_Walk.CoordinateX).ToString());
				float y = float.Parse(row.GetRowField(ExlField_Walk.CoordinateY).ToString());
				_Path.Add(new Vector3(x, y, 0f));
			}
		}
	}
}
