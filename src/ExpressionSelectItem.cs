/*
 * One emoticon button: loads its texture from Textures/ems plus the res name, and a click appends
 * its Mark to the chat input through ExpressionSelectUI.
 */
using UnityEngine;

public class ExpressionSelectItem : MonoBehaviour
{
    public UITexture Emotion;

    [HideInInspector]
    public string Mark;
    ExpressionSelectUI SelectUI;
    public void initExpressionSelectItem(ExpressionSelectUI ui, string mark, string res)
    {
        SelectUI = ui;
        Mark = mark;
        Emotion.mainTexture = GameAssetCache.LoadTexture("Textures/ems/" + res, true);
    }

    void OnClick()
    {
        if (SelectUI != null)
        {
            SelectUI.AddInputValue(Mark);
        }
    }
}
