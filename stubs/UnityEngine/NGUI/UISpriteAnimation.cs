// Stand-in for NGUI's UISpriteAnimation: flips the UISprite on this object through the atlas'
// sprites whose names start with namePrefix, framesPerSecond times a second.
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Cycles the UISprite through its atlas' sprites whose names start with the prefix, sorted
/// ordinally, at most one frame per Update, stopping at the end unless looping.
/// </summary>
public class UISpriteAnimation : MonoBehaviour
{
	[HideInInspector] [SerializeField] protected int mFPS = 30;
	[HideInInspector] [SerializeField] protected string mPrefix = "";
	[HideInInspector] [SerializeField] protected bool mLoop = true;
	[HideInInspector] [SerializeField] protected bool mSnap = true;

	protected UISprite mSprite;
	protected float mDelta = 0f;
	protected int mIndex = 0;
	protected bool mActive = true;
	protected List<string> mSpriteNames = new List<string>();

	public int framesPerSecond
	{
		get { return mFPS; }
		set { mFPS = value; }
	}

	protected virtual void Start() { RebuildSpriteList(); }

	protected virtual void Update()
	{
		if (mActive && mSpriteNames.Count > 1 && mFPS > 0)
		{
			mDelta += RealTime.deltaTime;
			float rate = 1f / mFPS;
			if (rate < mDelta)
			{
				mDelta = (rate > 0f) ? mDelta - rate : 0f;
				if (++mIndex >= mSpriteNames.Count)
				{
					mIndex = 0;
					mActive = mLoop;
				}
				if (mActive)
				{
					mSprite.spriteName = mSpriteNames[mIndex];
					if (mSnap) mSprite.MakePixelPerfect();
				}
			}
		}
	}

	public void RebuildSpriteList()
	{
		if (mSprite == null) mSprite = GetComponent<UISprite>();
		mSpriteNames.Clear();
		if (mSprite != null && mSprite.atlas != null)
		{
			List<UISpriteData> sprites = mSprite.atlas.spriteList;
			for (int i = 0; i < sprites.Count; ++i)
			{
				UISpriteData sprite = sprites[i];
				if (string.IsNullOrEmpty(mPrefix) || sprite.name.StartsWith(mPrefix)) mSpriteNames.Add(sprite.name);
			}
			mSpriteNames.Sort(string.CompareOrdinal);
		}
	}
}
