// Stand-in for NGUI's UIButton (with the colour part of its base, UIButtonColor): a clickable widget
// running its onClick list when tapped, switching its sprite and colour by state (normal, hover,
// pressed, disabled). isEnabled stands for NGUI's collider switch: a disabled button is not hit.
using System.Collections.Generic;
using UnityEngine;

public class UIButton : MonoBehaviour
{
	public enum State
	{
		Normal,
		Hover,
		Pressed,
		Disabled,
	}

	public static UIButton current;

	[HideInInspector] public GameObject tweenTarget;
	public Color hover = new Color(225f / 255f, 200f / 255f, 150f / 255f, 1f);
	public Color pressed = new Color(183f / 255f, 163f / 255f, 123f / 255f, 1f);
	public Color disabledColor = Color.grey;
	public string hoverSprite;
	public string pressedSprite;
	public string disabledSprite;
	public bool pixelSnap = false;
	public List<EventDelegate> onClick = new List<EventDelegate>();

	[HideInInspector] [SerializeField] string mNormalSprite;
	[HideInInspector] [SerializeField] bool mColliderEnabled = true;

	State mState = State.Normal;
	Color mDefaultColor;
	UIWidget mWidget;
	UISprite mSprite;
	bool mInitDone = false;

	// Whether a touch can land on the button (NGUI: its collider is enabled).
	public bool colliderEnabled { get { return mColliderEnabled; } }

	public bool isEnabled
	{
		get { return enabled && mColliderEnabled; }
		set
		{
			if (isEnabled == value) return;
			UIButton[] buttons = GetComponents<UIButton>();
			for (int i = 0; i < buttons.Length; ++i)
			{
				buttons[i].mColliderEnabled = value;
				buttons[i].SetState(value ? State.Normal : State.Disabled, false);
			}
		}
	}

	public Color defaultColor
	{
		get
		{
			if (!mInitDone) OnInit();
			return mDefaultColor;
		}
		set
		{
			if (!mInitDone) OnInit();
			mDefaultColor = value;
			if (mState == State.Normal && mWidget != null) mWidget.color = value;
		}
	}

	public string normalSprite
	{
		get
		{
			if (!mInitDone) OnInit();
			return mNormalSprite;
		}
		set
		{
			if (!mInitDone) OnInit();
			mNormalSprite = value;
			if (mState == State.Normal) SetSprite(value);
		}
	}

	void Awake()
	{
		if (!mInitDone) OnInit();
	}

	void OnInit()
	{
		mInitDone = true;
		if (tweenTarget == null) tweenTarget = gameObject;
		mWidget = tweenTarget.GetComponent<UIWidget>();
		if (mWidget != null) mDefaultColor = mWidget.color;
		else mDefaultColor = Color.white;
		mSprite = mWidget as UISprite;
		if (mSprite != null && string.IsNullOrEmpty(mNormalSprite)) mNormalSprite = mSprite.spriteName;
	}

	void OnEnable()
	{
		if (!mInitDone) OnInit();
		if (!isEnabled) SetState(State.Disabled, true);
	}

	void OnDisable()
	{
		if (mInitDone && tweenTarget != null) SetState(State.Normal, true);
	}

	/// <summary>
	/// The only handler here for the messages a tap sends. NGUI's button also handles OnHover and
	/// OnPress, switching to Pressed on press and back on release. With no such handlers, a tap
	/// sent through UICamera.Click never shows the hover or pressed sprite and colour.
	/// </summary>
	protected virtual void OnClick()
	{
		if (current == null && isEnabled && UICamera.currentTouchID != -2 && UICamera.currentTouchID != -3)
		{
			current = this;
			try
			{
				EventDelegate.Execute(onClick);
			}
			finally
			{
				current = null;
			}
		}
	}

	// Shows the state's sprite and colour (at once; NGUI fades the colour).
	public virtual void SetState(State state, bool instant)
	{
		if (!mInitDone) OnInit();
		mState = state;
		if (mWidget != null)
		{
			switch (state)
			{
				case State.Hover: mWidget.color = hover; break;
				case State.Pressed: mWidget.color = pressed; break;
				case State.Disabled: mWidget.color = disabledColor; break;
				default: mWidget.color = mDefaultColor; break;
			}
		}
		switch (state)
		{
			case State.Normal: SetSprite(mNormalSprite); break;
			case State.Hover: SetSprite(string.IsNullOrEmpty(hoverSprite) ? mNormalSprite : hoverSprite); break;
			case State.Pressed: SetSprite(pressedSprite); break;
			case State.Disabled: SetSprite(disabledSprite); break;
		}
	}

	protected void SetSprite(string sp)
	{
		if (mSprite != null && !string.IsNullOrEmpty(sp) && mSprite.spriteName != sp)
		{
			mSprite.spriteName = sp;
			if (pixelSnap) mSprite.MakePixelPerfect();
		}
	}
}
