/*
 * When ChangjingParent is assigned, Start loads the opening world prefab once and instantiates it
 * under ChangjingParent, keeping the instance in ChangjingWorld.
 */
using UnityEngine;
public class StartAnimation1 : MonoBehaviour
{
    public GameObject ChangjingParent;
    private GameObject ChangjingWorld;

    void Start()
    {
        if (ChangjingParent != null && ChangjingWorld == null)
        {
            GameObject pfb = GameAssetCache.LoadPrefab("StartAnimation/kaichang_world") as GameObject;
            if (pfb != null)
            {
                ChangjingWorld = NGUITools.AddChild(ChangjingParent, pfb);
            }
        }
    }
}
