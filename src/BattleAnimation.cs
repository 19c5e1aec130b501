using net_pb;
using UnityEngine;

/// <summary>
/// The fight a march plays on the world map: its aircraft (Air) fly in, the attacking planes
/// (AirAttack) and bullets (Bullet) fire, all turned along the march (AirAndBullets); the whole
/// effect removes itself when it has played (LifeTime seconds).
/// </summary>
public class BattleAnimation : MonoBehaviour
{
	public GameObject Air;
	public GameObject AirAttack;
	public GameObject Bullet;
	public GameObject AirAndBullets;

	public float LifeTime = 2f;

	/// <summary>
	/// A player's march fights: the aircraft of its carrier attack, with bullets only when ships
	/// escort it.
	/// </summary>
	public void InitBattleAnimation(PBMarchInfo march, bool haveShips)
	{
		Play(march != null && march.airCraftId != 0, haveShips);
	}

	/// <summary>
	/// A pirate fleet (pirate id variant * 21 + level) fights.
	/// </summary>
	public void InitBattleAnimationForPVE(int pirateId, bool haveShips)
	{
		Play(ExlField_PirateData.GetCVIdByPirateId(pirateId) != 0, haveShips);
	}

	/// <summary>
	/// The guide's air strike: only the aircraft fly, and the guide removes it itself.
	/// </summary>
	public void InitForGuide()
	{
		Air.SetActive(true);
		PlayTweens(Air);
	}

	private void Play(bool withPlanes, bool withBullets)
	{
		Air.SetActive(true);
		AirAttack.SetActive(withPlanes);
		Bullet.SetActive(withBullets);
		PlayTweens(Air);
		Destroy(gameObject, LifeTime);
	}

	private static void PlayTweens(GameObject go)
	{
		UITweener[] tweens = go.GetComponents<UITweener>();
		for (int i = 0; i < tweens.Length; i++)
		{
			tweens[i].ResetToBeginning();
			tweens[i].PlayForward();
		}
	}
}
