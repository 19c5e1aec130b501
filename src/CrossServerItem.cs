/*
 * Drives an entry widget for the cross-server activity. It shows the activity title and a state
 * text followed by a countdown, and clicking it opens the cross-server screen. The countdown
 * restarts from the manager's CountDowm on every enable and whenever the activity update event
 * fires. Update then lowers it each frame by RealTime's delta until it reaches zero.
 */
using System;
using UnityEngine;
public class CrossServerItem : MonoBehaviour {

    public UILabel title;
    public UILabel EventTime;
    public UILabel EventName;

    /// <summary>
    /// Prefix for the countdown text. Only InitCrossServerItem sets it, so it stays empty until
    /// that method runs.
    /// </summary>
    private string ActivityState = string.Empty;

    bool StartCountDown = false;
    float CountDown;

    Color Green = new Color(155 / 255.0f,255 / 255.0f ,124 /255.0f,1);
    Color red = new Color(255 / 255.0f,83 / 255.0f, 83 / 255.0f, 1);

    private void OnEnable() {
        title.text = ExlDataMgr.GetText(2703);
        EventName.text = ExlDataMgr.GetText(2000421);
        Game.Instance.OnS2CCrossWorldActivityUpdateEve += InitCountDown;
        InitCountDown();
    }

    private void OnDisable() {
        Game.Instance.OnS2CCrossWorldActivityUpdateEve -= InitCountDown;
    }

    /// <summary>
    /// Chooses the prefix and color from the manager's CrossState. Only Closed writes the label
    /// here, because Update skips the label while Closed. Start is green and every other state red.
    /// </summary>
    public void InitCrossServerItem() {
        if(Game.CrossServerMgr.CrossState == MeleeActivityEnum.Closed) {
            ActivityState = ExlDataMgr.GetText(2000423);
            EventTime.text = ActivityState;
        }

        if(Game.CrossServerMgr.CrossState == MeleeActivityEnum.show) {
            ActivityState = ExlDataMgr.GetText(2698);
        }

        if(Game.CrossServerMgr.CrossState == MeleeActivityEnum.Start) {
            ActivityState = ExlDataMgr.GetText(2699);
        }

        if(Game.CrossServerMgr.CrossState == MeleeActivityEnum.End) {
            ActivityState = ExlDataMgr.GetText(2000422);
        }
        if(Game.CrossServerMgr.CrossState == MeleeActivityEnum.Start) {
            EventTime.color = Green;
        }else {
            EventTime.color = red;
        }
    }

    public void OnClick(){
        Game.CrossServerMgr.OpenCrossServerUI(false);
    }

    /// <summary>
    /// Runs on enable and on each activity update, restarting the countdown from the manager's
    /// value.
    /// </summary>
    void InitCountDown() {
        StartCountDown = true;
        CountDown = Game.CrossServerMgr.CountDowm;
    }

    void Update() {
        if(StartCountDown) {
            // The cast truncates, e.g. 90.7 shows 90 seconds, and a value just below zero shows 0
            // on the last frame before ticking stops.
            CountDown -= RealTime.deltaTime;
            // While Closed the label keeps the fixed text from InitCrossServerItem.
            if(Game.CrossServerMgr != null && Game.CrossServerMgr.CrossState != MeleeActivityEnum.Closed) {
                EventTime.text = ActivityState + " " + DateTimeExtend.ToSmartTimeFormatString((int)CountDown);
            }

            if(CountDown <= 0) {
                StartCountDown = false;
            }
        }
    }
}
