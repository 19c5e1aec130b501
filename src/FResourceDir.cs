using UnityEngine;

/// <summary>
/// Facings of a resource sprite, given as the local scale ResourceMgr.SetDir puts on its items:
/// RightDir is the art as drawn, LeftDir mirrors it on x.
/// </summary>
public class FResourceDir
{
	public static readonly Vector3 RightDir = new Vector3(1f, 1f, 1f);
	public static readonly Vector3 LeftDir = new Vector3(-1f, 1f, 1f);
}
