using UnityEngine;

/// <summary>
/// Drags the city: a drag on the object moves Target by the drag, within the bounds. The touch
/// processor turns it off while a press collects resources.
/// </summary>
public class UIDragMove : MonoBehaviour
{
	public Transform Target;
	public Vector2 MinPos = new Vector2(-2000f, -2000f);
	public Vector2 MaxPos = new Vector2(2000f, 2000f);

	void OnDrag(Vector2 delta)
	{
		if (!enabled || Target == null)
		{
			return;
		}
		Vector3 pos = Target.localPosition;
		pos.x = Mathf.Clamp(pos.x + delta.x, MinPos.x, MaxPos.x);
		pos.y = Mathf.Clamp(pos.y + delta.y, MinPos.y, MaxPos.y);
		Target.localPosition = pos;
	}
}
