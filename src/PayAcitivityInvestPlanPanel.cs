/*
 * Shows a growth-fund promotion with its buy button. Init makes the panel visible, hides the
 * button when condValue is 1, and reads the gold cost from the row. For activity type 3, it also
 * fills InvestTable with one item per growth-fund row. Buying checks gold, may ask for
 * confirmation, then shows a loading indicator and sends the buy request. A later promote-pay
 * event hides the button once a type 3 promotion reports condValue 1.
 */
using UnityEngine;
using System.Collections.Generic;

public class PayAcitivityInvestPlanPanel : MonoBehaviour
{

    public GameObject InvestTable;
    public GameObject FunBtn;
    public UILabel FunBtnMontyLab;
    int GoldCost = 0;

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
        // Only hides the button; nothing here shows it again.
        if(ExlField_PromotePayNew.GetPromoteId(promotePay.promotePayId) == 3 && promotePay.condValue ==1)
        {
            FunBtn.SetActive(false);
        }
    }

    public void Init(int promotePayId, ExlRow line,net_pb.S2CPromotePay tempPay)
    {
        gameObject.SetActive(true);

		if(tempPay.condValue ==1)
		{
			FunBtn.gameObject.SetActive(false);
		}
		else
		{
			FunBtn.gameObject.SetActive(true);
		}

        //更新状态
        if (line != null)
        {
            // If line is null, GoldCost keeps the value from the previous Init and the table is
            // not filled.
            GoldCost = (int)line.GetRowField(ExlField_PromotePayNew.GrowthCost);
            FunBtnMontyLab.text = GoldCost + string.Empty;
            setPanelType(promotePayId, ExlField_PromotePayNew.GetPromoteId(promotePayId),tempPay);
        }
    }

    void setPanelType(int promotePayId, int activityType, net_pb.S2CPromotePay promotePay)
    {
        if (activityType == 3)
        {
            int i = 0;
            List<ExlRow> lines = ExlField_GrowthFund.GetEntryListsByType(promotePayId);
            for (int k = 0; k < lines.Count; k++)
            {
                var item = PayActivityPanel.Instance.GetFreeItem(InvestTable);
                // Items are named by position with three digits, for example Item000, Item001.
                item.gameObject.name = "Item" + string.Format("{0:d3}", i);
                item.InitGrowthFund(activityType, lines[k], promotePay);
                i++;
            }
            InvestTable.GetComponent<UITable>().Reposition();
            // Expects InvestTable's parent to carry a UIScrollView, which is reset after the
            // relayout so the list starts from its first item.
            InvestTable.transform.parent.GetComponent<UIScrollView>().ResetPosition();
        } 
    }

    public void OnClickInvestBtn()
    {
        // Not enough gold shows message -10100 and sends nothing.
        if (GoldCost > Singleton<Game>.Instance.ClientRoleInfo.gold)
        {

            Singleton<MessageTotalMgr>.Instance.PushMessage(-10100, false);
            return;
        }

        // A nonzero RoleData[209] routes the purchase through a confirmation dialog showing the
        // formatted cost; otherwise it goes straight to OnClickInvestBtn2.
        if (Singleton<Game>.Instance.RoleData[209] != 0)
        {
            MessageCase messageCase = new MessageCase();
            messageCase.Show(string.Format(ExlDataMgr.GetText(222), GameCoinUtil.ToQianFenHaoString(GoldCost)),
                        WorldUIMain.Instance.CenterCityUI, OnClickInvestBtn2, null, null, null, string.Empty);
        }
        else
        {
            OnClickInvestBtn2(null);
        }
    }

    void OnClickInvestBtn2(object obj)
    {
        LittleLoading.Open(20);
        GameSendMsg.C2SBuyInvestPromote();
    }

    public void OnClickToPayBtn()
    {
        WorldUIMain.Instance.OpenCommonUIPanelBase("Prefabs/Pay/PayUIS", 0);

        AudioClip audioClip = GameAssetCache.LoadAudioClip("Musics/gnmusic/fsmail");
        BackSoundMgr.Instance.SoundRes.PlayOneShot(audioClip);
    }

    public void resetPanel()
    {
        gameObject.SetActive(false);
        // Items are deactivated, not destroyed.
        for (int i = 0; i < InvestTable.transform.childCount; i++)
        {
            InvestTable.transform.GetChild(i).gameObject.SetActive(false);
        }
    }
}
