using UnityEngine;

/// <summary>
/// The head of the player holding a wonder, shown over it: the avatar, or the picture the player
/// uploaded.
/// </summary>
public class WonderHead : MonoBehaviour
{
	public UITexture Head;
	public long RoleId;

	public void Init(long roleId, string avatar, string avatarCustom)
	{
		RoleId = roleId;
		string path = "Textures/HeadIcons/" + avatar;
		Head.mainTexture = GameAssetCache.LoadTexture(path, true, true, true, true, true);
		Game.HeadImageDownAndLoadMgr.SetImage(Head, path, avatarCustom);
	}
}
