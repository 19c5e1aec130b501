/*
 * Drives the city gift button from the state in RewardMgr. Update shows the countdown through
 * CityBuildingText, starts rewardHelicopter when 11 seconds or fewer remain, and at zero moves it
 * to the stand point and shows GiftObject. isCanInit allows one start per cycle, until the
 * delivery response resets it. GetReward sends the delivery request when a reward is claimable and
 * otherwise opens the OnlineRewardGet panel.
 */
using net_pb;
using UnityEngine;

public class RewardUI : MonoBehaviour
{
	public GameObject GiftObject;

	private CityBuildingText CountDownLabel;

	private float CountDown;

	private bool IsCanGetRew;

	private bool otherTimeGet;

	public bool isCanInit = true;

	private bool _Isreward;

	/// <summary>
	/// Seconds before the end of the countdown when the helicopter starts and CanGetGift is set.
	/// </summary>
	private float HelicopterActiveTime = 11f;

	private void Awake()
	{
	}

	private void Start()
	{
		// The label is searched for among the parent's children; Update checks it for null.
		CountDownLabel = base.transform.parent.GetComponentInChildren<CityBuildingText>();
	}

	private void OnEnable()
	{
		Singleton<Game>.Instance.OnlineRewardInfo += OnlineReward;
		Singleton<Game>.Instance.OnlineRewardDeliverResp += OnlineRewardResp;
		CityMainManager.Instance.OnCanGetGiftEvent += PlayAnimation;
		CountDown = Game.RewardMgr.CountDown;
		Init();
	}

	private void OnDisable()
	{
		Singleton<Game>.Instance.OnlineRewardInfo -= OnlineReward;
		Singleton<Game>.Instance.OnlineRewardDeliverResp -= OnlineRewardResp;
		CityMainManager.Instance.OnCanGetGiftEvent -= PlayAnimation;
	}

	private void Update()
	{
		if (CountDownLabel != null && Game.RewardMgr != null)
		{
			CountDownLabel.InitGiftTime(15, Game.RewardMgr.CountDown);
		}
		if (Game.RewardMgr == null)
		{
			return;
		}
		if (Game.RewardMgr.CountDown <= 0f)
		{
			// For example, on the first frame with a countdown of 0 and isCanInit true, the
			// helicopter starts, jumps to its stand point and the gift is shown.
			if (!GiftObject.activeSelf && isCanInit)
			{
				CityMainManager.Instance.rewardHelicopter.Init();
				CityMainManager.Instance.rewardHelicopter.setToStandPos();
				PlayAnimation();
				isCanInit = false;
			}
			if (!GiftObject.activeSelf)
			{
				GiftObject.SetActive(value: true);
			}
		}
		else
		{
			// For example, with a countdown of 10.5, 10.5 minus 11 is below zero, so the
			// helicopter begins to fly.
			if (Game.RewardMgr.CountDown - HelicopterActiveTime <= 0f && isCanInit)
			{
				CityMainManager.Instance.rewardHelicopter.Init();
				isCanInit = false;
			}
			if (Game.RewardMgr.CountDown <= HelicopterActiveTime)
			{
				CityMainManager.Instance.CanGetGift = true;
			}
		}
	}

	private void OnEnRest()
	{
		// Sets otherTimeGet when no reward is claimable and under 8 seconds remain; OnlineReward
		// then plays the animation once delivery is possible.
		if (!Game.RewardMgr.CanGetReward && Game.RewardMgr.CountDown < 8f)
		{
			otherTimeGet = true;
		}
		else
		{
			otherTimeGet = false;
		}
	}

	private void Init()
	{
		// On enable, the same window applies; at zero the helicopter goes straight to its stand
		// point.
		if (Game.RewardMgr.CountDown - HelicopterActiveTime <= 0f)
		{
			if (isCanInit)
			{
				CityMainManager.Instance.CanGetGift = true;
				CityMainManager.Instance.rewardHelicopter.Init();
				if (Game.RewardMgr.CountDown <= 0f)
				{
					CityMainManager.Instance.rewardHelicopter.setToStandPos();
				}
				PlayAnimation();
				isCanInit = false;
			}
		}
		else
		{
			StopPlayAnimation();
		}
	}

	private void OnlineReward(S2COnlineRewardInfo info)
	{
		if (info.can_deliver)
		{
			IsCanGetRew = true;
			if (otherTimeGet)
			{
				PlayAnimation();
				otherTimeGet = false;
			}
		}
		else
		{
			IsCanGetRew = false;
			CountDown = info.lef_time;
		}
	}

	private void OnlineRewardResp(PBRewardList info)
	{
		// Allows the next reward cycle to start the helicopter again.
		isCanInit = true;
		// IsMoreGet is set by GetReward, so the result panel opens only for responses to this
		// button's request.
		if (Game.RewardMgr.IsMoreGet == 1)
		{
			GameObject obj = NGUITools.AddChild(WorldUIMain.Instance.CenterCityUI, (GameObject)GameAssetCache.LoadPrefab("Prefabs/OnlineReward/OnlineRewardGet"));
			RewardGet component = obj.GetComponent<RewardGet>();
			component.ShowReward(info);
			Game.RewardMgr.IsMoreGet = 0;
		}
		StopPlayAnimation();
		IsCanGetRew = false;
		_Isreward = false;
	}

	public void PlayAnimation()
	{
		_Isreward = true;
		if (GiftObject != null && !GiftObject.gameObject.activeSelf)
		{
			GiftObject.gameObject.SetActive(value: true);
		}
	}

	private void StopPlayAnimation()
	{
		_Isreward = false;
		if (GiftObject != null && GiftObject.gameObject.activeSelf)
		{
			GiftObject.gameObject.SetActive(value: false);
		}
	}

	public void GetReward()
	{
		if (Game.RewardMgr.CountDown <= 0f && _Isreward)
		{
			Game.RewardMgr.IsMoreGet = 1;
			// Shows a loading indicator for up to 10 seconds while the delivery request is
			// pending.
			LittleLoading.Open(10f);
			GameSendMsg.C2SOnlineRewardDeliver();
		}
		else if (Game.RewardMgr.CountDown <= 0f && Game.RewardMgr.isStop)
		{
			PlayAnimation();
			_Isreward = true;
			GetReward();
		}
		else
		{
			GameObject obj = NGUITools.AddChild(WorldUIMain.Instance.CenterCityUI, (GameObject)GameAssetCache.LoadPrefab("Prefabs/OnlineReward/OnlineRewardGet"));
			RewardGet component = obj.GetComponent<RewardGet>();
			component.Init();
		}
	}
}
