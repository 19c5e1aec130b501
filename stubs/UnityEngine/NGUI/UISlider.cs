// Stand-in for NGUI's UISlider: a progress bar the player can drag; this game's copy also shows a
// gain part after the value (AddValue, SetAddValueOffset) and reports the start of a drag (onDragPressed).
using UnityEngine;

public class UISlider : UIProgressBar
{
	public OnDragFinished onDragPressed;

	[HideInInspector] [SerializeField] float mAddValue = 0f;
	[HideInInspector] [SerializeField] float mAddValueOffset = 0f;

	// The gain shown after the value, 0..1 of the bar.
	public float addValue { get { return mAddValue; } }

	public void AddValue(float add)
	{
		mAddValue = Mathf.Clamp01(add);
	}

	public void SetAddValueOffset(float offset)
	{
		mAddValueOffset = offset;
	}

	void OnPress(bool pressed)
	{
		if (!enabled) return;
		if (pressed)
		{
			if (onDragPressed != null) onDragPressed();
		}
		else if (onDragFinished != null)
		{
			current = this;
			onDragFinished();
			current = null;
		}
	}
}
