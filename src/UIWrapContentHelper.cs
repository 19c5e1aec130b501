using UnityEngine;

/// <summary>
/// Drives a UIWrapContent over a list of a given length: the wrap's few children stand for the
/// rows, and each time a child is placed on a row the OnRenderEvent listeners fill it for that
/// row's index (0, -1, -2... going down a vertical list). Rows past the list's end are never
/// rendered, and the wrap stops at the list's ends.
/// </summary>
public class UIWrapContentHelper : MonoBehaviour
{
	public delegate void UIWrapContentRenderDelegate(GameObject obj, int realIndex);

	public event UIWrapContentRenderDelegate OnRenderEvent;

	private UIWrapContent _WrapContent;
	private UIWidget _Bounds;
	private int _Count = 0;

	/// <summary>
	/// The helper of this wrap content, made on its object the first time.
	/// </summary>
	public static UIWrapContentHelper Create(UIWrapContent wrapContent)
	{
		UIWrapContentHelper helper = wrapContent.gameObject.GetComponent<UIWrapContentHelper>();
		if (helper == null)
		{
			helper = wrapContent.gameObject.AddComponent<UIWrapContentHelper>();
		}
		helper._WrapContent = wrapContent;
		wrapContent.hideInactive = true;
		wrapContent.onInitializeItem = helper.OnInitializeItem;
		return helper;
	}

	private void OnInitializeItem(GameObject go, int wrapIndex, int realIndex)
	{
		if (Mathf.Abs(realIndex) >= _Count)
		{
			return;
		}
		if (OnRenderEvent != null)
		{
			OnRenderEvent(go, realIndex);
		}
	}

	private bool IsVertical()
	{
		UIScrollView scrollView = NGUITools.FindInParents<UIScrollView>(_WrapContent.gameObject);
		return scrollView != null && scrollView.movement == UIScrollView.Movement.Vertical;
	}

	/// <summary>
	/// Back to the list's first row.
	/// </summary>
	public void ResetScroll()
	{
		UIScrollView scrollView = NGUITools.FindInParents<UIScrollView>(_WrapContent.gameObject);
		if (scrollView != null)
		{
			scrollView.ResetClipping();
		}
	}

	/// <summary>
	/// Shows a list of count rows: as many children as there are rows (at most all of them) are
	/// shown and placed from the first row, each rendered for its row; the scroll view's bounds
	/// span the whole list and headSpace + tailSpace pixels more, so it scrolls to the last row.
	/// </summary>
	public void Refresh(int count, float headSpace, float tailSpace)
	{
		_Count = count < 0 ? 0 : count;
		bool vertical = IsVertical();
		Transform trans = _WrapContent.transform;
		for (int i = 0; i < trans.childCount; i++)
		{
			trans.GetChild(i).gameObject.SetActive(i < _Count);
		}
		if (vertical)
		{
			_WrapContent.minIndex = 1 - _Count;
			_WrapContent.maxIndex = 0;
		}
		else
		{
			_WrapContent.minIndex = 0;
			_WrapContent.maxIndex = _Count - 1;
		}

		if (_Bounds == null)
		{
			_Bounds = _WrapContent.gameObject.AddComponent<UIWidget>();
		}
		int itemSize = _WrapContent.itemSize;
		float length = _Count * itemSize + headSpace + tailSpace;
		if (vertical)
		{
			_Bounds.pivot = UIWidget.Pivot.Top;
			_Bounds.width = itemSize;
			_Bounds.height = Mathf.RoundToInt(length);
		}
		else
		{
			_Bounds.pivot = UIWidget.Pivot.Left;
			_Bounds.width = Mathf.RoundToInt(length);
			_Bounds.height = itemSize;
		}

		_WrapContent.SortBasedOnScrollMovement();
		_WrapContent.WrapContent();
	}
}
