/*
 * Fades all child widgets of this object. ShowUI makes them opaque, then after
 * m_KeepVisableInterval seconds Update tweens them to transparent over m_FadeOutInterval. onClicks
 * hides them at once instead. When every started tween has finished, the object receives a
 * TweenColorEnd message.
 */
using UnityEngine;

public class UIFade : MonoBehaviour {
    private int m_AllWidgetCnt = 0;
    private int _CountShowWndNum = 0;
    private float _VisiableTime = 0f;
    private bool _Disvisiable = false;
    public float m_FadeOutInterval = 3f;
    public float m_FadeInInterval = 1f;
    public float m_KeepVisableInterval = 2f;

    /// <summary>
    /// Sets each widget's alpha to sa, then tweens it to ea; _CountShowWndNum counts the tweens
    /// still to finish.
    /// </summary>
    private void BeginAlphaObj_bw(float sa, float ea, float duration) {
        UIWidget[] widgets = this.gameObject.GetComponentsInChildren<UIWidget>();
        _CountShowWndNum = widgets.Length;
        foreach (UIWidget widget in widgets) {
            Color sc = widget.color;
            sc.a = sa;
            widget.color = sc;
            Color c = widget.color;
            c.a = ea;
            TweenColor tc = TweenColor.Begin(widget.gameObject,duration, c);
            tc.callWhenFinished = "WndFinishTweenColor_bw";
            tc.eventReceiver = this.gameObject;
        }
    }
    /// <summary>
    /// With no widgets the count starts at 0 and no tween calls back, so TweenColorEnd is not sent.
    /// </summary>
    private void WndFinishTweenColor_bw(TweenColor tc) {
        _CountShowWndNum -= 1;
        if (_CountShowWndNum <= 0) {
            this.gameObject.SendMessage("TweenColorEnd", SendMessageOptions.DontRequireReceiver);
        }
    }

    void Update() {
        if (_Disvisiable) {
            _VisiableTime -= Time.deltaTime;
            if (_VisiableTime <= 0) {
                BeginAlphaObj_bw(1f, 0f, m_FadeOutInterval);
                _Disvisiable = false;
            }
        }
    }

    public void ShowUI() {
        // A call while already visible only restarts the hold, e.g. a call 1.5 seconds into a 2
        // second hold resets it to 2.
        if (!_Disvisiable) {
            BeginAlphaObj_bw(1f, 1f, m_FadeInInterval);
        }
        _Disvisiable = true;
        _VisiableTime = m_KeepVisableInterval;
    }

    public void onClicks() {
        if (_Disvisiable) {
            // A zero duration snaps alpha to 0 and cancels the pending fade.
            BeginAlphaObj_bw(0, 0, 0);
            _Disvisiable = false;
        }
    }
}
