/*
 * Moves a sprite along the Walk route rows whose WalkID is 42. Init places it at the first row's
 * coordinates, and StartWalkTo heads it toward the row named by that row's LinkID. Update runs a
 * two-state machine. In EMOVE it steps toward the target each frame; on arrival it either chains
 * to the next link or, if the reached row's isStand value is anything other than 0 or -1, switches
 * to ESTAND and plays the gift drop tween. The tween's finish delegate calls letItFly on the
 * instance held by CityMainManager, which picks the row after the stand point as the next link.
 * UpdateStand then leaves once the stand time has passed.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class RewardHelicopter : MonoBehaviour
{
	public GameObject GiftObject;

	private Vector3 from;

	private Vector3 to;

	/// <summary>
	/// Stand duration in seconds, taken from the stand row's isStand value and compared against the
	/// accumulated deltaTime.
	/// </summary>
	private float delayMoveTime;

	/// <summary>
	/// Cleared on arrival at a stand point and set again by letItFly; UpdateStand only departs
	/// while it is true.
	/// </summary>
	public bool isCanFly = true;

	private ExlRow _PeopleData;

	private ExlRow _CurrData;

	/// <summary>
	/// Target row of the current leg. While it is null, StartWalkTo looks it up from the row's
	/// LinkID; setToStandPos and letItFly preset it instead.
	/// </summary>
	private ExlRow _LinkData;

	private EWalkStateType _CurrState;

	private ResourceMgr _ResourceMgr;

	private bool mShouldStart;

	private float _CurrStandTime;

	private float Speed = 30f;

	private Vector3 _FromPos;

	private Vector3 _ToPos;

	/// <summary>
	/// A negative value means the base speed has not been read yet. The first StartWalkTo loads it
	/// from WalkPeople Speed.
	/// </summary>
	private float _InitSpeed = -10f;

	private bool _NeedSetRes;

	private Transform _BackGroudTrans;

	private float targetZZ;

	private List<ExlRow> walkLineList;

	private ResourceSortLayer layer;

	private bool isDroping;

	private Vector3 initVec = Vector3.zero;

	/// <summary>
	/// Kept as one instance so the Contains check in UpdateMove does not add a second copy at every
	/// stop.
	/// </summary>
	private EventDelegate onGiftFinish = new EventDelegate(delegate
	{
		CityMainManager.Instance.rewardHelicopter.letItFly();
	});

	private Vector3 giftV = Vector3.zero;

	private bool isCanDrop = true;

	public bool Active
	{
		get
		{
			return base.gameObject.activeSelf;
		}
		set
		{
			if (_ResourceMgr != null && _ResourceMgr.Active != value)
			{
				_ResourceMgr.Active = value;
			}
			if (base.gameObject.activeSelf != value)
			{
				base.gameObject.SetActive(value);
			}
		}
	}

	private void Awake()
	{
		// Remembers the gift's starting local position so that Init can put it back after a drop.
		initVec = GiftObject.transform.localPosition;
	}

	public void Init()
	{
		base.gameObject.SetActive(value: true);
		walkLineList = new List<ExlRow>();
		ExlRow exlRow = null;
		// Rows are collected in table order, and the first one is the starting spot.
		for (int i = 0; i < ExlDataMgr.Walk.GetRowCount(); i++)
		{
			exlRow = ExlDataMgr.Walk.GetRowByIndex(i);
			if ((int)exlRow.GetRowField(ExlField_Walk.WalkID) == 42)
			{
				walkLineList.Add(exlRow);
			}
		}
		GiftObject.transform.localPosition = initVec;
		GiftObject.gameObject.SetActive(value: false);
		_LinkData = null;
		Active = true;
		// With no route rows, Init returns before any movement is set up.
		if (walkLineList == null || walkLineList.Count == 0)
		{
			return;
		}
		int walkPeopleId = ExlField_WalkPeople.GetWalkPeopleId(42);
		_PeopleData = ExlDataMgr.WalkPeople.GetRowById(walkPeopleId);
		_CurrData = walkLineList[0];
		GiftObject.GetComponent<TweenPosition>().ResetToBeginning();
		if (_CurrData != null)
		{
			// Every position uses the same z of 100, both the start and each target.
			targetZZ = 100f;
			Vector2 spotPoint = GetSpotPoint(walkLineList[0]);
			base.transform.localPosition = new Vector3(spotPoint.x, spotPoint.y, targetZZ);
			StartWalkTo(_CurrData);
		}
	}

	private Vector2 GetSpotPoint(ExlRow line)
	{
		Vector2 zero = Vector2.zero;
		if (line != null)
		{
			zero.x = float.Parse(line.GetRowField(ExlField_Walk.CoordinateX).ToString());
			zero.y = float.Parse(line.GetRowField(ExlField_Walk.CoordinateY).ToString());
		}
		return zero;
	}

	public void StartWalkTo(ExlRow row)
	{
		_FromPos = base.transform.localPosition;
		if (_LinkData == null)
		{
			_LinkData = GetLinkRow(row.GetRowField(ExlField_Walk.LinkID).ToString());
		}
		// An end of route leaves the target equal to the current position and hides the object.
		if (_LinkData == null)
		{
			_ToPos = _FromPos;
			base.gameObject.SetActive(value: false);
		}
		else
		{
			Vector2 spotPoint = GetSpotPoint(_LinkData);
			_ToPos = new Vector3(spotPoint.x, spotPoint.y, targetZZ);
		}
		if (_InitSpeed < 0f)
		{
			_InitSpeed = float.Parse(_PeopleData.GetRowField(ExlField_WalkPeople.Speed).ToString());
		}
		// For example, a base speed of 20 with a SpeedAdd of 5 gives 25 units per second for this
		// leg.
		Speed = _InitSpeed + float.Parse(row.GetRowField(ExlField_Walk.SpeedAdd).ToString());
		SetRes(_CurrState, _FromPos, _ToPos);
		WalkTo(_FromPos, _ToPos, Speed);
		_CurrState = EWalkStateType.EMOVE;
		mShouldStart = true;
	}

	private ExlRow GetLinkRow(string str)
	{
		// An empty LinkID or "0" marks the end of the route.
		if (string.IsNullOrEmpty(str) || str == "0")
		{
			return null;
		}
		// Only the first comma-separated id is matched against SpotID. If nothing matches, the
		// loop ends returning the last row it scanned.
		string[] array = str.Split(',');
		if (array.Length < 1)
		{
			return null;
		}
		ExlRow result = null;
		for (int i = 0; i < ExlDataMgr.Walk.GetRowCount(); i++)
		{
			result = ExlDataMgr.Walk.GetRowByIndex(i);
			if ((int)result.GetRowField(ExlField_Walk.SpotID) == int.Parse(array[0]))
			{
				return result;
			}
		}
		return result;
	}

	private void SetRes(EWalkStateType state, Vector3 fromPos, Vector3 toPos)
	{
		// While the resource object is inactive, the sprite change is skipped and only _NeedSetRes
		// is set.
		if (_ResourceMgr != null && !_ResourceMgr.gameObject.activeSelf)
		{
			_NeedSetRes = true;
			return;
		}
		int moveResId = GetMoveResId(fromPos, toPos);
		if (_ResourceMgr == null)
		{
			_ResourceMgr = ResourceAddMgr.AddRes(base.gameObject, moveResId, 0);
		}
		else
		{
			_ResourceMgr.SetRes(moveResId, 0);
		}
		Vector3 dir = FResourceDir.RightDir;
		// Moving toward larger x selects LeftDir; any other move keeps RightDir.
		if (toPos.x > fromPos.x)
		{
			dir = FResourceDir.LeftDir;
		}
		_ResourceMgr.SetDir(dir);
	}

	private int GetMoveResId(Vector3 fromPos, Vector3 toPos)
	{
		int result = 0;
		// ResId1 is used when the target is higher (greater y); a level or downward move uses
		// ResId2.
		if (toPos.y > fromPos.y)
		{
			result = int.Parse(_PeopleData.GetRowField(ExlField_WalkPeople.ResId1).ToString());
		}
		else
		{
			result = int.Parse(_PeopleData.GetRowField(ExlField_WalkPeople.ResId2).ToString());
		}
		return result;
	}

	public void WalkTo(Vector3 from, Vector3 to, float Speed)
	{
		this.from = from;
		this.to = to;
		this.Speed = Speed;
		// This relies on SetRes having created _ResourceMgr earlier in StartWalkTo.
		if (!_ResourceMgr.gameObject.activeSelf)
		{
			_ResourceMgr.gameObject.SetActive(value: true);
		}
	}

	private void Update()
	{
		if (!mShouldStart)
		{
			if (base.gameObject.activeSelf)
			{
				base.gameObject.SetActive(value: false);
			}
			return;
		}
		switch (_CurrState)
		{
		case EWalkStateType.EMOVE:
			UpdateMove();
			break;
		case EWalkStateType.ESTAND:
			isCanDrop = true;
			UpdateStand();
			break;
		}
	}

	private void UpdateMove()
	{
		// The object hides itself at the start of each move frame and shows itself again only when
		// CityMainManager allows the gift, so until then it neither moves nor shows.
		if (base.gameObject.activeSelf)
		{
			base.gameObject.SetActive(value: false);
		}
		if (!mShouldStart)
		{
			return;
		}
		if (!CityMainManager.Instance.CanGetGift)
		{
			return;
		}
		if (!base.gameObject.activeSelf)
		{
			base.gameObject.SetActive(value: true);
		}
		// Each step is the unit direction times speed times deltaTime. For example, speed 30 at
		// 0.02 s moves 0.6 units.
		Vector3 vector = (to - base.transform.localPosition).normalized;
		Vector3 vector2 = vector * Speed * Time.deltaTime;
		base.transform.localPosition += vector2;
		float num = -1f;
		if (_LinkData != null)
		{
			num = (float)_LinkData.GetRowField(ExlField_Walk.isStand);
		}
		// Arrival means the remaining distance is shorter than the last step, or the step was
		// zero. With no link, the sprite simply stays at its end point.
		if ((to - base.transform.localPosition).magnitude < vector2.magnitude || vector2 == Vector3.zero)
		{
			if (_LinkData == null)
			{
				return;
			}
			_CurrData = _LinkData;
			_LinkData = null;
			if (num == -1f || num == 0f)
			{
				Game.RewardMgr.isStop = false;
				_CurrState = EWalkStateType.EMOVE;
				StartWalkTo(_CurrData);
				return;
			}
			// Flying resumes only after the gift tween finishes and calls letItFly.
			isCanFly = false;
			_CurrStandTime = 0f;
			delayMoveTime = num;
			_CurrState = EWalkStateType.ESTAND;
			GiftObject.gameObject.SetActive(value: true);
			TweenPosition component = GiftObject.GetComponent<TweenPosition>();
			if (!component.onFinished.Contains(onGiftFinish))
			{
				component.onFinished.Add(onGiftFinish);
			}
			component.Play();
			giftV = GiftObject.transform.localPosition;
		}
	}

	public void setToStandPos()
	{
		for (int i = 0; i < walkLineList.Count; i++)
		{
			// The first row with a positive isStand value is the stand point.
			if ((float)walkLineList[i].GetRowField(ExlField_Walk.isStand) > 0f)
			{
				_LinkData = walkLineList[i];
				break;
			}
		}
		base.transform.localPosition = new Vector3((float)_LinkData.GetRowField(ExlField_Walk.CoordinateX), (float)_LinkData.GetRowField(ExlField_Walk.CoordinateY), base.transform.localPosition.z);
		float num = -1f;
		if (_LinkData != null)
		{
			num = (float)_LinkData.GetRowField(ExlField_Walk.isStand);
		}
		isCanFly = false;
		_CurrStandTime = 0f;
		delayMoveTime = num;
		// The stand timer starts already expired, so UpdateStand departs on the first frame after
		// letItFly sets isCanFly.
		_CurrStandTime = delayMoveTime;
		mShouldStart = true;
		_CurrState = EWalkStateType.ESTAND;
		GiftObject.gameObject.SetActive(value: true);
		isCanDrop = false;
		giftV = GiftObject.transform.localPosition;
		// Marks the gift as available and notifies listeners, the same way GiftTweenFinish does
		// after a normal drop.
		CityMainManager.Instance.CanGetGift = true;
		GiftObject.SetActive(value: false);
		Game.RewardMgr.isStop = true;
		CityMainManager.CanGetGiftFunc();
	}

	public void letItFly()
	{
		for (int i = 0; i < walkLineList.Count; i++)
		{
			if ((float)walkLineList[i].GetRowField(ExlField_Walk.isStand) > 0f)
			{
				// The route continues from the row listed directly after the stand point.
				_LinkData = walkLineList[i + 1];
				break;
			}
		}
		isCanFly = true;
		_CurrStandTime = delayMoveTime;
	}

	private void UpdateStand()
	{
		if (!mShouldStart)
		{
			return;
		}
		if (isCanDrop && !isDroping)
		{
			GiftObject.GetComponent<TweenPosition>().ResetToBeginning();
			isCanDrop = false;
			isDroping = true;
		}
		_CurrStandTime += Time.deltaTime;
		if (_CurrStandTime >= delayMoveTime && isCanFly)
		{
			// mShouldStart is cleared here, and StartWalkTo sets it true again for the next leg.
			mShouldStart = false;
			StartWalkTo(_CurrData);
		}
	}

	public void GiftTweenFinish()
	{
		GiftObject.gameObject.SetActive(value: false);
		CityMainManager.CanGetGiftFunc();
		isDroping = false;
		// isStop tells RewardUI.GetReward that the gift has landed and can be claimed.
		Game.RewardMgr.isStop = true;
	}
}
