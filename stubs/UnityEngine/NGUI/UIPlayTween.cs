// Stand-in for NGUI's UIPlayTween: plays the tweens of a target (this object when none is set), of
// one tween group, forward or back, on a trigger or when Play is called; onFinished runs when all
// of them are done.
using System.Collections.Generic;
using AnimationOrTween;
using UnityEngine;

/// <summary>
/// Plays this object's (or tweenTarget's) tweens of one group and runs onFinished once all of them
/// finish; only the click and press triggers start it here, while NGUI's UIPlayTween also reacts to
/// hover, select, double-click and other triggers.
/// </summary>
public class UIPlayTween : MonoBehaviour
{
	public static UIPlayTween current;

	[HideInInspector] public GameObject tweenTarget;
	public int tweenGroup = 0;
	public Trigger trigger = Trigger.OnClick;
	public Direction playDirection = Direction.Forward;
	public bool resetOnPlay = false;
	public bool resetIfDisabled = false;
	public EnableCondition ifDisabledOnPlay = EnableCondition.DoNothing;
	public DisableCondition disableWhenFinished = DisableCondition.DoNotDisable;
	public bool includeChildren = false;
	public List<EventDelegate> onFinished = new List<EventDelegate>();

	int mActive = 0;

	void OnClick()
	{
		if (enabled && trigger == Trigger.OnClick) Play(true);
	}

	void OnPress(bool isPressed)
	{
		if (!enabled) return;
		if (trigger == Trigger.OnPress || (trigger == Trigger.OnPressTrue && isPressed) || (trigger == Trigger.OnPressFalse && !isPressed))
			Play(isPressed);
	}

	public void Play(bool forward)
	{
		mActive = 0;
		GameObject go = (tweenTarget == null) ? gameObject : tweenTarget;
		if (!NGUITools.GetActive(go))
		{
			if (ifDisabledOnPlay != EnableCondition.EnableThenPlay) return;
			NGUITools.SetActive(go, true);
		}
		UITweener[] tweens = includeChildren ? go.GetComponentsInChildren<UITweener>() : go.GetComponents<UITweener>();
		if (tweens.Length == 0)
		{
			if (disableWhenFinished != DisableCondition.DoNotDisable) NGUITools.SetActive(go, false);
			return;
		}
		if (playDirection == Direction.Reverse) forward = !forward;
		for (int i = 0; i < tweens.Length; ++i)
		{
			UITweener tw = tweens[i];
			if (tw.tweenGroup != tweenGroup) continue;
			++mActive;
			EventDelegate.Add(tw.onFinished, OnFinished, true);
			if (playDirection == Direction.Toggle)
			{
				tw.Toggle();
				continue;
			}
			if (resetOnPlay || (resetIfDisabled && !tw.enabled))
			{
				tw.Play(forward);
				tw.ResetToBeginning();
			}
			tw.Play(forward);
		}
	}

	void OnFinished()
	{
		if (--mActive != 0 || current != null) return;
		current = this;
		try
		{
			EventDelegate.Execute(onFinished);
			GameObject go = (tweenTarget == null) ? gameObject : tweenTarget;
			UITweener tw = UITweener.current;
			if (tw != null && disableWhenFinished != DisableCondition.DoNotDisable)
			{
				bool forward = tw.isPlayingForward;
				if ((forward && disableWhenFinished == DisableCondition.DisableAfterForward) ||
					(!forward && disableWhenFinished == DisableCondition.DisableAfterReverse))
					NGUITools.SetActive(go, false);
			}
		}
		finally
		{
			current = null;
		}
	}
}
