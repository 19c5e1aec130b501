/*
 * Passes Unity's OnBecameVisible and OnBecameInvisible renderer callbacks on to subscribers of
 * BecameVisibleProcessEvt. It sends true when any camera starts seeing the object and false when
 * none does.
 */
using UnityEngine;

public class WorldLandObjBecameVisible : MonoBehaviour
{
	public delegate void OnBecameVisibleProcess(bool visible);

	public event WorldLandObjBecameVisible.OnBecameVisibleProcess BecameVisibleProcessEvt;

	public void BecameVisibleProcess(bool visible)
	{
		if (this.BecameVisibleProcessEvt != null)
		{
			this.BecameVisibleProcessEvt(visible);
		}
	}

	private void OnBecameVisible()
	{
		this.BecameVisibleProcess(true);
	}

	private void OnBecameInvisible()
	{
		this.BecameVisibleProcess(false);
	}
}
