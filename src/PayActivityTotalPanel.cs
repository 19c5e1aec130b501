/*
 * Shows the cumulative-recharge reward panel for one promotion and counts its remaining time down
 * on screen. Init adds the row's OverTime days to the promotion's begin date to get the end time.
 * It then sets the title and time labels and, for activity type 4, fills TotalPayTable with one
 * entry per TotalRecharge row. While isEnd is false, Update lowers the countdown by one second per
 * real second. resetPanel hides the panel and its entries.
 */
using UnityEngine;
using DateTimeExtend = System.DateTimeExtend;
using net_pb;
using System.Collections.Generic;

public class PayActivityTotalPanel : MonoBehaviour
{
    public GameObject TotalPayTable;//总元宝和达成子物体挂载的载体
    public UILabel TotalPayPanelTitle;//活动标题
    public UILabel TotalPayPanelTime;//活动时间
    private float TotalPayCDTime;//倒计时-------秒
    private UITexture TotalPayBtnTexture;//领取按钮
    private bool isEnd;
    #region 倒计时所需参数
    private float nexttime;
    private float delattime = 1;

    #endregion
    void Update()
    {
        if (isEnd == true)
            return;
        // Ticks at most once per real second. Because nexttime starts at 0, the first frame ticks
        // at once. The label is refreshed only while the remaining seconds stay above zero, so the
        // last value shown is 1 second.
        if (Time.realtimeSinceStartup > nexttime)
        {
            nexttime = Time.realtimeSinceStartup + delattime;
            TotalPayCDTime--;
            if (TotalPayCDTime > 0)
            {
                TotalPayPanelTime.text = ExlDataMgr.GetText(2699) + DateTimeExtend.ToDayHourMinuteSecondString((int)TotalPayCDTime);
            }
        }
    }

    /// <summary>
    /// 初始化进度奖励面板
    /// </summary>
    public void Init(int promotePayId, ExlRow line, S2CPromotePay tempPay)
    {
        if (line != null)
        {
            //----------------------展示界面角点
            gameObject.SetActive(true);
            //---------------------处理时间
            long date = 0;
            int time = (int)line.GetRowField(ExlField_PromotePayNew.OverTime);
            if (time != -1)
            {
                // The begin date is converted to server seconds and OverTime days are added; for
                // example, OverTime 3 adds 3 × 86400 = 259200 seconds. An OverTime of -1 skips
                // this block, leaving isEnd and the countdown at their earlier values.
                date = long.Parse(PayAcvitityList.endDateSeconds(tempPay.beginDate)) + time * 24 * 60 * 60;//-----取得活动结束时间
                // A positive gap between tempPay.overTime and the current server second sets isEnd
                // with a zero countdown. Otherwise, the countdown is the computed end minus the
                // current second.
                if ((tempPay.overTime) - (Game.GetServerTimeSeconds() / 1000) > 0)
                {
                    isEnd = true;
                    TotalPayCDTime = 0;
                }
                else
                {
                    isEnd = false;
                    TotalPayCDTime = (date - Game.GetServerTimeSeconds() / 1000);
                }
            }
            if (isEnd == true)
            {
                TotalPayPanelTitle.text = string.Empty;
            }
            else
            {
                TotalPayPanelTitle.text = ExlDataMgr.GetTranslation((string)line.GetRowField(ExlField_PromotePayNew.Header));//------取得标题
            }
            // Entries are built whether or not isEnd is set; only the title and time labels
            // differ.
            setPanelType(promotePayId, ExlField_PromotePayNew.GetPromoteId(promotePayId), tempPay);
        }
        // This check sits outside the null-row check, so with a null row only this label can
        // change, and only when isEnd was already true.
        if (isEnd == true)
        {
            TotalPayPanelTime.text = ExlDataMgr.GetText(2000422);
        }
    }

    private void setPanelType(int promotePayId, int activityType, S2CPromotePay promotePay)
    {
        // Only activity type 4 builds entries; other types leave the table as it is. Entries are
        // named Item000, Item001 and so on.
        if (activityType == 4)
        {
            int i = 0;
            List<ExlRow> list = ExlField_TotalRecharge.GetEntryListsByType(promotePayId);
            for (int j = 0; j < list.Count; j++)
            {
                PayActivityPanelEntry entry = PayActivityPanel.Instance.GetFreeItem(TotalPayTable);

                entry.gameObject.name = "Item" + string.Format("{0:d3}", i);
                entry.InitTotalPay(activityType, list[j], promotePay);

                i++;
            }
            // Lays the entries out and resets the scroll view to its start; this requires
            // TotalPayTable's parent to carry a UIScrollView.
            TotalPayTable.GetComponent<UITable>().Reposition();
            TotalPayTable.transform.parent.GetComponent<UIScrollView>().ResetPosition();
        }
     
    }
    /// <summary>
    /// 重置进度奖励面板
    /// </summary>
    public void resetPanel()
    {
        // Entries are only deactivated, not destroyed.
        gameObject.SetActive(false);
        for (int j = 0; j < TotalPayTable.transform.childCount; j++)
        {
            TotalPayTable.transform.GetChild(j).gameObject.SetActive(false);
        }
    }
}
