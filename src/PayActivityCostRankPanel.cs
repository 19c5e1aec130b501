/*
 * Shows a spending ranking for one promotion. Init stores the id and sends a request behind a
 * loading overlay; when the reply is in Game.PayMsg.CostRank, the Game event calls RankUpdate.
 * RankUpdate fills the player's own row and refreshes a recycled list through UIWrapContentHelper,
 * which calls UpdateItem for each row it renders. Every row reads the shared ranking list by
 * index.
 */
using UnityEngine;

public class PayActivityCostRankPanel : ComponentBase
{
    public GameObject ListTable;
    public UILabel MyRankLabel;
    public UILabel MyNameLabel;
    public UILabel MyCostLabel;

    private int curPromotePayId = 0;

    private UIWrapContent wrapContent;
    private UIWrapContentHelper WrapContentHelper;

    private void OnEnable()
    {
        // Subscribed only while enabled, so replies that arrive while the panel is hidden do not
        // update it.
        Game.Instance.OnPromotePayCostRankListEvt += new Game.OnPromotePayCostRankList(RankUpdate);
    }

    private void OnDisable()
    {
        // Removing a newly created delegate works because delegates compare equal by target and
        // method.
        Game.Instance.OnPromotePayCostRankListEvt -= new Game.OnPromotePayCostRankList(RankUpdate);
    }

    private void Awake()
    {
        if (wrapContent == null)
        {
            wrapContent = ListTable.GetComponent<UIWrapContent>();
        }

        WrapContentHelper = UIWrapContentHelper.Create(wrapContent);
        // The helper raises OnRenderEvent for each row it recycles, and UpdateItem fills that row.
        WrapContentHelper.OnRenderEvent += new UIWrapContentHelper.UIWrapContentRenderDelegate(UpdateItem);
    }

    public void Init(int promotePayId)
    {
        curPromotePayId = promotePayId;

        // The overlay opened here is closed in RankUpdate when the ranking event fires.
        LittleLoading.Open(20f);
        GameSendMsg.C2SPayActivityCostRankList(promotePayId);
    }

    private void RankUpdate()
    {
        LittleLoading.Close();


        // A missing selfData shows 0, and a selfRank of 0 shows "10000+".
        MyCostLabel.text = (Game.PayMsg.CostRank.selfData != null) ? Game.PayMsg.CostRank.selfData.value + "" : "0";
        MyRankLabel.text = (Game.PayMsg.CostRank.selfRank != 0) ? Game.PayMsg.CostRank.selfRank + "" : "10000+";
        MyNameLabel.text = Game.Instance.ClientRoleInfo.city_name;

        WrapContentHelper.ResetScroll();
        WrapContentHelper.Refresh(Game.PayMsg.CostRank.ranking.Count, 2.0f, 3.0f);
    }

    private void UpdateItem(GameObject obj, int realIndex)
    {
        // Abs turns a negative realIndex into its positive form, so -3 reads ranking entry 3.
        int curIndex = (int)(Mathf.Abs(realIndex));
        SetRankList2(obj, curIndex);
    }

    private void SetRankList2(GameObject go, int index)
    {
        // Rows past the end of the ranking, or with null entries, keep their previous content.
        if (Game.PayMsg.CostRank.ranking.Count <= index)
        {
            return;
        }

        if (Game.PayMsg.CostRank.ranking[index] != null)
        {
            net_pb.PBRanker ranker = Game.PayMsg.CostRank.ranking[index];
            PayActivityCostRankItem item = go.GetComponent<PayActivityCostRankItem>();
            // An alliance tag is placed in parentheses before the name; tag ABC and name Role give
            // "(ABC)Role".
            string name = string.IsNullOrEmpty(ranker.aliance_tag) ? ranker.role_name : "(" + ranker.aliance_tag + ")" + ranker.role_name;

            // The rank shown is index + 1, and index also drives the row stripe.
            item.Init((index + 1) + "", name, ranker.value + "", index);
        }
    }

    public void OnClickUpdateBtn()
    {
        LittleLoading.Open(20f);
        GameSendMsg.C2SPayActivityCostRankList(curPromotePayId);
    }
}
