/*
 * Toggles a gold reward entry between dimmed and highlighted colors, checking each widget for null
 * before touching it.
 */
using UnityEngine;

public class PayGetGoldControl : MonoBehaviour
{
    public UITexture GoldIcon;
    public UILabel GoldNumSpr;
    public UISprite Bg;
    public UISprite BgLine1;
    public UISprite BgLine2;
    public UILabel ChengLab;

    /// <summary>
    /// false blacks out the icon, the amount label and both lines, and greys the background and
    /// ChengLab. true restores white for the icon and both labels and applies the shared highlight
    /// colors to the background and lines. No state is kept, so the method can be called any number
    /// of times in either direction.
    /// </summary>
    public void SetIsActive(bool active)
    {
        if (!active)
        {
            if (GoldIcon != null)
            {
                GoldIcon.color = new Color(0f, 0f, 0f);
            }
            if (GoldNumSpr != null)
            {
                GoldNumSpr.color = new Color(0f, 0f, 0f);
            }
            if (Bg != null)
            {
                Bg.color = new Color(0.5647059f, 0.5647059f, 0.5647059f);
            }
            if (BgLine1 != null)
            {
                BgLine1.color = new Color(0f, 0f, 0f);
            }

            if (BgLine2 != null)
            {
                BgLine2.color = new Color(0f, 0f, 0f);
            }
            if (ChengLab != null)
            {
                ChengLab.color = new Color(0.5647059f, 0.5647059f, 0.5647059f);
            }
        }
        else
        {

            if (GoldIcon != null)
            {
                GoldIcon.color = new Color(1f, 1f, 1f);
            }
            if (GoldNumSpr != null)
            {
                GoldNumSpr.color = new Color(1f, 1f, 1f);
            }
            if (Bg != null)
            {
                Bg.color = new Color(0.6117647f, 0f, 0.1137255f);
            }
            if (BgLine1 != null)
            {
                BgLine1.color = new Color(1f, 0.2862745f, 0.509804f);
            }

            if (BgLine2 != null)
            {
                BgLine2.color = new Color(1f, 0.2862745f, 0.509804f);
            }
            if (ChengLab != null)
            {
                ChengLab.color = new Color(1f, 1f, 1f);
            }
        }
    }
}
