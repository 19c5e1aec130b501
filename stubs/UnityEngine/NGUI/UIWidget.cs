// Stand-in for NGUI's UIWidget: a rectangle of the UI holding its colour, alpha, size, depth and pivot.
using UnityEngine;

public class UIWidget : UIRect
{
	public enum Pivot
	{
		TopLeft,
		Top,
		TopRight,
		Left,
		Center,
		Right,
		BottomLeft,
		Bottom,
		BottomRight,
	}

	[SerializeField] protected Color mColor = Color.white;
	[SerializeField] protected Pivot mPivot = Pivot.Center;
	[SerializeField] protected int mWidth = 100;
	[SerializeField] protected int mHeight = 100;
	[SerializeField] protected int mDepth = 0;

	public virtual Color color
	{
		get { return mColor; }
		set { mColor = value; }
	}

	public override float alpha
	{
		get { return mColor.a; }
		set
		{
			Color c = mColor;
			c.a = value;
			mColor = c;
		}
	}

	public virtual Pivot pivot
	{
		get { return mPivot; }
		set { mPivot = value; }
	}

	public Vector2 pivotOffset { get { return NGUIMath.GetPivotOffset(mPivot); } }

	public int width
	{
		get { return mWidth; }
		set { mWidth = Mathf.Max(value, minWidth); }
	}

	public int height
	{
		get { return mHeight; }
		set { mHeight = Mathf.Max(value, minHeight); }
	}

	public virtual int minWidth { get { return 2; } }

	public virtual int minHeight { get { return 2; } }

	public int depth
	{
		get { return mDepth; }
		set { mDepth = value; }
	}

	public Vector2 localSize { get { return new Vector2(mWidth, mHeight); } }

	public virtual Texture mainTexture
	{
		get { return null; }
		set { }
	}

	// Snaps the widget to whole pixels; sprites and textures also take their picture's size.
	public virtual void MakePixelPerfect()
	{
		// Unlike NGUI's UIWidget, which after rounding the position also sets the local scale to
		// the sign of each axis (±1, z of 1), this stub only rounds the position.
		Vector3 pos = transform.localPosition;
		pos.x = Mathf.Round(pos.x);
		pos.y = Mathf.Round(pos.y);
		pos.z = Mathf.Round(pos.z);
		transform.localPosition = pos;
	}
}
