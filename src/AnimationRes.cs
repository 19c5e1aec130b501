using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The ambient animations of a city plot (smoke, flags, working people...): the Resources rows
/// listed in its CitySpace row's AnimIds ("id,id,..."), built under the plot and shown while they
/// play.
/// </summary>
public class AnimationRes : MonoBehaviour
{
	private string _AnimIds;
	private List<ResourceMgr> _Anims = new List<ResourceMgr>();

	/// <summary>
	/// Builds the animations (once per id list) and plays them while the plot is unlocked.
	/// </summary>
	public void InitAnim(string animIds, bool play)
	{
		BuildAnim(animIds);
		SetPlay(play);
	}

	/// <summary>
	/// Builds the animations but leaves them stopped; the lottery plot starts them itself.
	/// </summary>
	public void InitAnimNoInitPlay(string animIds, bool unlock)
	{
		BuildAnim(animIds);
		SetPlay(false);
	}

	public void StopEffectLottery()
	{
		SetPlay(false);
	}

	public void ShowArmTowerEffect(bool show)
	{
		SetPlay(show);
	}

	private void BuildAnim(string animIds)
	{
		if (animIds == _AnimIds)
		{
			return;
		}
		_AnimIds = animIds;
		foreach (ResourceMgr anim in _Anims)
		{
			if (anim != null)
			{
				Destroy(anim.gameObject);
			}
		}
		_Anims.Clear();
		if (string.IsNullOrEmpty(animIds))
		{
			return;
		}
		string[] ids = animIds.Split(',');
		for (int i = 0; i < ids.Length; i++)
		{
			int id;
			if (int.TryParse(ids[i], out id) && id > 0)
			{
				_Anims.Add(ResourceAddMgr.AddRes(gameObject, id, 0));
			}
		}
	}

	private void SetPlay(bool play)
	{
		foreach (ResourceMgr anim in _Anims)
		{
			if (anim != null && anim.gameObject.activeSelf != play)
			{
				anim.gameObject.SetActive(play);
			}
		}
	}
}
