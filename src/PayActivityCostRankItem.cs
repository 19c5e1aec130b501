/*
 * Fills one row of the spending ranking with rank, name and amount. Odd indexes show the Back
 * stripe. The default index -1 (where -1 % 2 is -1, so no stripe) styles a header row with muted
 * text and a centred cost column.
 */
using UnityEngine;

public class PayActivityCostRankItem : MonoBehaviour
{
    public GameObject Back;
    public UILabel RankLabel;
    public UILabel NameLabel;
    public UILabel CostLabel;

    public void Init(string dec1, string dec2, string dec3, int index = -1)
    {
        RankLabel.text = dec1;
        NameLabel.text = dec2;
        CostLabel.text = dec3;

        Back.SetActive(index % 2 == 1);

        if (index == -1)
        {
            Color textColor = new Color(94 / 255.0f, 131 / 255.0f, 141 / 255.0f, 255 / 255.0f);

            RankLabel.color = textColor;
            NameLabel.color = textColor;
            CostLabel.color = textColor;
            CostLabel.pivot = UIWidget.Pivot.Center;
        }
    }
}
