/*
 * Builds the opening world scene at start. It spawns the opening world prefab once under
 * ChangjingParent, then adds the world water effect prefab under each WaterParent entry. The two
 * helper setters apply an atlas or a texture to a widget, skipping null widgets and failed atlas
 * loads.
 */
using UnityEngine;
public class StartAnimation4 : MonoBehaviour
{
    public GameObject[] WaterParent;

    public GameObject ChangjingParent;
    private GameObject ChangjingWorld;

    public UITexture AShip;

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
        // Unlike the other opening scenes, this one uses the world water prefab rather than the
        // splash particle effect.
        if (WaterParent != null && WaterParent.Length > 0)
        {
            GameObject pfb = GameAssetCache.LoadPrefab("Prefabs/World/WorldWaterEffect") as GameObject;
            if (pfb != null)
            {
                for (int i = 0; i < WaterParent.Length; i++)
                {
                    NGUITools.AddChild(WaterParent[i], pfb);
                }
            }
        }
    }

    void Setsprite(UISprite spr, string resalter, string resname)
    {
        if (spr != null)
        {
            UIAtlas ua = GameAssetCache.LoadAtlas(resalter, false, true, true);
            if (ua != null)
            {
                spr.atlas = ua;
                spr.name = resname;
            }
        }
    }

    void SetTexture(UITexture icon, string res)
    {
        if (icon != null)
        {
            icon.mainTexture = GameAssetCache.LoadTexture(res, true, true, true, true, true);
        }
    }
}
