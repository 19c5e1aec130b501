using UnityEngine;

/// <summary>
/// Puts models and effects of the Resources table under an object: each one is a child carrying a
/// ResourceMgr that builds the row's detail items.
/// </summary>
public class ResourceAddMgr
{
	/// <summary>
	/// A child of parent showing the Resources row resId at depth.
	/// </summary>
	public static ResourceMgr AddRes(GameObject parent, int resId, int depth = 0)
	{
		ResourceMgr mgr = CreateResChild(parent, "Res_" + resId);
		mgr.SetRes(resId, depth);
		return mgr;
	}

	/// <summary>
	/// A child of parent showing a building's model for its level (see GetResRow).
	/// </summary>
	public static ResourceMgr AddRes(GameObject parent, EReFunctionType function, int level, int depth)
	{
		ResourceMgr mgr = CreateResChild(parent, "Res_" + (int)function + "_" + level);
		ExlRow row = GetResRow(parent, function, level, depth);
		if (row != null)
		{
			mgr.SetResAndInit(row, depth);
		}
		return mgr;
	}

	/// <summary>
	/// The model row of a building at a level: the rows whose Function is the building type, in
	/// table order, are its levels 1, 2, ...; a level past the last row keeps the last model. parent
	/// and depth are those of the AddRes call the row is for. Null when the building has no row.
	/// </summary>
	public static ExlRow GetResRow(GameObject parent, EReFunctionType function, int level, int depth)
	{
		ExlData data = ExlDataMgr.ResourcesData;
		if (data == null)
		{
			return null;
		}
		ExlRow found = null;
		int count = 0;
		for (int i = 0; i < data.GetRowCount(); i++)
		{
			ExlRow row = data.GetRowByIndex(i);
			if (int.Parse(row.GetRowField(ExlField_Resources.Function).ToString()) != (int)function)
			{
				continue;
			}
			found = row;
			count++;
			if (count >= level)
			{
				break;
			}
		}
		return found;
	}

	private static ResourceMgr CreateResChild(GameObject parent, string name)
	{
		GameObject go = new GameObject(name);
		if (parent != null)
		{
			go.transform.parent = parent.transform;
			go.layer = parent.layer;
		}
		go.transform.localPosition = Vector3.zero;
		go.transform.localScale = Vector3.one;
		return go.AddComponent<ResourceMgr>();
	}
}
