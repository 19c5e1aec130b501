/*
 * Two plain data holders for an animated plane item and a plane at an animation point; neither
 * class has any behaviour.
 */
using UnityEngine;

public class AnimItemPlane
{
    public float Speed;
    public Vector3 Scale;
    public Vector3 Rotation;
    public Vector3 Position;
	public int Type;
}

public class AnimPointPlane
{
	public int Type;
	public Vector3 Position;
	public Vector3 Scale;
	public Vector3 Rotation;
	public int PlaneLv;
	public int PlaneNum;
	public int Res;
	public ResourceMgr ResMgr;
}
