using System;
using UnityEngine;

/// <summary>
/// Zooms the city camera for the guide: TweenCameraViewScale moves its orthographic size from one
/// value to another over a duration, then calls back.
/// </summary>
public class CameraViewScale : MonoBehaviour
{
	public Camera ViewCamera;

	private float _From;
	private float _To;
	private float _Duration;
	private float _Time;
	private bool _Playing;
	private Action _Callback;

	public void TweenCameraViewScale(float duration, float from, float to, Action callback)
	{
		_From = from;
		_To = to;
		_Duration = duration;
		_Time = 0f;
		_Callback = callback;
		_Playing = true;
		SetSize(from);
	}

	void Update()
	{
		if (!_Playing)
		{
			return;
		}
		_Time += Time.deltaTime;
		float t = _Duration > 0f ? Mathf.Clamp01(_Time / _Duration) : 1f;
		SetSize(Mathf.Lerp(_From, _To, t));
		if (t >= 1f)
		{
			_Playing = false;
			if (_Callback != null)
			{
				_Callback();
			}
		}
	}

	private void SetSize(float size)
	{
		if (ViewCamera != null)
		{
			ViewCamera.orthographicSize = size;
		}
	}
}
