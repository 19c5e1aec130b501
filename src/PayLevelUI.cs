/*
 * Shows the level reached for a pay chest in its own panel, opened by a static call after all
 * other UI panels are closed.
 */
using net_pb;
using UnityEngine;
public class PayLevelUI : ComponentBase
{
    public UILabel levelCount;
    public UILabel LevelLab;
    void Start()
    {
    }
    private void InitItemList(S2CGotPayChest GotPayChest)
    {
        levelCount.text = GotPayChest.level.ToString();
        LevelLab.text= GotPayChest.level.ToString();
    }


    /// <summary>
    /// Returns silently when the prefab window cannot be opened; otherwise both labels get the same
    /// level number.
    /// </summary>
    public static void OpenRewardPanelList(S2CGotPayChest GotPayChest)
    {
        WorldUIMain.Instance.CloseAllUIPanel();
        ComponentBase basePanel = WorldUIMain.Instance.OpenUIWindowBase("Prefabs/Pay/PayLevelUI");
        if (basePanel == null)
            return;
        PayLevelUI panel = (PayLevelUI)basePanel;
        panel.InitItemList(GotPayChest);
    }
}
