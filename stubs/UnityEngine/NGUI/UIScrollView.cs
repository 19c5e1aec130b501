// Stand-in for NGUI's UIScrollView: moves its panel's content (the panel's position and clip offset
// together) and places it from the bounds of the widgets under it.
using UnityEngine;

public class UIScrollView : MonoBehaviour
{
	public enum Movement
	{
		Horizontal,
		Vertical,
		Unrestricted,
		Custom,
	}

	public enum DragEffect
	{
		None,
		Momentum,
		MomentumAndSpring,
	}

	public delegate void OnDragNotification();

	public Movement movement = Movement.Horizontal;
	public DragEffect dragEffect = DragEffect.MomentumAndSpring;
	public Vector2 customMovement = new Vector2(1f, 0f);
	public UIWidget.Pivot contentPivot = UIWidget.Pivot.TopLeft;
	public OnDragNotification onDragFinished;
	[HideInInspector] public UICenterOnChild centerOnChild = null;

	UIPanel mPanel;
	bool mRepositionLate = false;

	public UIPanel panel
	{
		get
		{
			if (mPanel == null) mPanel = GetComponent<UIPanel>();
			return mPanel;
		}
	}

	public bool canMoveHorizontally
	{
		get { return movement == Movement.Horizontal || movement == Movement.Unrestricted || (movement == Movement.Custom && customMovement.x != 0f); }
	}

	public bool canMoveVertically
	{
		get { return movement == Movement.Vertical || movement == Movement.Unrestricted || (movement == Movement.Custom && customMovement.y != 0f); }
	}

	// The rect the widgets under the scroll view cover, in its own space.
	public NGUIMath.Box bounds
	{
		get { return NGUIMath.CalculateRelativeWidgetBounds(transform, transform); }
	}

	void DisableSpring()
	{
		SpringPanel sp = GetComponent<SpringPanel>();
		if (sp != null) sp.enabled = false;
	}

	// Moves the content so that the point (x, y) of its bounds (0..1, from the top left) shows.
	public virtual void SetDragAmount(float x, float y, bool updateScrollbars)
	{
		if (panel == null) return;
		DisableSpring();
		NGUIMath.Box b = bounds;
		if (b.min.x == b.max.x || b.min.y == b.max.y) return;
		Vector4 clip = mPanel.finalClipRegion;
		float hx = clip.z * 0.5f;
		float hy = clip.w * 0.5f;
		float left = b.min.x + hx;
		float right = b.max.x - hx;
		float bottom = b.min.y + hy;
		float top = b.max.y - hy;
		if (mPanel.clipping == UIPanel.Clipping.SoftClip)
		{
			left -= mPanel.clipSoftness.x;
			right += mPanel.clipSoftness.x;
			bottom -= mPanel.clipSoftness.y;
			top += mPanel.clipSoftness.y;
		}
		float ox = Mathf.Lerp(left, right, x);
		float oy = Mathf.Lerp(top, bottom, y);
		if (!updateScrollbars)
		{
			Vector3 pos = transform.localPosition;
			if (canMoveHorizontally) pos.x += clip.x - ox;
			if (canMoveVertically) pos.y += clip.y - oy;
			transform.localPosition = pos;
		}
		if (canMoveHorizontally) clip.x = ox;
		if (canMoveVertically) clip.y = oy;
		Vector4 cr = mPanel.baseClipRegion;
		mPanel.clipOffset = new Vector2(clip.x - cr.x, clip.y - cr.y);
	}

	// Back to the start of the content (its contentPivot corner).
	public void ResetPosition()
	{
		if (!NGUITools.GetActive(this)) return;
		Vector2 pv = NGUIMath.GetPivotOffset(contentPivot);
		SetDragAmount(pv.x, 1f - pv.y, false);
		SetDragAmount(pv.x, 1f - pv.y, true);
	}

	// Moves the content and the clip offset together by a relative amount.
	public virtual void MoveRelative(Vector3 relative)
	{
		transform.localPosition += relative;
		if (panel != null)
		{
			Vector2 co = mPanel.clipOffset;
			co.x -= relative.x;
			co.y -= relative.y;
			mPanel.clipOffset = co;
		}
	}

	// Brings content that left the clipping rect back inside it, at once or with a spring.
	public bool RestrictWithinBounds(bool instant) { return RestrictWithinBounds(instant, true, true); }

	public bool RestrictWithinBounds(bool instant, bool horizontal, bool vertical)
	{
		if (panel == null) return false;
		NGUIMath.Box b = bounds;
		Vector3 constraint = mPanel.CalculateConstrainOffset(b.min, b.max);
		if (!horizontal) constraint.x = 0f;
		if (!vertical) constraint.y = 0f;
		if (constraint.sqrMagnitude > 0.1f)
		{
			if (!instant && dragEffect == DragEffect.MomentumAndSpring)
			{
				Vector3 pos = transform.localPosition + constraint;
				pos.x = Mathf.Round(pos.x);
				pos.y = Mathf.Round(pos.y);
				SpringPanel.Begin(gameObject, pos, 8f);
			}
			else MoveRelative(constraint);
			return true;
		}
		return false;
	}

	// The game's NGUI: ResetPosition at the end of this frame, once the children added this frame are
	// laid out.
	public void RepositionLate()
	{
		mRepositionLate = true;
	}

	// The game's NGUI: puts the panel back at its clipping origin (no offset), where a fresh list starts.
	public void ResetClipping()
	{
		DisableSpring();
		if (panel == null) return;
		Vector2 co = mPanel.clipOffset;
		transform.localPosition += new Vector3(co.x, co.y, 0f);
		mPanel.clipOffset = Vector2.zero;
	}

	void LateUpdate()
	{
		if (mRepositionLate)
		{
			mRepositionLate = false;
			ResetPosition();
		}
	}
}
