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

    /// <summary>
    /// An item just bought or used: its icon, name and count show at pos under parent, on the
    /// layer of the screen that asked (obj), and go away after EffectTime seconds.
    /// </summary>
    public void ShowItemEffect(Transform parent, Transform pos, int itemId, int count, GameObject obj)
    {
        GameObject prefab = GameAssetCache.LoadPrefab(GameAssetCache.ItemEffectsPrefabStr, true, true, true) as GameObject;
        if (parent == null || prefab == null)
        {
            return;
        }
        GameObject effect = NGUITools.AddChild(parent.gameObject, prefab);
        if (pos != null)
        {
            effect.transform.position = pos.position;
        }
        if (obj != null)
        {
            NGUITools.SetLayer(effect, obj.layer);
        }
        UITexture icon = effect.GetComponentInChildren<UITexture>();
        if (icon != null)
        {
            icon.mainTexture = GameAssetCache.LoadTexture(ExlField_Item.GetItemRes(itemId));
        }
        UILabel label = effect.GetComponentInChildren<UILabel>();
        if (label != null)
        {
            label.text = ExlField_Item.GetItemName(itemId) + " x" + count;
        }
        Object.Destroy(effect, EffectTime);
    }
}
