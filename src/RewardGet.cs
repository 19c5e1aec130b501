using System;
using net_pb;
using UnityEngine;

/// <summary>
/// The online reward pop-up over the city: after a claim it lists the rewards received (and shows
/// them flying in); opened before the reward is ready it lists the rewards waiting and counts down
/// to them.
/// </summary>
public class RewardGet : MonoBehaviour
{
	public UILabel RewardLabel;
	public UILabel CountDownLabel;

	private bool ShowCountDown;

	void Update()
	{
		if (ShowCountDown)
		{
			CountDownLabel.text = DateTimeExtend.ToSmartTimeFormatString((int)Game.RewardMgr.CountDown);
		}
	}

	/// <summary>
	/// The rewards of a claim answered by the server.
	/// </summary>
	public void ShowReward(PBRewardList info)
	{
		LittleLoading.Close();
		ShowCountDown = false;
		CountDownLabel.gameObject.SetActive(false);
		RewardLabel.text = RewardTools.RewardInfoText(info.reward);
		Singleton<GetResAndGoosMgr>.Instance.ItemUpDate(info.reward);
	}

	/// <summary>
	/// The reward is not ready yet: what waits, and the time left.
	/// </summary>
	public void Init()
	{
		ShowCountDown = true;
		CountDownLabel.gameObject.SetActive(true);
		RewardLabel.text = RewardTools.RewardInfoText(Game.RewardMgr.RewardInfo);
		CountDownLabel.text = DateTimeExtend.ToSmartTimeFormatString((int)Game.RewardMgr.CountDown);
	}

	public void Close()
	{
		Destroy(gameObject);
	}
}
