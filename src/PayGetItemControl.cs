/*
 * Gives a generic reward entry the same dimmed or highlighted background and line colors as the
 * other pay reward controls, skipping any unassigned sprite.
 */
using UnityEngine;
using Pay;

public class PayGetItemControl : MonoBehaviour
{
    public UISprite Bg;
    public UISprite BgLine1;
    public UISprite BgLine2;

    /// <summary>
    /// false gives a grey background and black lines; true applies the shared highlight colors.
    /// </summary>
    public void SetIsActive(bool active)
    {
        if (!active)
        {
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
        }
    }
}
