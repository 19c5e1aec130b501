// Stand-in for NGUI's UILabel: a widget printing text (size, effect, overflow and spacing settings).
using UnityEngine;

public class UILabel : UIWidget
{
	public enum Effect
	{
		None,
	}

	public enum Overflow
	{
		ShrinkContent,
		ClampContent,
		ResizeFreely,
		ResizeHeight,
	}

	[HideInInspector] [SerializeField] string mText = "";
	[HideInInspector] [SerializeField] int mFontSize = 16;
	[HideInInspector] [SerializeField] Effect mEffectStyle = Effect.None;
	[HideInInspector] [SerializeField] Color mEffectColor = Color.black;
	[HideInInspector] [SerializeField] Overflow mOverflow = Overflow.ShrinkContent;
	[HideInInspector] [SerializeField] bool mEncoding = true;
	[HideInInspector] [SerializeField] int mSpacingX = 0;
	[HideInInspector] [SerializeField] int mSpacingY = 0;

	public string text
	{
		get { return mText; }
		set
		{
			if (string.IsNullOrEmpty(value)) value = "";
			if (mText == value) return;
			mText = value;
			ProcessText();
		}
	}

	public int fontSize
	{
		get { return mFontSize; }
		set
		{
			value = Mathf.Clamp(value, 0, 256);
			if (mFontSize == value) return;
			mFontSize = value;
			ProcessText();
		}
	}

	public Effect effectStyle
	{
		get { return mEffectStyle; }
		set { mEffectStyle = value; }
	}

	public Color effectColor
	{
		get { return mEffectColor; }
		set { mEffectColor = value; }
	}

	// The size the text takes once printed with the label's settings.
	public Vector2 printedSize
	{
		get
		{
			UpdateNGUIText();
			return NGUIText.CalculatePrintedSize(mText);
		}
	}

	// Hands the label's settings to NGUIText before it measures or prints.
	public void UpdateNGUIText()
	{
		NGUIText.fontSize = mFontSize;
		NGUIText.spacingX = mSpacingX;
		NGUIText.spacingY = mSpacingY;
		NGUIText.encoding = mEncoding;
		NGUIText.rectWidth = (mOverflow == Overflow.ResizeFreely) ? 1000000 : width;
		NGUIText.rectHeight = (mOverflow == Overflow.ResizeFreely || mOverflow == Overflow.ResizeHeight) ? 1000000 : height;
		NGUIText.Update();
	}

	// A label that resizes itself takes the printed size of its text.
	void ProcessText()
	{
		if (mOverflow != Overflow.ResizeFreely && mOverflow != Overflow.ResizeHeight) return;
		Vector2 size = printedSize;
		if (mOverflow == Overflow.ResizeFreely) mWidth = Mathf.Max(minWidth, Mathf.CeilToInt(size.x));
		mHeight = Mathf.Max(minHeight, Mathf.CeilToInt(size.y));
	}

	public override void MakePixelPerfect()
	{
		base.MakePixelPerfect();
		ProcessText();
	}
}
