using System.Collections.Generic;
using net_pb;
using UnityEngine;

/// <summary>
/// The name plate under a world tile: the owner (type 1 player city, 4 alliance building, 5 small
/// wonder, 6 world boss, 3 other building) or the pirate (type 2), with the level badge. World
/// pools them.
/// </summary>
public class WorldLandName : MonoBehaviour
{
	public UILabel NameLabel;
	public UILabel LvLabel;
	public UITexture TitleIcon;
	public GameObject Fire;

	[HideInInspector]
	public int LandType;
	[HideInInspector]
	public long OwnerId;

	/// <summary>
	/// The server each role on the map comes from, for the cross-server war (from the tiles).
	/// </summary>
	private static Dictionary<long, int> _RoleServers = new Dictionary<long, int>();

	public static void SetFromServer(long roleId, int serverId)
	{
		if (roleId > 0 && serverId > 0)
		{
			_RoleServers[roleId] = serverId;
		}
	}

	/// <summary>
	/// " (S12)" for a role of server 12; empty when the server is not known.
	/// </summary>
	public static string GetFromServer(long roleId)
	{
		int serverId;
		if (_RoleServers.TryGetValue(roleId, out serverId))
		{
			return " (S" + serverId + ")";
		}
		return string.Empty;
	}

	/// <summary>
	/// For a pirate (type 2) level is its pirate id (variant * 21 + level) and fire tells that a
	/// pirate event burns on the camp; tt is then an extra line. A title above 0 shows its icon.
	/// </summary>
	public void InitLand(int type, long id, string name, int title, int level = 0, bool fire = false, string tt = "", PBRss res = null)
	{
		LandType = type;
		OwnerId = id;
		if (type == 2)
		{
			string pirateName = ExlField_PirateData.GetPirateFactionByID(level);
			NameLabel.text = string.IsNullOrEmpty(tt) ? pirateName : pirateName + "\n" + tt;
		}
		else
		{
			NameLabel.text = name;
		}
		if (type == 1 && World.Instance != null)
		{
			NameLabel.color = id == World.Instance.KingRoleId && id > 0 ? new Color(1f, 200f / 255f, 0f, 1f) : World.Instance.GetWorldColor(id);
		}
		else
		{
			NameLabel.color = Color.white;
		}
		if (Fire != null)
		{
			Fire.SetActive(fire);
		}
		if (TitleIcon != null)
		{
			TitleIcon.gameObject.SetActive(title > 0);
			if (title > 0)
			{
				TitleIcon.mainTexture = GameAssetCache.LoadTexture(ExlField_Title.GetRes(title), true, true, true, true, true);
			}
		}
	}

	public void InitLandLv(string lv)
	{
		LvLabel.text = lv;
	}
}
