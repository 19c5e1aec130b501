/*
 * Switches one daily reward entry between an inactive look and an active look by recoloring its
 * sprites, label and texture. Every widget is checked for null, so any of them can be left
 * unassigned.
 */
using UnityEngine;

public class PayGetDayItemControl : MonoBehaviour
{
    public UISprite DaySpr;
    public UILabel DayLab;
    public UISprite DayBgSpr1;
    public UISprite DayBgSpr2;
    public UISprite DayBgKuangSpr1;
    public UITexture DayBgKuangSpr2;
    public UISprite Bg;
    public UISprite BgLine1;
    public UISprite BgLine2;


    /// <summary>
    /// In the inactive branch most widgets get the same grey, both lines turn black, and the
    /// label's effect color matches its text color. The active branch restores white text with a
    /// separate effect color and gives each background its own tint.
    /// </summary>
    public void SetIsActive(bool active)
    {
        if (!active)
        {
            if (DaySpr != null)
            {
                DaySpr.color = new Color(0.5647059f, 0.5647059f, 0.5647059f);
            }
            if (DayLab != null)
            {
                DayLab.color = new Color(0.5647059f, 0.5647059f, 0.5647059f);
                DayLab.effectColor = new Color(0.5647059f, 0.5647059f, 0.5647059f);
            }
            if (DayBgSpr1 != null)
            {
                DayBgSpr1.color = new Color(0.5647059f, 0.5647059f, 0.5647059f);
            }

            if (DayBgSpr2 != null)
            {
                DayBgSpr2.color = new Color(0.5647059f, 0.5647059f, 0.5647059f);
            }

            if (DayBgKuangSpr1 != null)
            {
                DayBgKuangSpr1.color = new Color(0.5647059f, 0.5647059f, 0.5647059f);
            }
            if (DayBgKuangSpr2 != null)
            {
                // This texture keeps the same alpha, 0.5098039, in both states, so only its RGB
                // changes.
                DayBgKuangSpr2.color = new Color(0.5647059f, 0.5647059f, 0.5647059f,0.5098039f);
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
        }
        else
        {

            if (DaySpr != null)
            {
                DaySpr.color = new Color(1f, 1f, 1f);
            }
            if (DayLab != null)
            {
                DayLab.color = new Color(1f, 1f, 1f);
                // effectColor is the NGUI label's outline or shadow color; here it differs from
                // the text color, unlike in the inactive state.
                DayLab.effectColor = new Color(1f, 0.5843137f, 0.09803922f);
            }
            if (DayBgSpr1 != null)
            {
                DayBgSpr1.color = new Color(0.3764706f, 0.5725491f, 0.7764706f);
            }

            if (DayBgSpr2 != null)
            {
                DayBgSpr2.color = new Color(0.1254902f, 0.3137255f, 0.5803922f);
            }

            if (DayBgKuangSpr1 != null)
            {
                DayBgKuangSpr1.color = new Color(0.1254902f, 0.3137255f, 0.5803922f);
            }
            if (DayBgKuangSpr2 != null)
            {
                DayBgKuangSpr2.color = new Color(0.04313726f, 0.3647059f, 0.7490196f, 0.5098039f);
            }
            if (Bg != null)
            {
                // Bg and both lines use the same active values as the matching fields in the gold,
                // item and plane controls, so those entries share one highlight look.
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
        }
    }
}
