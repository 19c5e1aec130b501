using System.Collections.Generic;
using UnityEngine;
using net_pb;

/// <summary>
/// Shows what the player has just got: a reward list appears as one line of text on the item
/// effect (GameAssetCache.ItemEffectsMoresPrefabStr, or the battle one) over the UI camera, which
/// goes away after EffectTime seconds.
/// </summary>
public class GetResAndGoosMgr
{
    public const float EffectTime = 2f;

    public void ItemUpDate(List<PBReward> rewards)
    {
        ShowRewards(rewards, GameAssetCache.ItemEffectsMoresPrefabStr);
    }

    /// <summary>
    /// Rewards of a fight, shown with the battle effect.
    /// </summary>
    public void ItemUpDateForBattle(List<PBReward> rewards)
    {
        ShowRewards(rewards, GameAssetCache.ItemEffectsMoresForBattlePrefabStr);
    }

    private void ShowRewards(List<PBReward> rewards, string prefabPath)
    {
        if (rewards == null || rewards.Count == 0)
        {
            return;
        }
        Camera uiCamera = NGUITools.FindCameraForLayer(LayerMask.NameToLayer("MyUI"));
        GameObject prefab = GameAssetCache.LoadPrefab(prefabPath, true, true, true) as GameObject;
        if (uiCamera == null || prefab == null)
        {
            return;
        }
        GameObject effect = NGUITools.AddChild(uiCamera.gameObject, prefab);
        UILabel label = effect.GetComponent<UILabel>();
        if (label != null)
        {
            label.text = RewardTools.RewardInfoText(rewards);
        }
        Object.Destroy(effect, EffectTime);
    }
}
