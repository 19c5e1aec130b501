// Stand-in for NGUI's UIDragScrollView: the scroll view a drag on this object would move (the one
// set, or the first one among its parents); the stand-in sends no drags.
using UnityEngine;

public class UIDragScrollView : MonoBehaviour
{
	[HideInInspector] public UIScrollView scrollView;

	void OnEnable()
	{
		if (scrollView == null) scrollView = NGUITools.FindInParents<UIScrollView>(gameObject);
	}
}
