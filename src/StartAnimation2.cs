/*
 * Sets up an opening-animation scene built from NGUI widgets. Start first runs InitStartAnimation,
 * which points each assigned sprite at an atlas and a sprite name and spawns the opening world
 * prefab under ChangjingParent. It then attaches the water-splash particle prefab under every
 * entry of WaterParent and ShuiHuaParent. Sprite setup goes through Setsprite, and SetSprites
 * applies one atlas and sprite name to a whole array. Unassigned sprites, null arrays and failed
 * loads are skipped.
 */
using UnityEngine;
public class StartAnimation2 : MonoBehaviour
{
    public UISprite ACRight1;
    public UISprite ACRight2;
    public UISprite ACMiddle;
    public UISprite ACLeft1;
    public UISprite ACLeft2;

    public UISprite[] Ship1;
    public UISprite[] Ship2;
    public UISprite[] Ship3;
    public UISprite[] Ship4;
    public UISprite[] Ship5;

    public GameObject[] WaterParent;
    public GameObject[] ShuiHuaParent;

    public GameObject ChangjingParent;
    /// <summary>
    /// Holds the spawned world instance; while it is non-null, InitStartAnimation will not spawn a
    /// second copy.
    /// </summary>
    private GameObject ChangjingWorld;
	
    void Start()
    {
        InitStartAnimation();
        // The prefab is loaded only when there is at least one parent, and one instance is added
        // under each parent; a null prefab skips the whole loop.
        if (WaterParent != null && WaterParent.Length > 0)
        {
            GameObject pfb = GameAssetCache.LoadPrefab("WSParticleEffect/t_jiandui_shuihua_new") as GameObject;
            if (pfb != null)
            {
                for (int i = 0; i < WaterParent.Length; i++)
                {
                    NGUITools.AddChild(WaterParent[i], pfb);
                }
            }
        }
        // Loads the same splash prefab again for the second parent set, so both sets receive
        // identical effects.
        if (ShuiHuaParent != null && ShuiHuaParent.Length > 0)
        {
            GameObject pfb = GameAssetCache.LoadPrefab("WSParticleEffect/t_jiandui_shuihua_new") as GameObject;
            if (pfb != null)
            {
                for (int i = 0; i < ShuiHuaParent.Length; i++)
                {
                    NGUITools.AddChild(ShuiHuaParent[i], pfb);
                }
            }
        }
    }

    void InitStartAnimation()
    {
        Setsprite(ACRight1, "AnimationAtlas/XinjunAnimation/Jiafuer", "jiafuer_zz_101");  //加福尔 zz
        Setsprite(ACRight2, "AnimationAtlas/XinjunAnimation/Jiafuer", "jiafuer_zzs_101");  //加福尔 zzs
        Setsprite(ACMiddle, "AnimationAtlas/XinjunAnimation/Fute", "jiafuer_zzs_101");   //福特 zzs
        Setsprite(ACLeft1, "AnimationAtlas/XinjunAnimation/Jiafuer", "jiafuer_zss_101");   //加福尔 zss
        Setsprite(ACLeft2, "AnimationAtlas/XinjunAnimation/Jiafuer", "jiafuer_zs_101");   //加福尔 zs

        // Each call gives every sprite in one ship array the same atlas frame; a null array is
        // ignored.
        SetSprites(Ship1, "AnimationAtlas/XinjunAnimation/Hangmu_gensuijiandui", "Shijiexingjun_zzs_101");
        SetSprites(Ship2, "AnimationAtlas/XinjunAnimation/Hangmu_gensuijiandui", "Shijiexingjun_zss_101");
        SetSprites(Ship3, "AnimationAtlas/XinjunAnimation/Hangmu_gensuijiandui", "Shijiexingjun_zs_101");
        SetSprites(Ship4, "AnimationAtlas/XinjunAnimation/Hangmu_gensuijiandui", "Shijiexingjun_zzs_101");
        SetSprites(Ship5, "AnimationAtlas/XinjunAnimation/Hangmu_gensuijiandui", "Shijiexingjun_zs_101");

        if (ChangjingParent != null && ChangjingWorld == null)
        {
            GameObject pfb = GameAssetCache.LoadPrefab("StartAnimation/kaichang_world") as GameObject;
            if (pfb != null)
            {
                ChangjingWorld = NGUITools.AddChild(ChangjingParent, pfb);
            }
        }
    }

    void SetTexture(UITexture tex, string res)
    {
        if (tex != null)
        {
            tex.mainTexture = GameAssetCache.LoadTexture(res, true, true, true, true, true);
        }
    }

    /// <summary>
    /// Applies one atlas and sprite name to each non-null element by delegating to Setsprite, so
    /// the atlas is looked up once per element.
    /// </summary>
    void SetSprites(UISprite[] spr, string resalter, string resname)
    {
        if (spr != null)
        {
            for (int i = 0; i < spr.Length; i++)
            {
                if (spr[i] != null)
                {
                    Setsprite(spr[i], resalter, resname);
                }
            }
        }
    }

    void Setsprite(UISprite spr, string resalter, string resname)
    {
        if (spr != null)
        {
            // If the atlas fails to load, the sprite keeps whatever atlas and sprite name it
            // already had.
            UIAtlas ua = GameAssetCache.LoadAtlas(resalter, false, true, true);
            if (ua != null)
            {
                spr.atlas = ua;
                // This sets which sprite is drawn from the atlas.
                spr.spriteName = resname;
            }
        }
    }
}
