// Stand-in for NGUI's UICamera: the UI's event system. A tap is one call, UICamera.Click(go): the
// stand-in for NGUI finding that object under the finger and notifying it.
using System.Collections.Generic;
using UnityEngine;

public class UICamera : MonoBehaviour
{
	// What NGUI records about the touch being handled.
	public class MouseOrTouch
	{
		public GameObject last;
		public GameObject current;
		public GameObject pressed;
		public float clickTime = 0f;
	}

	public static List<UICamera> list = new List<UICamera>();

	public static UICamera current = null;
	public static Camera currentCamera = null;
	public static int currentTouchID = -100;
	public static MouseOrTouch currentTouch = null;
	public static GameObject hoveredObject = null;
	public static GameObject lastClickObject = null;

	static GameObject mSelected = null;

	public static GameObject selectedObject
	{
		get { return mSelected; }
		set { mSelected = value; }
	}

	public Camera cachedCamera { get { return GetComponent<Camera>(); } }

	void OnEnable()
	{
		if (!list.Contains(this)) list.Add(this);
	}

	void OnDisable()
	{
		list.Remove(this);
	}

	// The UI camera whose camera draws that layer, or the first one.
	static UICamera FindForLayer(int layer)
	{
		int mask = 1 << layer;
		for (int i = 0; i < list.Count; ++i)
		{
			Camera cam = list[i].cachedCamera;
			if (cam != null && (cam.cullingMask & mask) != 0) return list[i];
		}
		return list.Count > 0 ? list[0] : null;
	}

	// A tap on go, as NGUI delivers it once the touch lands on that object's collider: the object
	// becomes the selected one, "OnPress" (true, then false) and then "OnClick" go to every
	// MonoBehaviour on it (UIButton runs its
	// onClick list, UIEventListener its onClick delegate, UIButtonMessage/UIToggle/UIPlayTween their
	// part, the game's scripts their OnClick). An inactive object, or one whose UIButton has turned
	// its collider off (isEnabled = false), is not hit: nothing happens and false is returned.
	public static bool Click(GameObject go)
	{
		if (go == null || !go.activeInHierarchy) return false;
		UIButton[] buttons = go.GetComponents<UIButton>();
		for (int i = 0; i < buttons.Length; ++i)
		{
			if (!buttons[i].colliderEnabled) return false;
		}

		UICamera cam = FindForLayer(go.layer);
		MouseOrTouch touch = new MouseOrTouch();
		touch.current = go;
		touch.pressed = go;
		touch.last = go;
		touch.clickTime = RealTime.time;

		UICamera prevCam = current;
		current = cam;
		currentCamera = cam != null ? cam.cachedCamera : null;
		currentTouchID = -1;
		currentTouch = touch;
		hoveredObject = go;
		selectedObject = go;
		try
		{
			// A tap: pressed, released, then clicked, as NGUI sends them.
			go.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
			go.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
			if (go.activeInHierarchy)
			{
				go.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
			}
		}
		finally
		{
			lastClickObject = go;
			currentTouch = null;
			currentTouchID = -100;
			current = prevCam;
		}
		return true;
	}
}
