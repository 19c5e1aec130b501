/*
 * Stores a level number and shows it on a label after a localized prefix.
 */
using UnityEngine;

public class PirateFindLv : MonoBehaviour {
    [HideInInspector]
    public int Level;
    public UILabel LvLabel;

    public void InitPirateFindLv(int lv)
    {
        Level = lv;
        LvLabel.text = ExlDataMgr.GetText(2147) + lv;
    }

}
