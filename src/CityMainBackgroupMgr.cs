using UnityEngine;

/// <summary>
/// The city's background, which holds every plot: WorldUIMain moves it (a TweenPosition) to bring
/// a building to the middle of the screen, and zooms the city camera in and out. While it moves, or
/// while a guide runs on another building, taps on the plots are not taken.
/// </summary>
public class CityMainBackgroupMgr : MonoBehaviour
{
	public static CityMainBackgroupMgr Instance;
	/// <summary>
	/// The same object as Instance; the guide reads it under this name.
	/// </summary>
	public static CityMainBackgroupMgr _Instance;

	public Camera CityCamera;
	public float CameraSize = 1f;
	public float CameraSizeSmall = 0.8f;
	/// <summary>
	/// Units a second of a move to a building; a move takes 0.2 to 1 second.
	/// </summary>
	public float MoveSpeed = 1500f;

	private Vector3 _InitPos;
	private int _TargetLandId = -1;

	void Awake()
	{
		Instance = this;
		_Instance = this;
		_InitPos = transform.localPosition;
	}

	void OnDestroy()
	{
		if (Instance == this)
		{
			Instance = null;
			_Instance = null;
		}
	}

	/// <summary>
	/// True while a move tween of the background plays.
	/// </summary>
	public bool IsMoving
	{
		get
		{
			TweenPosition[] tweens = GetComponents<TweenPosition>();
			for (int i = 0; i < tweens.Length; i++)
			{
				if (tweens[i].enabled)
				{
					return true;
				}
			}
			return false;
		}
	}

	public void StopMove()
	{
		TweenPosition[] tweens = GetComponents<TweenPosition>();
		for (int i = 0; i < tweens.Length; i++)
		{
			tweens[i].enabled = false;
		}
	}

	/// <summary>
	/// The background position that puts the plot (its CitySpace coordinates) in the middle, and
	/// the time the move there takes. An unknown plot keeps the position.
	/// </summary>
	public Vector3 GetBackgroupLocalPosByBuildingId(int landId, out float moveTime)
	{
		moveTime = 0f;
		Vector3 current = transform.localPosition;
		ExlRow row = ExlDataMgr.CitySpace.GetRowById(landId);
		if (row == null)
		{
			return current;
		}
		_TargetLandId = landId;
		float x = (float)row.GetRowField(ExlField_CitySpace.CoordinateX);
		float y = (float)row.GetRowField(ExlField_CitySpace.CoordinateY);
		Vector3 scale = transform.localScale;
		Vector3 target = new Vector3(-x * scale.x, -y * scale.y, current.z);
		moveTime = Mathf.Clamp(Vector3.Distance(current, target) / MoveSpeed, 0.2f, 1f);
		return target;
	}

	public void ScaleSmaller()
	{
		SetCameraOrthographicSize(CameraSizeSmall);
	}

	public void ScaleBigger()
	{
		SetCameraOrthographicSize(CameraSize);
	}

	public void SetCameraSize()
	{
		SetCameraOrthographicSize(CameraSize);
	}

	private void SetCameraOrthographicSize(float size)
	{
		if (CityCamera != null)
		{
			CityCamera.orthographicSize = size;
		}
	}

	/// <summary>
	/// Back to where the city opened.
	/// </summary>
	public void ResetCityBackObjPos()
	{
		StopMove();
		transform.localPosition = _InitPos;
		_TargetLandId = -1;
	}

	/// <summary>
	/// After a guide step, the city goes back to its start half a second later.
	/// </summary>
	public void GuideLaterMove()
	{
		Invoke("ResetCityBackObjPos", 0.5f);
	}

	/// <summary>
	/// True while the background moves: a tap would land on whatever passes under it.
	/// </summary>
	public bool JudgeIfContainBudingID()
	{
		return IsMoving;
	}

	/// <summary>
	/// Whether a tap on the plot counts: not while the background moves, and during a guide only on
	/// the plot the city moved to.
	/// </summary>
	public bool JudgeOnclickBuilding(int landId)
	{
		if (IsMoving)
		{
			return false;
		}
		if (UIGuideMgr.gettype() && _TargetLandId > 0 && _TargetLandId != landId)
		{
			return false;
		}
		return true;
	}
}
