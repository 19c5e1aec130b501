/*
 * Alliance root behaviour: while it exists it listens for alliance join or create and for the
 * delayed replies to part-list requests. Each reply only closes the loading overlay.
 * updateAlliance, run at Start and on each join or create, requests list parts by number (1
 * members, 2 gifts, 3 and 4 both gated on helps) when the cached lists call for it. A static
 * helper picks a rank texture.
 */
using UnityEngine;

public class AllianceUI : MonoBehaviour
{
    // Use this for initialization
    private void Awake()
    {
        // Subscribing in Awake and unsubscribing in OnDestroy ties the handlers to the object's
        // lifetime, so they stay attached while it is disabled.
        Singleton<Game>.Instance.AllianceJoinOrCreate += updateAlliance;
        Singleton<Game>.Instance.S2CGetMemebersLaterEvent += s2cClickMebmers;
        Singleton<Game>.Instance.S2CGetHelpsLaterEvent += s2cClickTimeHelp;
        Singleton<Game>.Instance.S2CGetTowerResLaterEvent += s2cClickTowerRes;
        Singleton<Game>.Instance.S2CGetGiftsLaterEvent += s2cClickGifts;
    }

    private void OnDestroy()
    {
        Singleton<Game>.Instance.AllianceJoinOrCreate -= updateAlliance;
        Singleton<Game>.Instance.S2CGetMemebersLaterEvent -= s2cClickMebmers;
        Singleton<Game>.Instance.S2CGetHelpsLaterEvent -= s2cClickTimeHelp;
        Singleton<Game>.Instance.S2CGetTowerResLaterEvent -= s2cClickTowerRes;
        Singleton<Game>.Instance.S2CGetGiftsLaterEvent -= s2cClickGifts;
    }

    /// <summary>
    /// 更新成员列表
    /// </summary>
    void s2cClickMebmers()
    {
        LittleLoading.Close();
    }

    /// <summary>
    /// 更新建筑加速列表
    /// </summary>
    void s2cClickTimeHelp()
    {
        LittleLoading.Close();
    }

    /// <summary>
    /// 城堡建造记录
    /// </summary>
    void s2cClickTowerRes()
    {
        LittleLoading.Close();
    }

    /// <summary>
    /// 单人礼包
    /// </summary>
    void s2cClickGifts()
    {
        LittleLoading.Close();
    }

    void Start()
    {
        updateAlliance();
    }

    void updateAlliance()
    {
        // Part 1 is requested whenever the member list exists, even when it is already filled;
        // parts 2 to 4 only when their list exists and is empty.
        if (Game.AlliancesMgr.AllianceInfo.members != null)
        {
            GameSendMsg.C2SGetAlliacnePartList(1);
        }
        if (Game.AlliancesMgr.AllianceInfo.gifts != null)
        {
            if (Game.AlliancesMgr.AllianceInfo.gifts.Count == 0)
            {
                GameSendMsg.C2SGetAlliacnePartList(2);
            }
        }
        if (Game.AlliancesMgr.AllianceInfo.helps != null)
        {
            if (Game.AlliancesMgr.AllianceInfo.helps.Count == 0)
            {
                GameSendMsg.C2SGetAlliacnePartList(3);
            }
        }
        // Part 4 is gated on the helps list, the same condition as part 3.
        if (Game.AlliancesMgr.AllianceInfo.helps != null)
        {
            if (Game.AlliancesMgr.AllianceInfo.helps.Count == 0)
            {
                GameSendMsg.C2SGetAlliacnePartList(4);
            }

        }
    }



    /// <summary>
    /// 联盟设置贴图 obj 设置的对象 rank 等级
    /// </summary>
    public static void SelectRankIcon(UITexture rankIcon, int rank)
    {
        if (rankIcon == null)
        {
            return;
        }
        // Ranks 1 to 4 load their numbered textures and 5 loads the leader texture; any other rank
        // leaves the current texture in place.
        switch (rank)
        {
            case 1:
                rankIcon.mainTexture = GameAssetCache.LoadPrefab("Textures/AllianceIcon/rank1", false, true) as Texture;
                break;
            case 2:
                rankIcon.mainTexture = GameAssetCache.LoadPrefab("Textures/AllianceIcon/rank2", false, true) as Texture;
                break;
            case 3:
                rankIcon.mainTexture = GameAssetCache.LoadPrefab("Textures/AllianceIcon/rank3", false, true) as Texture;
                break;
            case 4:
                rankIcon.mainTexture = GameAssetCache.LoadPrefab("Textures/AllianceIcon/rank4", false, true) as Texture;
                break;
            case 5:
                rankIcon.mainTexture = GameAssetCache.LoadPrefab("Textures/AllianceIcon/Leader", false, true) as Texture;
                break;
        }
    }
}
