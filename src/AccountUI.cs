/*
 * Runs the account window that shows whether the player's account is bound. On enable it
 * subscribes to the game's bind-account event, opens a loading indicator and asks the server for
 * bind info. The reply arrives in setBindBtnState, which closes the indicator and then either sets
 * the bind button or closes the window.
 */
using UnityEngine;

public class AccountUI : MonoBehaviour {

    #region 脚本中定义的属性
    public UIButton bindBtn;

    #endregion


    void OnEnable()
    {
        Singleton<Game>.Instance.OnBindAccountEvent += setBindBtnState;
        LittleLoading.Open(999);
        GameSendMsg.C2SGetBindInfo();
    }

    void OnDisable()
    {
        Singleton<Game>.Instance.OnBindAccountEvent -= setBindBtnState;
    }

	// Use this for initialization
	void Start () {
	
	}

    //////绑定玩家账号
    public void setBindBtnState(int isBind) {
        LittleLoading.Close();
        if (bindBtn != null) {
            // A positive value disables the bind button, zero enables it and a negative value
            // closes the window. With no bindBtn assigned, only the loading indicator is closed.
            if (isBind > 0)
            {
                bindBtn.isEnabled = false;
            }
            else if(isBind==0) {
                bindBtn.isEnabled = true;
            }
            else if (isBind < 0) {
                ClickCloseBtn();
            }
        }

    }

    //点击绑定
    public void ClickBindAccount() {
       WorldUIMain.Instance.OpenWindowsBase("Prefabs/Pay/AccountUI_bing");
    }

    //点击切换账号
    public void ClickSwitchAccount() {
        Debug.Log("点击切换");
    }

    public void ClickNewGame() {

    }

    //关闭窗口
    public void ClickCloseBtn(){

        WorldUIMain.Instance.CloseWindowsBase();
        
    }

}
