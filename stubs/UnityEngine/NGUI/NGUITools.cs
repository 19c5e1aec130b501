// Stand-in for NGUI's NGUITools: adding prefab copies under a parent, clearing children, layers and
// finding the camera that draws a layer.
using UnityEngine;

public static class NGUITools
{
	// A copy of the prefab under the parent, at the parent's origin and on the parent's layer.
	public static GameObject AddChild(GameObject parent, GameObject prefab)
	{
		GameObject go = Object.Instantiate(prefab) as GameObject;
		if (go != null && parent != null)
		{
			Transform t = go.transform;
			t.parent = parent.transform;
			t.localPosition = Vector3.zero;
			t.localRotation = Quaternion.identity;
			t.localScale = Vector3.one;
			go.layer = parent.layer;
		}
		return go;
	}

	// Destroys the children now, or with deleteNow false only deactivates them.
	public static void ClearChildren(Transform t, bool deleteNow = true)
	{
		if (t == null) return;
		if (deleteNow)
		{
			while (t.childCount != 0) Object.DestroyImmediate(t.GetChild(0).gameObject);
		}
		else
		{
			for (int i = 0; i < t.childCount; ++i) t.GetChild(i).gameObject.SetActive(false);
		}
	}

	// Detaches the children and destroys them at the end of the frame.
	public static void DestroyChildren(Transform t)
	{
		if (t == null) return;
		while (t.childCount != 0)
		{
			Transform child = t.GetChild(0);
			child.parent = null;
			Object.Destroy(child.gameObject);
		}
	}

	// Detaches the object from its parent at once and destroys it at the end of the frame.
	public static void Destroy(Object obj)
	{
		GameObject go = obj as GameObject;
		if (go != null) go.transform.parent = null;
		Object.Destroy(obj);
	}

	public static void SetLayer(GameObject go, int layer)
	{
		go.layer = layer;
		Transform t = go.transform;
		for (int i = 0; i < t.childCount; ++i) SetLayer(t.GetChild(i).gameObject, layer);
	}

	public static bool GetActive(Behaviour mb)
	{
		return mb != null && mb.enabled && mb.gameObject.activeInHierarchy;
	}

	public static bool GetActive(GameObject go)
	{
		return go != null && go.activeInHierarchy;
	}

	public static void SetActive(GameObject go, bool state)
	{
		if (go != null && go.activeSelf != state) go.SetActive(state);
	}

	// The T on the object or the nearest one above it. A search adds nothing, as Unity's
	// GetComponent doesn't: a placeholder on the way gets no T of its own.
	public static T FindInParents<T>(GameObject go) where T : Component
	{
		if (go == null) return null;
		return (T)go.GetComponentInParent(typeof(T), true);
	}

	// The camera drawing that layer: a UI camera's first, then the main camera, then any other.
	public static Camera FindCameraForLayer(int layer)
	{
		int layerMask = 1 << layer;
		for (int i = 0; i < UICamera.list.Count; ++i)
		{
			Camera cam = UICamera.list[i].cachedCamera;
			if (cam != null && (cam.cullingMask & layerMask) != 0) return cam;
		}
		Camera main = Camera.main;
		if (main != null && (main.cullingMask & layerMask) != 0) return main;
		Camera[] cameras = Camera.allCameras;
		for (int i = 0; i < cameras.Length; ++i)
		{
			Camera cam = cameras[i];
			if (cam != null && cam.enabled && (cam.cullingMask & layerMask) != 0) return cam;
		}
		return null;
	}
}
