using System.Collections.Generic;
using net_pb;

/// <summary>
/// The player's bookmarks of world tiles, by bookmark id.
/// </summary>
public class BookMarkMgr
{
	public Dictionary<int, S2CBookMarkInfo> BookMarks = new Dictionary<int, S2CBookMarkInfo>();

	public void Init(List<S2CBookMarkInfo> infos)
	{
		BookMarks.Clear();
		foreach (S2CBookMarkInfo info in infos)
		{
			BookMarks[info.id] = info;
		}
		Game.S2CBookMarkUpdate();
	}

	public void AddAndUpdate(S2CBookMarkInfo info)
	{
		BookMarks[info.id] = info;
		Game.S2CBookMarkUpdate();
	}

	public void Remove(int id)
	{
		BookMarks.Remove(id);
		Game.S2CBookMarkUpdate();
	}

	/// <summary>
	/// The bookmark on a land point; null when the point has none.
	/// </summary>
	public S2CBookMarkInfo GetByPoint(int x, int y)
	{
		foreach (S2CBookMarkInfo info in BookMarks.Values)
		{
			if (info.x == x && info.y == y)
			{
				return info;
			}
		}
		return null;
	}
}
