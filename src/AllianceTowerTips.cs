/*
 * Small popup that shows a title and a description; the static opener loads the window prefab and
 * fills its two labels, or does nothing if the window cannot be opened.
 */
using UnityEngine;

public class AllianceTowerTips : ComponentBase
{
    public UILabel TitleLab;
    public UILabel ContentLab;

    public void InitCommonMoreInfoUI(string title, string desc)
    {
        TitleLab.text = title;
        ContentLab.text = desc;
    }

    public static void OpenCommonMoreInfoUI(string title, string desc)
    {
        // The returned base is cast to AllianceTowerTips, so the prefab must carry that component.
        ComponentBase windows = WorldUIMain.Instance.OpenUIWindowBase("Prefabs/Alliance/AllianceTowerTips");
        if (windows == null)
        {
            return;
        }
        AllianceTowerTips allianceInfoUI = (AllianceTowerTips)windows;
        allianceInfoUI.InitCommonMoreInfoUI(title, desc);
    }
    public void CloseUIWindow()
    {
        WorldUIMain.Instance.CloseUIWindow();
    }
}
