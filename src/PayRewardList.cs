/*
 * Fills one reward row's icon, description and count from a PBReward, using RewardTools for the
 * path, text and amount and GameAssetCache to load the icon texture.
 */
using net_pb;
using UnityEngine;

public class PayRewardList : UnityEngine.MonoBehaviour
{

    public UITexture IconSpr;
    public UILabel Goldpackage_DescLabel;
    public UILabel GoldPackage_Count;

    // Use this for initialization
    void Start ()
    {
	
    }
    
    public void InitItemList(PBReward reward)
    {
        string path = RewardTools.GetRewardIconPath(reward).ToString();
        IconSpr.mainTexture = GameAssetCache.LoadTexture(path);
        Goldpackage_DescLabel.text = RewardTools.GetRewardText(reward);
        GoldPackage_Count.text = RewardTools.GetRewardCount(reward).ToString();
    }
}
