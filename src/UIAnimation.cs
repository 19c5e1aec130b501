using UnityEngine;

/// <summary>
/// One animated widget of a UIAnimationCtrl: a list of keys (UIKeyStruct), each taking effect at
/// its time in seconds. Between two keys the position, rotation, scale and colour are blended; the
/// sprite, texture, pivot and size switch at each key. The controller drives it through OnUpdate
/// and sets NoSetStruct (keep the widget's sprite/texture/pivot/size) and NoChangeColor (keep its
/// colour) on it.
/// </summary>
public class UIAnimation : MonoBehaviour
{
	public UIKeyStruct[] Keys;

	/// <summary>Length of the key list in seconds; SetTotalTime stretches the key times to a new length.</summary>
	public float TotalTime;

	[HideInInspector]
	public bool NoSetStruct;

	[HideInInspector]
	public bool NoChangeColor;

	private int _Depth;

	/// <summary>
	/// Puts the widget in the pose of time runTime.
	/// </summary>
	public void OnUpdate(float runTime)
	{
		if (Keys == null || Keys.Length == 0)
		{
			return;
		}
		int index = 0;
		for (int i = 0; i < Keys.Length; i++)
		{
			if (Keys[i] != null && Keys[i].keys <= runTime)
			{
				index = i;
			}
		}
		UIKeyStruct key = Keys[index];
		UIKeyStruct next = index + 1 < Keys.Length ? Keys[index + 1] : null;
		float t = 0f;
		if (next != null && next.keys > key.keys)
		{
			t = Mathf.Clamp01((runTime - key.keys) / (next.keys - key.keys));
		}
		else
		{
			next = key;
		}

		if (key._Transform != null && next._Transform != null)
		{
			transform.localPosition = Vector3.Lerp(key._Transform.localPosition, next._Transform.localPosition, t);
			transform.localRotation = Quaternion.Lerp(key._Transform.localRotation, next._Transform.localRotation, t);
			transform.localScale = Vector3.Lerp(key._Transform.localScale, next._Transform.localScale, t);
		}

		UIWidget widget = GetComponent<UIWidget>();
		if (widget == null)
		{
			return;
		}
		if (!NoChangeColor)
		{
			widget.color = Color.Lerp(key._Color, next._Color, t);
		}
		widget.depth = _Depth + key._Depth;
		if (NoSetStruct)
		{
			return;
		}
		if (key._ComponentType == EUIComponentType.EUISpite)
		{
			UISprite sprite = widget as UISprite;
			if (sprite != null)
			{
				if (key._UIAtlas != null)
				{
					sprite.atlas = key._UIAtlas;
				}
				sprite.spriteName = key._SpriteName;
				sprite.type = key._Type;
			}
		}
		else if (key._ComponentType == EUIComponentType.EUITexture)
		{
			UITexture texture = widget as UITexture;
			if (texture != null)
			{
				texture.mainTexture = key._Texture;
			}
		}
		widget.pivot = key._Pivot;
		if (key._Size.x > 0f && key._Size.y > 0f)
		{
			widget.width = (int)key._Size.x;
			widget.height = (int)key._Size.y;
		}
	}

	/// <summary>
	/// Stretches the key times so the list lasts totalTime seconds.
	/// </summary>
	public void SetTotalTime(float totalTime)
	{
		if (Keys != null && TotalTime > 0f)
		{
			float scale = totalTime / TotalTime;
			for (int i = 0; i < Keys.Length; i++)
			{
				if (Keys[i] != null)
				{
					Keys[i].keys *= scale;
				}
			}
		}
		TotalTime = totalTime;
	}

	/// <summary>
	/// Base depth; each key's depth is added to it.
	/// </summary>
	public void SetDepth(int depth)
	{
		_Depth = depth;
		UIWidget widget = GetComponent<UIWidget>();
		if (widget != null && Keys != null && Keys.Length > 0 && Keys[0] != null)
		{
			widget.depth = depth + Keys[0]._Depth;
		}
	}
}
