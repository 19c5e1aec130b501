// Stand-in for NGUI's UICenterOnChild: springs the parent scroll view so that one child (the one
// asked for, or the one closest to the panel's centre) sits in the middle of the panel.
using UnityEngine;

public class UICenterOnChild : MonoBehaviour
{
	public delegate void OnCenterCallback(GameObject centeredObject);

	public float springStrength = 8f;
	public SpringPanel.OnFinished onFinished;
	public OnCenterCallback onCenter;

	UIScrollView mScrollView;
	GameObject mCenteredObject;

	public GameObject centeredObject { get { return mCenteredObject; } }

	void Start()
	{
		Recenter();
	}

	void OnDragFinished()
	{
		if (enabled) Recenter();
	}

	bool FindScrollView()
	{
		if (mScrollView == null)
		{
			mScrollView = NGUITools.FindInParents<UIScrollView>(gameObject);
			if (mScrollView == null) return false;
			mScrollView.centerOnChild = this;
			mScrollView.onDragFinished += OnDragFinished;
		}
		return mScrollView.panel != null;
	}

	// The panel's centre in the panel's space.
	Vector3 PanelCenter()
	{
		Vector4 cr = mScrollView.panel.finalClipRegion;
		return new Vector3(cr.x, cr.y, 0f);
	}

	// Centres the active child closest to the panel's centre.
	public void Recenter()
	{
		if (!FindScrollView()) return;
		Transform trans = transform;
		if (trans.childCount == 0) return;
		Transform panelTrans = mScrollView.panel.transform;
		Vector3 center = PanelCenter();
		float min = float.MaxValue;
		Transform closest = null;
		for (int i = 0; i < trans.childCount; ++i)
		{
			Transform t = trans.GetChild(i);
			if (!t.gameObject.activeInHierarchy) continue;
			Vector3 p = NGUIMath.Relative(panelTrans, t, Vector3.zero);
			p.z = 0f;
			float sqrDist = (p - center).sqrMagnitude;
			if (sqrDist < min)
			{
				min = sqrDist;
				closest = t;
			}
		}
		CenterOn(closest);
	}

	public void CenterOn(Transform target)
	{
		if (target != null && FindScrollView())
		{
			Transform panelTrans = mScrollView.panel.transform;
			mCenteredObject = target.gameObject;
			Vector3 cp = NGUIMath.Relative(panelTrans, target, Vector3.zero);
			Vector3 localOffset = cp - PanelCenter();
			if (!mScrollView.canMoveHorizontally) localOffset.x = 0f;
			if (!mScrollView.canMoveVertically) localOffset.y = 0f;
			localOffset.z = 0f;
			SpringPanel.Begin(mScrollView.panel.gameObject, panelTrans.localPosition - localOffset, springStrength).onFinished = onFinished;
		}
		else mCenteredObject = null;
		if (onCenter != null) onCenter(mCenteredObject);
	}
}
