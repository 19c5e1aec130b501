// Stand-in for NGUI's UITexture: a widget drawing one texture.
using UnityEngine;

public class UITexture : UIBasicSprite
{
	[HideInInspector] [SerializeField] Rect mRect = new Rect(0f, 0f, 1f, 1f);
	[HideInInspector] [SerializeField] Texture mTexture;

	public override Texture mainTexture
	{
		get { return mTexture; }
		set { mTexture = value; }
	}

	// A simple or filled texture takes the texture's size.
	public override void MakePixelPerfect()
	{
		base.MakePixelPerfect();
		if (mType != Type.Simple && mType != Type.Filled) return;
		Texture tex = mainTexture;
		if (tex == null) return;
		int w = Mathf.RoundToInt(tex.width * mRect.width);
		int h = Mathf.RoundToInt(tex.height * mRect.height);
		if (w > 0) width = w;
		if (h > 0) height = h;
	}
}
