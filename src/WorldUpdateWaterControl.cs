using UnityEngine;

/// <summary>
/// Keeps the world's sea plane under the world camera, so the water fills the view wherever the
/// camera moves.
/// </summary>
public class WorldUpdateWaterControl : MonoBehaviour
{
	public Transform Water;

	public void SetWaterPosByCamera()
	{
		if (Water == null || World.Instance == null || World.Instance.WorldCamera == null)
		{
			return;
		}
		Vector3 cam = World.Instance.WorldCamera.transform.localPosition;
		Water.localPosition = new Vector3(cam.x, cam.y, Water.localPosition.z);
	}

	void LateUpdate()
	{
		SetWaterPosByCamera();
	}
}
