using System.Collections.Generic;
using net_pb;
using UnityEngine;

/// <summary>
/// One march shown on the world map: the march the server reported and the WorldMarchItem that
/// draws it. A travelling march moves from where it is now (worked out from its start and arrival
/// times) to the end of its leg; a march that stays at its target (encamped, collecting, fighting)
/// stands there.
/// </summary>
public class WorldMarchMgr
{
	public int marchId;
	public int marchState;
	public PBMarchInfo myMarch;
	public WorldMarchItem item;

	/// <summary>
	/// Pixel position where the march is heading (its target, or its home when returning).
	/// </summary>
	public Vector3 MarchGotoPosition;

	/// <summary>
	/// True once the march has played its leg and has nothing left to do on the map.
	/// </summary>
	public bool IsOver;

	private int _Legs;
	private int _LegsPlayed;

	public static float GetDistance(Vector2 a, Vector2 b)
	{
		return Vector2.Distance(a, b);
	}

	/// <summary>
	/// States that travel between two points: 1 march, 2 scout, 3 trade, 6 return, 8 reinforce,
	/// 9 rally and 11 join; the others (4, 5 encamped, 7 war, 10 wonder) stand at the target.
	/// </summary>
	public static bool IsMoving(int state)
	{
		return state == 1 || state == 2 || state == 3 || state == 6 || state == 8 || state == 9 || state == 11;
	}

	/// <summary>
	/// Shows (or re-shows) the march under root.
	/// </summary>
	public void Init(PBMarchInfo info, GameObject root)
	{
		myMarch = info;
		marchId = info.marchId;
		marchState = info.state;
		IsOver = false;
		_LegsPlayed = 0;

		Vector2 home = info.origin != null ? ToPixel(info.origin) : Vector2.zero;
		Vector2 target = info.target != null ? ToPixel(info.target) : home;
		Vector2 from = home;
		Vector2 to = target;
		if (info.state == 6)
		{
			from = target;
			to = home;
		}
		MarchGotoPosition = new Vector3(to.x, to.y, -210f);

		// Seconds since 1970 need a double: a float of them is only exact to about two minutes.
		float remain = (float)(info.targetTime - Game.GetServerTimeSeconds() / 1000.0);
		bool moving = IsMoving(info.state);
		if (moving && remain <= 0f)
		{
			// Already there: the server's next change will say what it does at its target.
			IsOver = info.state == 6;
			if (IsOver)
			{
				Destroy();
				return;
			}
			moving = false;
		}

		if (item == null)
		{
			GameObject prefab = GameAssetCache.LoadPrefab(GameAssetCache.WorldMarchItemUIPath, false, true, true) as GameObject;
			GameObject go = NGUITools.AddChild(root, prefab);
			go.name = "March" + marchId;
			item = go.GetComponent<WorldMarchItem>();
			if (item == null)
			{
				item = go.AddComponent<WorldMarchItem>();
			}
			TweenPosition tween = go.GetComponent<TweenPosition>();
			if (tween == null)
			{
				tween = go.AddComponent<TweenPosition>();
			}
			tween.AddOnFinished(OnLegFinished);
		}

		Vector2 dir = to - from;
		float angle = Mathf.Atan2(dir.y, dir.x) * Mathf.Rad2Deg;
		bool rotation = dir.x < 0f;
		float littleAngle = rotation ? 180f - angle : angle;
		if (littleAngle > 180f)
		{
			littleAngle -= 360f;
		}

		if (moving)
		{
			float total = info.targetTime - info.startTime;
			if (total <= 0f)
			{
				total = remain;
			}
			float progress = Mathf.Clamp01(1f - remain / total);
			Vector2 now2 = Vector2.Lerp(from, to, progress);
			List<WorldMarchItemNode> nodes = new List<WorldMarchItemNode>();
			nodes.Add(new WorldMarchItemNode(now2, to, remain));
			_Legs = nodes.Count;
			item.transform.localPosition = new Vector3(now2.x, now2.y, -210f);
			item.Init(info, from, from, to, nodes, rotation, angle, littleAngle);
		}
		else
		{
			_Legs = 0;
			item.GetComponent<TweenPosition>().enabled = false;
			item.transform.localPosition = new Vector3(to.x, to.y, -210f);
			item.Init(info, rotation, angle, littleAngle);
			if (info.state == 7)
			{
				item.SetBattleAnimation();
			}
		}
	}

	private static Vector2 ToPixel(PBPoint point)
	{
		WorldUnit pixel = World.TransformLandToPixel(point.x, point.y);
		return new Vector2(pixel.x, pixel.y);
	}

	/// <summary>
	/// Runs when a leg's tween ends; after the last leg the item reports its end to World.
	/// </summary>
	private void OnLegFinished()
	{
		_LegsPlayed++;
		if (item != null && _LegsPlayed >= _Legs)
		{
			item.AnimationPlayOver();
		}
	}

	/// <summary>
	/// The march reached the end of its leg: a returning march is home and ends; an attack plays
	/// its battle; the others wait at the target for the server's next change.
	/// </summary>
	public void PlayOver()
	{
		if (myMarch == null)
		{
			IsOver = true;
			return;
		}
		if (myMarch.state == 6)
		{
			IsOver = true;
			return;
		}
		if (myMarch.state == 1 && item != null)
		{
			item.SetBattleAnimation();
		}
	}

	public void Destroy()
	{
		IsOver = true;
		if (item != null)
		{
			Object.Destroy(item.gameObject);
			item = null;
		}
	}
}
