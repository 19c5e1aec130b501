// Stand-in for NGUI's TweenAlpha: tweens the alpha of the object's widget or panel (or, with none
// on it, of the first one under it).
using UnityEngine;

public class TweenAlpha : UITweener
{
	public float from = 1f;
	public float to = 1f;

	UIRect mRect;

	void Cache()
	{
		mRect = GetComponent<UIRect>();
		if (mRect == null) mRect = GetComponentInChildren<UIRect>();
	}

	public float value
	{
		get
		{
			if (mRect == null) Cache();
			return mRect != null ? mRect.alpha : 1f;
		}
		set
		{
			if (mRect == null) Cache();
			if (mRect != null) mRect.alpha = value;
		}
	}

	protected override void OnUpdate(float factor, bool isFinished) { value = Mathf.Lerp(from, to, factor); }
}
