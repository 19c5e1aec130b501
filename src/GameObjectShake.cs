using UnityEngine;

/// <summary>
/// Shakes its object up and down around where it stands while IsShake is set (Shake_bw starts it
/// for a shake asset of the world building table); SetInitData puts it back where it stood.
/// </summary>
public class GameObjectShake : MonoBehaviour
{
	public bool IsShake;

	private Vector3 _InitPos;
	private bool _HasInitPos;
	private float _Time;
	public float Amplitude = 2f;
	public float Frequency = 0.5f;

	public void Shake_bw(string shakeAsset)
	{
		if (!_HasInitPos)
		{
			_InitPos = transform.localPosition;
			_HasInitPos = true;
		}
		_Time = 0f;
		IsShake = true;
	}

	public void SetInitData()
	{
		if (_HasInitPos)
		{
			transform.localPosition = _InitPos;
		}
		_Time = 0f;
	}

	void Update()
	{
		if (!IsShake || !_HasInitPos)
		{
			return;
		}
		_Time += Time.deltaTime;
		float offset = Mathf.Sin(_Time * Frequency * Mathf.PI * 2f) * Amplitude;
		transform.localPosition = new Vector3(_InitPos.x, _InitPos.y + offset, _InitPos.z);
	}
}
