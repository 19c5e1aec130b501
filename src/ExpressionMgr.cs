/*
 * Turns emoticon marks in an NGUI label into blank spaces, with an emoticon texture drawn over
 * each. TransformWithEmotion hides earlier icons, then for each ID repeatedly calls
 * TransformOneItem. That method splices one mark out of the text and calls SetPosition, which
 * places a pooled ExpressionUI from GetATexture at that character index. The pool is shared by
 * every label this instance handles, and an idle icon moves under whichever label needs it.
 */
using UnityEngine;
using System.Collections.Generic;

public class ExpressionMgr
{
    GameObject Child;
    List<ExpressionUI> expressionList = new List<ExpressionUI>();
    string ReplaceBlank = "     ";
    string StartReplaceItem = "[#";
    /// <summary>
    /// Five characters are cut for a one-digit mark such as "[#1#]", one more for each further digit.
    /// </summary>
    int ReplaceLength = 5;
    int faceWH = 24;
    
	/// <summary>
	/// Deactivates every active child of the label, so pooled icons become free for reuse.
	/// </summary>
	void HideEmotion(UILabel DesLabel)
    {
        for (int i = 0; i < DesLabel.transform.childCount; i++)
        {
            if (DesLabel.transform.GetChild(i).gameObject.activeSelf == true)
            {
                DesLabel.transform.GetChild(i).gameObject.SetActive(false);
            }
        }
    }
	public void TransformWithEmotion(UILabel label, bool ContainNextLine = true)
    {
        HideEmotion(label);
        // IDs 1 to 99; each one repeats until no match remains. Higher IDs go first, so "[#1"
        // cannot match inside "[#12".
        for (int k = 99; k >= 1; k--)
        {
            string replaceItem = StartReplaceItem + k;
            int ui;
            do
            {
                ui = TransformOneItem(label, replaceItem, k + "", ContainNextLine);
            } while (ui >= 0);
        }
    }    

    /// <summary>
    /// Returns the mark's index after replacing it, or -1 when none remains, which ends the
    /// caller's loop. If the five blanks would change the printed height, a newline is inserted
    /// before the mark and the split is recomputed, so the blank and its icon start the next line
    /// together.
    /// </summary>
    int TransformOneItem(UILabel label, string replaceItem, string res, bool ContainNextLine = true)
    {
        string str = label.text;
        int index = str.IndexOf(replaceItem);
        if (index < 0)
        {
            return index;
        }
        string s1 = str.Substring(0, index);
        string s2 = str.Substring(index + ReplaceLength + res.Length - 1);
        Vector2 v = NGUIText.CalculatePrintedSize(s1);
        Vector2 v1 = NGUIText.CalculatePrintedSize(s1 + ReplaceBlank);
        if (v.y != v1.y)
        {
            str = str.Insert(index, "\n");
            Debug.Log("OldIndex " + index);
            index = str.IndexOf(replaceItem);
            Debug.Log("NewIndex " + index);
            s1 = str.Substring(0, index);
            s2 = str.Substring(index + ReplaceLength + res.Length - 1);
        }
        str = s1 + ReplaceBlank + s2;
        label.text = str;

        SetPosition(label, index, res, ContainNextLine);
        return index;
    }
    /// <summary>
    /// With ContainNextLine false, a mark placed below y = -10 keeps its blanks but gets no icon.
    /// The texture path is Textures/ems/ followed by the ID.
    /// </summary>
    void SetPosition(UILabel label, int Position, string res, bool ContainNextLine = true)
    {
        Vector2 v = ExpressionPosition.CalculateSinglePosition(label, Position);
        if (v.y < -10f && ContainNextLine == false)
        {
            return;
        }
        ExpressionUI e = GetATexture(label);
        e.transform.localPosition = new Vector3(v.x, v.y, 0);
        e.Emotion.mainTexture = GameAssetCache.LoadTexture("Textures/ems/" + res, true, true, true, true, true);
    }
    /// <summary>
    /// Reuses the first pooled icon that is not null and inactive. Otherwise it instantiates the
    /// cached prefab, which is loaded once, and adds it to the pool.
    /// </summary>
    ExpressionUI GetATexture(UILabel parent)
    {
        for (int k = 0; k < expressionList.Count; k++)
        {
            if (expressionList[k] != null)
            {
                if (expressionList[k].gameObject.activeSelf==false)
                {
                    expressionList[k].gameObject.SetActive(true);
                    expressionList[k].transform.parent = parent.transform;
                    return expressionList[k];
                }
            }
        }
        if (Child == null)
        {
            Child = GameAssetCache.LoadPrefab("Prefabs/Expression/ExpressionUI", false, true, true) as GameObject;
        }        
        GameObject obj = NGUITools.AddChild(parent.gameObject, Child);
        ExpressionUI eUI = obj.GetComponentInChildren<ExpressionUI>();
        expressionList.Add(eUI);
        return eUI;
    }
}
