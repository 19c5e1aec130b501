/*
 * Shows a timed spend-promotion panel. Init reads the config row and the server data to decide
 * whether the event has ended, then sets the title and a countdown in seconds and fills the table
 * with one entry per reward row. Update lowers the countdown once per real-time second and shows
 * it until it reaches zero. resetPanel hides the panel and every child of the table.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

public class PayActivityConsumePanel : MonoBehaviour
{
    public GameObject ConsumeTable;
    public UILabel ConsumePanelTitle;
    public UILabel ConsumePanelTime;

    /// <summary>
    /// Seconds left in the event. The label only shows this value while it is above zero.
    /// </summary>
    private float ConsumeCDTime;

    private bool isEnd = false;

    /// <summary>
    /// The realtimeSinceStartup value at which Update next ticks. It starts at 0, so the first
    /// enabled frame ticks at once.
    /// </summary>
    private float nexttime;

    private float delattime = 1f;

    public void Init(int promotePayId, ExlRow line, net_pb.S2CPromotePay tempPay)
    {
        if (tempPay.promotePayId != 0)
        {
            gameObject.SetActive(true);

            if (line != null)
            {
                long overtime = 0;
                // A value of -1 skips the countdown block, so isEnd and ConsumeCDTime keep
                // whatever values they already had.
                int overday = (int)line.GetRowField(ExlField_PromotePayNew.OverTime);
                if (overday != -1)
                {
                    // The end time is the begin date in seconds plus whole days; for example, 3
                    // days adds 259200 seconds.
                    overtime = long.Parse(PayAcvitityList.endDateSeconds(tempPay.beginDate)) + overday * 24 * 60 * 60;
                    if (tempPay.overTime - Game.GetServerTimeSeconds() / 1000 > 0)
                    {
                        isEnd = true;
                        ConsumeCDTime = 0f;
                    }
                    else
                    {
                        isEnd = false;
                        ConsumeCDTime = overtime - Game.GetServerTimeSeconds() / 1000;
                    }
                }
                if (isEnd)
                {
                    ConsumePanelTitle.text = string.Empty;
                }
                else
                {
                    ConsumePanelTitle.text = ExlDataMgr.GetTranslation((string)line.GetRowField(ExlField_PromotePayNew.Header));
                }
                setPanelType(promotePayId, ExlField_PromotePayNew.GetPromoteId(promotePayId), tempPay);
            }
        }
        // This check runs even when tempPay has no id, so an ended state set earlier still shows
        // the ended text.
        if (isEnd)
        {
            ConsumePanelTime.text = ExlDataMgr.GetText(2000422); //活动已结束
        }
    }

    void Update()
    {
        if (isEnd)
        {
            return;
        }
        if (Time.realtimeSinceStartup > nexttime)
        {
            nexttime = Time.realtimeSinceStartup + delattime;
            // Drops by exactly one per tick, however long the gap between frames was.
            ConsumeCDTime--;
            if (ConsumeCDTime > 0)
            {
                ConsumePanelTime.text = ExlDataMgr.GetText(2699) + DateTimeExtend.ToDayHourMinuteSecondString((int)ConsumeCDTime);
            }
        }
    }

    void setPanelType(int promotePayId, int activityType, net_pb.S2CPromotePay promotePay)
    {
        // Only type 2 builds entries; any other type leaves the table unchanged.
        if (activityType == 2)
        {
            int i = 0;
            List<ExlRow> ExlList = ExlField_TotalCost.GetEntryListsByType(promotePayId);
            for (int ii = 0; ii < ExlList.Count; ii++)
            {
                PayActivityPanelEntry lt = PayActivityPanel.Instance.GetFreeItem(ConsumeTable);
                // The index is zero-padded so that names such as Item002 and Item010 keep row
                // order when compared as text.
                lt.name = "Item" + string.Format("{0:d3}", i);
                lt.InitConsume(activityType, ExlList[ii], promotePay, isEnd);
                i++;
            }
            ConsumeTable.GetComponent<UITable>().Reposition();
            // This expects the table's parent to hold the scroll view. It resets after Reposition
            // so the view matches the new layout.
            ConsumeTable.transform.parent.GetComponent<UIScrollView>().ResetPosition();
        }
    }

    public void resetPanel()
    {
        gameObject.SetActive(false);
        for (int i = 0; i < ConsumeTable.transform.childCount; i++)
        {
            ConsumeTable.transform.GetChild(i).gameObject.SetActive(false);
        }
    }
}
