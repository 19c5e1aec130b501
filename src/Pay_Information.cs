/*
 * Backs the pay information window: Update copies slider_index into the slider every frame, and
 * Btn_CloseWindow closes UI window 0 only when the prefab reference is set.
 */
using UnityEngine;
using net_pb;

public class Pay_Information : ComponentBase
{
    public GameObject Pay_InformationPrefabs;
    public UILabel GetMoreMoney;
    public UILabel LevelforMoney;
    public UISlider slider;

	private float slider_index;  

    private int moneycount;
    // Use this for initialization
    void Start()
    {
    }
    void Update()
    {
        slider.value = slider_index;
    }

    private void GetGold_ClientRoleInfo()
    {
        // Truncates the role's total charged gold to int before passing it on.
        moneycount = (int)Singleton<Game>.Instance.ClientRoleInfo.total_charge_gold;
        GetGoldForLevel(moneycount);
    }
    private void GetGoldForLevel(int goldcount)
    {

    }
    public void Btn_CloseWindow()
    {
        if (Pay_InformationPrefabs != null)
        {
            WorldUIMain.Instance.CloseUIWindow(0);         
        }
    }
}
