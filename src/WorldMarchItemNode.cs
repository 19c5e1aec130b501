/*
 * Holds one leg of a march path: its start point, end point and travel time in seconds.
 */
using UnityEngine;

public class WorldMarchItemNode
{
	public Vector2 from;

	public Vector2 to;

	public float time;

	public WorldMarchItemNode(Vector2 from, Vector2 to, float t)
	{
		this.from = from;
		this.to = to;
		this.time = t;
	}

	public WorldMarchItemNode()
	{
	}
}
