/*
 * Fills an opening-animation scene with city and ship artwork. Start runs InitStartAnimation,
 * which assigns textures to fixed slots of the textures and AVs arrays and to the three aircraft
 * textures. It then adds a water-splash effect under each WaterParent, gives every UITexture under
 * each shipsObj group one shared image, and sets every UISprite under each Ships entry to one
 * atlas frame. Slot indices are hard-coded, so the array sizes set up in the scene decide which
 * slots get filled; calls whose index is past the end of the array do nothing.
 */
using UnityEngine;
public class StartAnimation3 : MonoBehaviour
{
    public UITexture[] textures;
    public UITexture[] AVs;
    public GameObject[] shipsObj1;
    public GameObject[] shipsObj2;
    public GameObject[] shipsObj3;
    public GameObject[] Ships;

    public GameObject[] WaterParent;

    public UITexture Air1;
    public UITexture Air2;
    public UITexture Air3;

    void Start()
    {
        InitStartAnimation();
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
        // Each group gets one texture path applied to all of its UITexture children, so every
        // texture under shipsObj2, for example, shows the same image.
        SetShipsObj(shipsObj1, "Textures/Ships/BS_Bisimai_yx_101");
        SetShipsObj(shipsObj2, "Textures/Ships/DS_052D_yx_101");
        SetShipsObj(shipsObj3, "Textures/Ships/CS_Changtan_yx_101");

        // GetComponentsInChildren returns sprites on the Ships entry itself and on its active
        // descendants, and all of them receive the same frame.
        if (Ships != null && Ships.Length > 0)
        {
            for (int i = 0; i < Ships.Length; i++)
            {
                UISprite[] ss = Ships[i].GetComponentsInChildren<UISprite>();
                SetSprites(ss, "AnimationAtlas/XinjunAnimation/Hangmu_gensuijiandui", "Shijiexingjun_zss_101");
            }
        }
    }

    void InitStartAnimation()
    {
        // Indices 0 to 8 receive building textures and 9 to 13 background textures; if the
        // textures array has fewer than 14 slots, the higher calls do nothing.
        SetTexture(0, "Textures/City/CityBuilding/Oil1");
        SetTexture(1, "Textures/City/CityBuilding/Nuclear1");
        SetTexture(2, "Textures/City/CityBuilding/Oil1");
        SetTexture(3, "Textures/City/CityBuilding/Nuclear1");
        SetTexture(4, "Textures/City/CityBuilding/Nuclear1");
        SetTexture(5, "Textures/City/CityBuilding/Nuclear1");
        SetTexture(6, "Textures/City/CityBuilding/Electricity1");
        SetTexture(7, "Textures/City/CityBuilding/Electricity1");
        SetTexture(8, "Textures/City/CityBuilding/Oil1");

        SetTexture(9, "Textures/City/CityBackground/CityBackground_012");
        SetTexture(10, "Textures/City/CityBackground/CityBackground_013");
        SetTexture(11, "Textures/City/CityBackground/CityBackground_014");
        SetTexture(12, "Textures/City/CityBackground/CityBackground_015");
        SetTexture(13, "Textures/City/CityBackground/CityBackground_016");

        // AVs slots 0 to 19 are filled the same way; several slots share one resource path, and
        // each call passes that path to LoadTexture again.
        SetAVs(0, "Textures/Ships/CV_Kuziniezuofu_yx_101");
        SetAVs(1, "Textures/Ships/CV_Liaoningjian_yx_101");
        SetAVs(2, "Textures/Ships/CV_Fute_yx_101");
        SetAVs(3, "Textures/Ships/CV_Daigaole_yx_101");
        SetAVs(4, "Textures/Ships/CV_Nimizi_yx_101");
        SetAVs(5, "Textures/Ships/CV_Fute_yx_101");
        SetAVs(6, "Textures/Ships/CV_Kuziniezuofu_yx_101");
        SetAVs(7, "Textures/Ships/CV_Yilishabainvwang_yx_101");
        SetAVs(8, "Textures/Ships/CV_Shengbaoluo_yx_101");
        SetAVs(9, "Textures/Ships/CV_Shengbaoluo_yx_101");
        SetAVs(10, "Textures/Ships/CV_Chakelinalvbei_yx_101");
        SetAVs(11, "Textures/Ships/CV_Nimizi_yx_101");
        SetAVs(12, "Textures/Ships/CV_Weikelamadiya_yx_101");
        SetAVs(13, "Textures/Ships/CV_Fute_yx_101");
        SetAVs(14, "Textures/Ships/CV_Nimizi_yx_101");
        SetAVs(15, "Textures/Ships/CV_Fute_zs_101");
        SetAVs(16, "Textures/Ships/CV_Jiafuer_zs_101");
        SetAVs(17, "Textures/Ships/CV_Jiafuer_zs_101");
        SetAVs(18, "Textures/Ships/CV_Jiafuer_zs_101");
        SetAVs(19, "Textures/Ships/CV_Jiafuer_zs_101");

        SetTexture(Air1, "Textures/ZDPlanes/Hongzhaji/ZD_HZ_HuanYing-IV");
        SetTexture(Air2, "Textures/ZDPlanes/Zhandouji/ZD_ZD_Su-33");
        SetTexture(Air3, "Textures/ZDPlanes/Zhandouji/ZD_ZD_Su-47");
    }

    /// <summary>
    /// Writes a texture to textures[index] only when the index is below the array length and the
    /// slot is assigned; with 14 slots, index 13 is the last one filled.
    /// </summary>
    void SetTexture(int index, string res)
    {
        if (index < textures.Length)
        {
            if (textures[index] != null)
            {
                textures[index].mainTexture = GameAssetCache.LoadTexture(res, true, true, true, true, true);
            }
        }
    }

    /// <summary>
    /// Works like the indexed SetTexture but on the AVs array, whose calls reach index 19, so 20
    /// slots are needed for all of them to be filled.
    /// </summary>
    void SetAVs(int index, string res)
    {
        if (index < AVs.Length)
        {
            if (AVs[index] != null)
            {
                AVs[index].mainTexture = GameAssetCache.LoadTexture(res, true, true, true, true, true);
            }
        }
    }


    /// <summary>
    /// This overload serves the three aircraft textures; a null texture reference is skipped.
    /// </summary>
    void SetTexture(UITexture tex, string res)
    {
        if (tex != null)
        {
            tex.mainTexture = GameAssetCache.LoadTexture(res, true, true, true, true, true);
        }
    }

    /// <summary>
    /// LoadTexture is called once for each UITexture found, not once per group; null group entries
    /// are skipped.
    /// </summary>
    void SetShipsObj(GameObject[] objs, string resname)
    {
        for (int i = 0; i < objs.Length; i++)
        {
            if (objs[i] != null)
            {
                UITexture[] temps = objs[i].GetComponentsInChildren<UITexture>();
                if (temps != null && temps.Length > 0)
                {
                    for (int j = 0; j < temps.Length; j++)
                    {
                        if (temps[j] != null)
                        {
                            temps[j].mainTexture = GameAssetCache.LoadTexture(resname, true, true, true, true, true);
                        }
                    }
                }
            }
        }
    }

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

    /// <summary>
    /// The atlas lookup repeats for every sprite, and a failed lookup leaves the sprite unchanged.
    /// </summary>
    void Setsprite(UISprite spr, string resalter, string resname)
    {
        if (spr != null)
        {
            UIAtlas ua = GameAssetCache.LoadAtlas(resalter, false, true, true);
            if (ua != null)
            {
                spr.atlas = ua;
                spr.spriteName = resname;
            }
        }
    }
}
