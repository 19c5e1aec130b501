/*
 * Shows one spend-target reward box. Init works out a claim state from the reward's goal, the
 * progress reported by the server and whether the event has ended, and boxUpdate turns that state
 * into a texture, a tint and a glow. While enabled, the item listens for promotion updates and
 * reruns Init with its stored row and end flag when its reward id comes back. Clicking opens the
 * reward window in claim mode or preview mode, depending on the state.
 */
using UnityEngine;

public class PayActivityConsumeTatgetItem : MonoBehaviour
{
    public UILabel TargetLabel;
    public UITexture TargetBox;
    public GameObject Effect;
    private net_pb.S2CPromotePay curPromotePay = null;
    private ExlRow curLine;
    private const string OpendBox = "Textures/NewCommonIcons/TY-dakaibaoxiang";
    private const string ClosedBox = "Textures/NewCommonIcons/DB-baoxiang-gold";

    private int _tatgetPoint = -1;
    private int curId = -1;         //对应消耗表内的id
    /// <summary>
    /// Init sets -1 when the event has ended.
    /// </summary>
    private int curState = -1;      //奖励领取状态 0不可领取 1可领取 2已领取
    private bool curIsEnd = false;

    public int TatgetPoint { get { return _tatgetPoint; } }
    public int CurState { get { return curState; } }

    /// <summary>
    /// Paired with OnDisable, so a disabled item gets no updates and the handler is never added
    /// twice.
    /// </summary>
    void OnEnable()
    {
        Singleton<Game>.Instance.OnPromotePayEvt += promotePayUpdate;
    }

    void OnDisable()
    {
        Singleton<Game>.Instance.OnPromotePayEvt -= promotePayUpdate;
    }

    private void promotePayUpdate(net_pb.S2CPromotePay promotePay)
    {
        // Only promotions whose type id is 5 are handled, and this item's reward is found among
        // them by its id.
        if (ExlField_PromotePayNew.GetPromoteId(promotePay.promotePayId) == 5)
        {
            for (int ii = 0; ii < promotePay.rewards.Count; ii++)
            {
                if (promotePay.rewards[ii].rewardId == curId)
                {
                    Init(promotePay.rewards[ii], promotePay, curLine, curIsEnd);
                }
            }
        }
    }

    public void Init(net_pb.S2CPromotePayReward reward, net_pb.S2CPromotePay promotePay, ExlRow line, bool isEnd = false)
    {
        _tatgetPoint = ExlField_CostRank.GetGoalById(reward.rewardId);
        curId = reward.rewardId;
        curPromotePay = promotePay;
        curLine = line;
        curIsEnd = isEnd;
        TargetLabel.text = _tatgetPoint + string.Empty;
        if (isEnd)
        {
            curState = -1;
        }
        else if (reward.state == 0)
        {
            // Server state 0 is refined here. With a goal of 500 and a condValue of 620, the box
            // becomes claimable (1); with a condValue of 400, it stays at 0.
            if (promotePay.condValue >= _tatgetPoint)
            {
                curState = 1;
            }
            else
            {
                curState = 0;
            }
        }
        else
        {
            curState = reward.state;
        }
        boxUpdate();
    }

    void boxUpdate()
    {
        // The ended state and the not-reached state look the same: a dark closed box with no glow.
        if (curState == -1)
        {
            TargetBox.mainTexture = GameAssetCache.LoadTexture(ClosedBox);
            TargetBox.color = Color.black;
            Effect.SetActive(false);
        }
        else if (curState == 0)
        {
            TargetBox.mainTexture = GameAssetCache.LoadTexture(ClosedBox);
            TargetBox.color = Color.black;
            Effect.SetActive(false);
        }
        else if (curState == 1)
        {
            // Only the claimable state is drawn untinted, with the effect turned on.
            TargetBox.mainTexture = GameAssetCache.LoadTexture(ClosedBox);
            TargetBox.color = Color.white;
            Effect.SetActive(true);
        }
        else if (curState == 2)
        {
            TargetBox.mainTexture = GameAssetCache.LoadTexture(OpendBox);
            TargetBox.color = Color.black;
            Effect.SetActive(false);
        }
    }

    void OnClick()
    {
        // The first argument is true only for a claimable box. The claimed case passes an extra
        // true, and every other state passes neither.
        if (curState == 1)//领取
        {
            ComponentBase crt = WorldUIMain.Instance.OpenWindowsBase("Prefabs/ActiveDaily/ActiveDailyReward", false);
            ((ActiveDailyReward)crt).InitPromotePayReward(true, curLine);
        }
        else
        {
            ComponentBase crt = WorldUIMain.Instance.OpenWindowsBase("Prefabs/ActiveDaily/ActiveDailyReward", false);
            if (curState == 2)
            {
                ((ActiveDailyReward)crt).InitPromotePayReward(false, curLine,true);
            }
            else
            {
                ((ActiveDailyReward)crt).InitPromotePayReward(false, curLine);
            }            
        }
    }
}
