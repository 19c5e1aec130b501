// Stand-in for NGUI's UIWrapContent: a few children standing for a long list; as the scroll view
// moves, children leaving one end are moved to the other and onInitializeItem fills them for their
// new place.
using System.Collections.Generic;
using UnityEngine;

public class UIWrapContent : MonoBehaviour
{
	public delegate void OnInitializeItem(GameObject go, int wrapIndex, int realIndex);

	public int itemSize = 100;
	public bool cullContent = true;
	public int minIndex = 0;
	public int maxIndex = 0;
	public bool hideInactive = false;
	public OnInitializeItem onInitializeItem;

	protected UIPanel mPanel;
	protected UIScrollView mScroll;
	protected bool mHorizontal = false;
	protected bool mFirstTime = true;
	protected List<Transform> mChildren = new List<Transform>();

	protected virtual void Start()
	{
		SortBasedOnScrollMovement();
		WrapContent();
		if (mScroll != null) mScroll.panel.onClipMove = OnMove;
		mFirstTime = false;
	}

	protected virtual void OnMove(UIPanel panel) { WrapContent(); }

	// Children ordered along the scroll direction, then laid out one itemSize apart.
	public virtual void SortBasedOnScrollMovement()
	{
		if (!CacheScrollView()) return;
		mChildren.Clear();
		for (int i = 0; i < transform.childCount; ++i)
		{
			Transform t = transform.GetChild(i);
			if (hideInactive && !t.gameObject.activeInHierarchy) continue;
			mChildren.Add(t);
		}
		if (mHorizontal) mChildren.Sort(UIGrid.SortHorizontal);
		else mChildren.Sort(UIGrid.SortVertical);
		ResetChildPositions();
	}

	protected bool CacheScrollView()
	{
		mPanel = NGUITools.FindInParents<UIPanel>(gameObject);
		mScroll = mPanel != null ? mPanel.GetComponent<UIScrollView>() : null;
		if (mScroll == null) return false;
		if (mScroll.movement == UIScrollView.Movement.Horizontal) mHorizontal = true;
		else if (mScroll.movement == UIScrollView.Movement.Vertical) mHorizontal = false;
		else return false;
		return true;
	}

	protected virtual void ResetChildPositions()
	{
		for (int i = 0, imax = mChildren.Count; i < imax; ++i)
		{
			Transform t = mChildren[i];
			t.localPosition = mHorizontal ? new Vector3(i * itemSize, 0f, 0f) : new Vector3(0f, -i * itemSize, 0f);
			UpdateItem(t, i);
		}
	}

	// Moves the children that left the visible range to the other end; false once the list's end
	// (minIndex..maxIndex) stops one.
	public virtual bool WrapContent()
	{
		if (mPanel == null || mChildren.Count == 0) return true;
		float extents = itemSize * mChildren.Count * 0.5f;
		Vector4 cr = mPanel.finalClipRegion;
		Vector3 bl = NGUIMath.Relative(transform, mPanel.transform, new Vector3(cr.x - cr.z * 0.5f, cr.y - cr.w * 0.5f, 0f));
		Vector3 tr = NGUIMath.Relative(transform, mPanel.transform, new Vector3(cr.x + cr.z * 0.5f, cr.y + cr.w * 0.5f, 0f));
		Vector3 center = Vector3.Lerp(bl, tr, 0.5f);
		bool allWithinRange = true;
		float ext2 = extents * 2f;

		for (int i = 0, imax = mChildren.Count; i < imax; ++i)
		{
			Transform t = mChildren[i];
			Vector3 pos = t.localPosition;
			float distance = mHorizontal ? pos.x - center.x : pos.y - center.y;
			if (distance < -extents || distance > extents)
			{
				float shift = (distance < -extents) ? ext2 : -ext2;
				if (mHorizontal) pos.x += shift;
				else pos.y += shift;
				int realIndex = mHorizontal ? Mathf.RoundToInt(pos.x / itemSize) : Mathf.RoundToInt(pos.y / itemSize);
				if (minIndex == maxIndex || (minIndex <= realIndex && realIndex <= maxIndex))
				{
					t.localPosition = pos;
					UpdateItem(t, i);
				}
				else allWithinRange = false;
			}
			else if (mFirstTime) UpdateItem(t, i);

			if (cullContent)
			{
				Vector3 p = t.localPosition;
				float min = mHorizontal ? bl.x - itemSize : bl.y - itemSize;
				float max = mHorizontal ? tr.x + itemSize : tr.y + itemSize;
				float at = mHorizontal ? p.x : p.y;
				NGUITools.SetActive(t.gameObject, at > min && at < max);
			}
		}
		// Unlike NGUI's UIWrapContent, which also sets the scroll view's restrictWithinPanel from
		// this result and invalidates its bounds, this stub only returns it, so the scroll view's
		// restriction never follows it.
		return allWithinRange;
	}

	protected virtual void UpdateItem(Transform item, int index)
	{
		if (onInitializeItem != null)
		{
			int realIndex = (mScroll != null && mScroll.movement == UIScrollView.Movement.Vertical) ?
				Mathf.RoundToInt(item.localPosition.y / itemSize) :
				Mathf.RoundToInt(item.localPosition.x / itemSize);
			onInitializeItem(item.gameObject, index, realIndex);
		}
	}
}
