/*
 * Sets up an account screen according to Game.IsBind. Unbound accounts keep the create button and
 * get sign text 3104. Bound ones lose the create button, have the sign button moved to y -95, and
 * get text 3113.
 */
using UnityEngine;

public class LoginSwitch : MonoBehaviour
{
    public UIButton CreatAccountBtn;
    public UIButton SignBtn;
    public UILabel SignBtnLab;

    // Use this for initialization
    void Start()
    {
        InitLoginSwitch();
    }

    // Update is called once per frame
    void Update()
    {

    }

    void InitLoginSwitch()
    {
        if (Singleton<Game>.Instance.IsBind == 0)
        {
            SignBtnLab.text = ExlDataMgr.GetText(3104);
        }
        else
        {
            CreatAccountBtn.gameObject.SetActive(false);
            SignBtn.transform.localPosition = new Vector3(0, -95, 0);
            SignBtnLab.text = ExlDataMgr.GetText(3113);
        }
    }

    public void ClickCreatAccountBtn()
    {
        WorldUIMain.Instance.OpenUIWindowBase("Prefabs/LoginPrefab/LoginSubmit", 0);
    }

    /// <summary>
    /// An unbound account gets the warning window. A bound one is logged out: entered state
    /// cleared, local data cleared, a collection forced, the game reinitialized, a logout sent and
    /// the Login scene reloaded.
    /// </summary>
    public void ClickSignBtn()
    {
        if (Singleton<Game>.Instance.IsBind == 0)
        {
            WorldUIMain.Instance.OpenUIWindowBase("Prefabs/LoginPrefab/LoginWarning", 0);  
        }
        else
        {
            Singleton<Game>.Instance._EnterGamed = false;
            Singleton<Game>.Instance.ClearLocalData_bw();
            System.GC.Collect();
            Singleton<Game>.Instance.InitGame_bw();
            GameSendMsg.LoginOut();
            Application.LoadLevel("Login");
        }
    }
}
