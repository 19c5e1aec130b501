using UnityEngine;

/// <summary>
/// The shadow under a large wonder: a textured quad that shakes with the wonder (ShakeObj).
/// </summary>
public class WorldShadow : MonoBehaviour
{
	public MeshRenderer Mesh;
	public GameObjectShake ShakeObj;

	public void InitWorldShadow(string res, float scale)
	{
		if (!string.IsNullOrEmpty(res) && res != "0" && Mesh != null)
		{
			Texture tx = GameAssetCache.LoadTexture(res, true, true, true, true, true);
			if (tx != null)
			{
				Mesh.material.mainTexture = tx;
				Mesh.transform.localScale = new Vector3(tx.width * scale / 10f, 1f, tx.height * scale / 10f);
			}
		}
	}
}
