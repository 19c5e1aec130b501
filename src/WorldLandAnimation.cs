using UnityEngine;

/// <summary>
/// The 3D model a world tile shows instead of its flat picture: a rally pirate fleet or a world
/// boss. A boss plays the animations of the BossAction table; a state other than idle goes back
/// to idle when it has played (a transmit ends the boss's move instead).
/// </summary>
public class WorldLandAnimation : MonoBehaviour
{
	/// <summary>
	/// Seconds an animation of a boss plays before it goes back to idle.
	/// </summary>
	public float StateTime = 1.5f;

	private GameObject _Model;
	private string _ModelRes;
	private GameObject _Effect;
	private WorldLandObj _Land;
	private AnimationEnum _State = AnimationEnum.Idle;

	/// <summary>
	/// Loads the model res under this object. scale and rotation are the table's "x,y,z" strings
	/// (or one number for scale); landScale multiplies the scale when it is above 0.
	/// </summary>
	public void InitLoadAnimation(string res, string scale, string rotation, float landScale, bool isBoss)
	{
		if (_Model != null && _ModelRes != res)
		{
			Destroy(_Model);
			_Model = null;
		}
		if (_Model == null && !string.IsNullOrEmpty(res))
		{
			GameObject prefab = GameAssetCache.LoadPrefab(res, false, true, true) as GameObject;
			if (prefab != null)
			{
				_Model = NGUITools.AddChild(gameObject, prefab);
				_ModelRes = res;
			}
		}
		if (_Model == null)
		{
			return;
		}
		Vector3 s = ParseVector(scale, Vector3.one);
		if (landScale > 0f)
		{
			s *= landScale;
		}
		_Model.transform.localScale = s;
		_Model.transform.localEulerAngles = ParseVector(rotation, Vector3.zero);
		_State = AnimationEnum.Idle;
		if (isBoss)
		{
			PlayClip(string.Empty);
		}
	}

	private static Vector3 ParseVector(string text, Vector3 fallback)
	{
		if (string.IsNullOrEmpty(text) || text == "0")
		{
			return fallback;
		}
		string[] parts = text.Split(',');
		float x, y, z;
		if (parts.Length == 3 && float.TryParse(parts[0], out x) && float.TryParse(parts[1], out y) && float.TryParse(parts[2], out z))
		{
			return new Vector3(x, y, z);
		}
		float one;
		if (float.TryParse(text, out one))
		{
			return new Vector3(one, one, one);
		}
		return fallback;
	}

	/// <summary>
	/// Plays a boss state: its animation clip, its effect, a material change on a critical hit
	/// (matenum materials of the boss material folder mate), and hides the model when alter is "1".
	/// </summary>
	public void PlayBossAnimation(WorldLandObj land, AnimationEnum state, string ani, string effectRes, string alter, int matenum, string mate)
	{
		_Land = land;
		_State = state;
		CancelInvoke("StateOver");
		PlayClip(ani);
		if (_Effect != null)
		{
			Destroy(_Effect);
			_Effect = null;
		}
		if (!string.IsNullOrEmpty(effectRes) && effectRes != "0")
		{
			GameObject prefab = GameAssetCache.LoadPrefab(effectRes, false, true, true) as GameObject;
			if (prefab != null)
			{
				_Effect = NGUITools.AddChild(gameObject, prefab);
			}
		}
		if (matenum > 0 && _Model != null && !string.IsNullOrEmpty(mate))
		{
			SkinnedMeshRenderer skin = _Model.GetComponentInChildren<SkinnedMeshRenderer>(true);
			if (skin != null)
			{
				Material material = GameAssetCache.LoadMaterial(mate + "/" + matenum) as Material;
				if (material != null)
				{
					skin.material = material;
				}
			}
		}
		if (_Model != null)
		{
			_Model.SetActive(alter != "1");
		}
		if (state != AnimationEnum.Idle)
		{
			Invoke("StateOver", StateTime);
		}
	}

	private void PlayClip(string ani)
	{
		if (_Model == null)
		{
			return;
		}
		Animation anim = _Model.GetComponentInChildren<Animation>(true);
		if (anim == null)
		{
			return;
		}
		if (string.IsNullOrEmpty(ani) || ani == "0")
		{
			anim.Play();
		}
		else
		{
			anim.Play(ani);
		}
	}

	private void StateOver()
	{
		AnimationEnum state = _State;
		if (_Model != null)
		{
			_Model.SetActive(true);
		}
		if (_Land == null)
		{
			return;
		}
		if (state == AnimationEnum.Transmit)
		{
			_Land.WorldBossTransmitOver();
		}
		else
		{
			_Land.PlayBossIdleAnimation();
		}
	}
}
