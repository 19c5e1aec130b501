// Stand-in for NGUI's UISprite: a widget drawing the sprite of that name from its atlas.
using UnityEngine;

public class UISprite : UIBasicSprite
{
	[HideInInspector] [SerializeField] UIAtlas mAtlas;
	[HideInInspector] [SerializeField] string mSpriteName;

	public UIAtlas atlas
	{
		get { return mAtlas; }
		set { mAtlas = value; }
	}

	public string spriteName
	{
		get { return mSpriteName; }
		set { mSpriteName = value; }
	}

	public UISpriteData GetAtlasSprite()
	{
		return mAtlas != null ? mAtlas.GetSprite(mSpriteName) : null;
	}

	// A simple or filled sprite takes the size of its picture in the atlas.
	public override void MakePixelPerfect()
	{
		base.MakePixelPerfect();
		if (mType != Type.Simple && mType != Type.Filled) return;
		UISpriteData sp = GetAtlasSprite();
		if (sp == null) return;
		if (sp.width > 0) width = sp.width;
		if (sp.height > 0) height = sp.height;
	}
}
