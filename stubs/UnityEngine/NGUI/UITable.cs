// Stand-in for NGUI's UITable: lays its children out in rows and columns sized by the widgets each
// child holds, by setting their local positions (at Start, on Reposition, or at the end of the frame
// after repositionNow / RepositionLate).
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Places each child in a grid by its widgets' bounds, then shifts all by the pivot; layout runs at
/// Start or in LateUpdate after repositionNow, then the component disables itself.
/// </summary>
public class UITable : MonoBehaviour
{
	public delegate void OnReposition();

	public enum Direction
	{
		/// <summary>
		/// Only Down exists here, unlike NGUI, which also has Up, so the other direction branches
		/// below never run.
		/// </summary>
		Down,
	}

	public enum Sorting
	{
		None,
		Alphabetic,
		Horizontal,
		Vertical,
	}

	public int columns = 0;
	public Direction direction = Direction.Down;
	public Sorting sorting = Sorting.None;
	public UIWidget.Pivot pivot = UIWidget.Pivot.TopLeft;
	public UIWidget.Pivot cellAlignment = UIWidget.Pivot.TopLeft;
	public bool hideInactive = true;
	public bool keepWithinPanel = false;
	public Vector2 padding = Vector2.zero;
	public OnReposition onReposition;
	public System.Comparison<Transform> onCustomSort;

	protected bool mReposition = false;

	public bool repositionNow
	{
		set
		{
			if (value)
			{
				mReposition = true;
				enabled = true;
			}
		}
	}

	// The game's NGUI: lay the table out at the end of this frame.
	public void RepositionLate()
	{
		repositionNow = true;
	}

	public List<Transform> GetChildList()
	{
		Transform myTrans = transform;
		List<Transform> list = new List<Transform>();
		for (int i = 0; i < myTrans.childCount; ++i)
		{
			Transform t = myTrans.GetChild(i);
			if (!hideInactive || (t && t.gameObject.activeInHierarchy)) list.Add(t);
		}
		if (sorting != Sorting.None)
		{
			if (sorting == Sorting.Alphabetic) list.Sort(UIGrid.SortByName);
			else if (sorting == Sorting.Horizontal) list.Sort(UIGrid.SortHorizontal);
			else if (sorting == Sorting.Vertical) list.Sort(UIGrid.SortVertical);
			else if (onCustomSort != null) list.Sort(onCustomSort);
		}
		return list;
	}

	protected virtual void Start()
	{
		Reposition();
		enabled = false;
	}

	protected virtual void LateUpdate()
	{
		if (mReposition) Reposition();
		enabled = false;
	}

	public virtual void Reposition()
	{
		mReposition = false;
		List<Transform> ch = GetChildList();
		if (ch.Count > 0) RepositionVariableSize(ch);
		if (keepWithinPanel)
		{
			// NGUI's UITable constrains the table within its panel and updates the scroll view's
			// scrollbars; this stub asks the parent scroll view to restrict its content instead.
			UIScrollView sv = NGUITools.FindInParents<UIScrollView>(gameObject);
			if (sv != null) sv.RestrictWithinBounds(true);
		}
		if (onReposition != null) onReposition();
	}

	// Each cell takes the box its child's widgets cover; rows take their tallest cell and columns
	// their widest (NGUI's boxes start at the child's origin).
	protected void RepositionVariableSize(List<Transform> children)
	{
		float xOffset = 0;
		float yOffset = 0;
		int cols = columns > 0 ? children.Count / columns + 1 : 1;
		int rows = columns > 0 ? columns : children.Count;
		NGUIMath.Box[,] bounds = new NGUIMath.Box[cols, rows];
		NGUIMath.Box[] boundsRows = new NGUIMath.Box[rows];
		NGUIMath.Box[] boundsCols = new NGUIMath.Box[cols];
		for (int i = 0; i < rows; ++i) boundsRows[i] = new NGUIMath.Box(Vector2.zero, Vector2.zero);
		for (int i = 0; i < cols; ++i) boundsCols[i] = new NGUIMath.Box(Vector2.zero, Vector2.zero);

		int x = 0;
		int y = 0;
		for (int i = 0, imax = children.Count; i < imax; ++i)
		{
			Transform t = children[i];
			NGUIMath.Box b = NGUIMath.CalculateRelativeWidgetBounds(t, !hideInactive);
			Vector3 scale = t.localScale;
			b.min = Vector2.Scale(b.min, scale);
			b.max = Vector2.Scale(b.max, scale);
			bounds[y, x] = b;
			boundsRows[x].Encapsulate(b);
			boundsCols[y].Encapsulate(b);
			if (++x >= columns && columns > 0)
			{
				x = 0;
				++y;
			}
		}

		x = 0;
		y = 0;
		Vector2 po = NGUIMath.GetPivotOffset(cellAlignment);
		for (int i = 0, imax = children.Count; i < imax; ++i)
		{
			Transform t = children[i];
			NGUIMath.Box b = bounds[y, x];
			NGUIMath.Box br = boundsRows[x];
			NGUIMath.Box bc = boundsCols[y];
			Vector3 pos = t.localPosition;
			pos.x = xOffset + b.extents.x - b.center.x;
			pos.x -= Mathf.Lerp(0f, b.max.x - b.min.x - br.max.x + br.min.x, po.x) - padding.x;
			if (direction == Direction.Down)
			{
				pos.y = -yOffset - b.extents.y - b.center.y;
				pos.y += Mathf.Lerp(b.max.y - b.min.y - bc.max.y + bc.min.y, 0f, po.y) - padding.y;
			}
			else
			{
				pos.y = yOffset + b.extents.y - b.center.y;
				pos.y -= Mathf.Lerp(0f, b.max.y - b.min.y - bc.max.y + bc.min.y, po.y) - padding.y;
			}
			xOffset += br.size.x + padding.x * 2f;
			t.localPosition = pos;
			if (++x >= columns && columns > 0)
			{
				x = 0;
				++y;
				xOffset = 0f;
				yOffset += bc.size.y + padding.y * 2f;
			}
		}

		if (pivot != UIWidget.Pivot.TopLeft)
		{
			po = NGUIMath.GetPivotOffset(pivot);
			NGUIMath.Box b = NGUIMath.CalculateRelativeWidgetBounds(transform);
			float fx = Mathf.Lerp(0f, b.size.x, po.x);
			float fy = Mathf.Lerp(-b.size.y, 0f, po.y);
			for (int i = 0; i < children.Count; ++i)
			{
				Transform t = children[i];
				Vector3 pos = t.localPosition;
				pos.x -= fx;
				pos.y -= fy;
				t.localPosition = pos;
			}
		}
	}
}
