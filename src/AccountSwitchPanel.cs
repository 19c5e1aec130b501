/*
 * Runs an account-switch panel that signs the player into Facebook or Twitter through the SDK and
 * asks the server to switch to the account bound to that login. A switch click records the bind
 * type. Depending on where the panel was opened, it then either hands off to the login screen's
 * re-login or starts an SDK logout and login. On success the SDK callback stores the tokens on the
 * Game singleton and sends the switch request. The server reply comes back through accountSwitch,
 * which sets state and shows the warning window; confirming then either closes it or wipes local
 * data and reloads the Login scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using net_pb;
using BattleWarShip;
using TwitterKit.Unity;
using BattleWarShip.SDK;
using LitJson;

public class AccountSwitchPanel : ComponentBase
{
    public UILabel WarningDesLab;
    public GameObject WarningWindows;
    public GameObject NormalBtns;
    public GameObject ToBindBtn;

    //4:FB, 5:Twitter
    private int curBindType = 0;//当前绑定类型
    /// <summary>
    /// Bind type codes sent as the first argument of C2SAccountSwitch. curBindType holds one of
    /// them after a switch click and is 0 before that, in which case OnClickOKBtn does nothing and
    /// OnClickSingleOKBind leaves both bind flags unchanged.
    /// </summary>
    private const int FACEBOOKBINDTYPE = 4;
    private const int TWITTERBINDTYPE = 5;
    /// <summary>
    /// Set by Init; any value other than 0 or 1 makes the switch clicks and the close button do
    /// nothing.
    /// </summary>
    private int curOpenFlag;//打开登录窗口方式 0：游戏内打开 1：登录界面打开
    /// <summary>
    /// Set to 1 by a reply with result 1 and to 0 by any other reply; OnClickSingleOKBind uses it
    /// to choose between closing the window and restarting into the Login scene.
    /// </summary>
    private int state;

    void OnEnable()
    {
        // Subscribing here and unsubscribing in OnDisable keeps one handler while the panel is
        // enabled, so replies are not handled twice and never reach a disabled panel.
        Singleton<Game>.Instance.OnS2CAccountSwitchEvent += accountSwitch;
    }

    void OnDisable()
    {
        Singleton<Game>.Instance.OnS2CAccountSwitchEvent -= accountSwitch;
    }

    public void Init(int openFlag = 0)
    {
        // Call before the player uses the panel; the default 0 is the in-game mode.
        this.curOpenFlag = openFlag;
    }

    private void accountSwitch(S2CAccountChange info)
    {
        // Closes the loading indicator opened before the switch request was sent.
        LittleLoading.Close();
        // Any result other than 1 counts as invalid info. Both branches show the single-button
        // group, and only the text and state differ.
        if (info.result==1)
        {
            //绑定
            state = 1;
            WarningWindows.SetActive(true);
            // Text entry 2000307 is a format string filled with the found account's server name,
            // role name and role level.
            WarningDesLab.text = string.Format(ExlDataMgr.GetText(2000307), info.serverName, info.roleName, info.roleLevel);
            NormalBtns.SetActive(false);
            ToBindBtn.SetActive(true);
        }
        else
        {
            //信息有误 只有确定按钮
            state = 0;
            WarningWindows.SetActive(true);
            WarningDesLab.text = string.Format(ExlDataMgr.GetText(2000308));
            NormalBtns.SetActive(false);
            ToBindBtn.SetActive(true);
        }
    }

    public void OnClickSwitchAccount()
    {
        curBindType = FACEBOOKBINDTYPE;
        GameDebug.Log("--------switchpanel 切换账号--curOpenFlag==" + curOpenFlag, "MyDebug=");
        // On the login screen the switch is left to LoginMain's re-login, and none of the SDK
        // calls below run.
        if (curOpenFlag == 1)
        {
            if (LoginMain.Instance != null)
            {
                //登录成功后，清理缓存，执行新角色登录操作
                LoginMain.Instance.ReLoginInvalidToken();
            }
        }
        else if (curOpenFlag == 0)
        {
            // A binding on either platform counts, so a Twitter binding alone also allows a
            // Facebook switch; both flags are strings compared to "1".
            if (Singleton<Game>.Instance.FaceBookIsBind.Equals("1") ||
                Singleton<Game>.Instance.TwitterIsBind.Equals("1"))
            {
                // When isTestBuy is true, no SDK login runs, and a fixed user id with an empty
                // token goes straight to the server.
                if (SdkforWin.isTestBuy == false)
                {
                    if (SpecialWarShips_SDK.Instance != null)
                    {
                        // Logging out first forces a fresh login, whose result comes back through
                        // LoginSuccess or LoginFail.
                        SpecialWarShips_SDK.Instance.LogOutFB();
                        SpecialWarShips_SDK.Instance.LoginGameBySDK(LoginSuccess, LoginFail, null);
                    }
                }
                else
                {
                    GameSendMsg.C2SAccountSwitch(4, "userId105", string.Empty);
                }
            }
            else
            {
                //没有绑定，提醒一下
                WarningWindows.SetActive(true);
                // Unbound: show the two-button group instead of the single confirm button.
                WarningDesLab.text = ExlDataMgr.GetText(2000306);
                NormalBtns.SetActive(true);
                ToBindBtn.SetActive(false);
            }
        }
    }

    /// <summary>
    /// 切换twitter账号
    /// </summary>
    public void OnClickSwitchTwitterAccount()
    {
        curBindType = TWITTERBINDTYPE;
        GameDebug.Log("--------switchpanel 切换账号 ttwitter--curOpenFlag==" + curOpenFlag, "MyDebug=");
        if (curOpenFlag == 1)
        {
            if (LoginMain.Instance != null)
            {
                //登录成功后，清理缓存，执行新角色登录操作
                LoginMain.Instance.ReLoginInvalidToken();
            }
        }
        else if (curOpenFlag == 0)
        {
            // Same check as the Facebook path, so a Facebook binding alone also lets the Twitter
            // switch proceed.
            if (Singleton<Game>.Instance.TwitterIsBind.Equals("1") ||
                Singleton<Game>.Instance.FaceBookIsBind.Equals("1"))
            {
                GameDebug.Log("------------开始绑定twitter-------------", "MyDebug=");
                if (SdkforWin.isTestBuy == false)
                {
                    SpecialWarShips_SDK.Instance.TwitterLogout();
                    SpecialWarShips_SDK.Instance.StartTwitterLogin(TwitterLoginSuccess, TwitterLoginFail);
                }
                else
                {
                    // Unlike the Facebook test path, this opens the loading indicator before
                    // sending.
                    LittleLoading.Open(3);
                    GameSendMsg.C2SAccountSwitch(5, "userId118", "accountToken");
                }
            }
            else
            {
                //没有绑定，提醒一下
                WarningWindows.SetActive(true);
                WarningDesLab.text = ExlDataMgr.GetText(2000306);
                NormalBtns.SetActive(true);
                ToBindBtn.SetActive(false);
            }
        }
    }
    private void LoginSuccess(string accountToken, string userId)
    {
        // The fetch time is stored as the server time divided by 1000 and truncated to int.
        Singleton<Game>.Instance.FBTokenGetTime = (int)(Game.GetServerTimeSeconds() / 1000);
        Singleton<Game>.Instance.FBAccountToken = accountToken;
        Singleton<Game>.Instance.FBAccountUserId = userId;
        // The indicator stays open until accountSwitch closes it when the server replies.
        LittleLoading.Open(3);
        GameSendMsg.C2SAccountSwitch(FACEBOOKBINDTYPE, userId, accountToken);
    }

    /// <summary>
    /// Only logs, so the panel stays as it was and no request is sent.
    /// </summary>
    void LoginFail()
    {
        GameDebug.Log("------------登录失败-------------", "MyDebug=");
    }

    private void TwitterLoginSuccess(TwitterSession session)
    {
        // Concatenating with an empty string turns the session id into a string.
        string twitterUserId = string.Concat(session.id, string.Empty);
        Singleton<Game>.Instance.TwitterTokenGetTime = (int)(Game.GetServerTimeSeconds() / 1000);
        Singleton<Game>.Instance.TwitterAccountToken = session.authToken.token;
        Singleton<Game>.Instance.TwitterTokenSecret = session.authToken.secret;
        Singleton<Game>.Instance.TwitterAccountUId = twitterUserId;
        LittleLoading.Open(3);
        // Twitter needs both token and secret, so they go into one JSON string as the third
        // argument, shaped like {"token":...,"tokenSecret":...}.
        JsonData tokenData = new JsonData();
        tokenData["token"] = session.authToken.token;
        tokenData["tokenSecret"] = session.authToken.secret;
        GameSendMsg.C2SAccountSwitch(TWITTERBINDTYPE, twitterUserId, tokenData.ToJson());
    }

    private void TwitterLoginFail(ApiError error)
    {
        GameDebug.Log("------------绑定twitter失败,,==" + error.code + ", error ==" + error.message, "MyDebug=");
    }

    /// <summary>
    /// 点击单个按钮，确定绑定信息
    /// </summary>
    public void OnClickSingleOKBind()
    {
        // State 0 means the reply reported invalid info, so confirming only closes the window.
        if (state == 0)
        {
            CloseWindows();
        }
        else
        {
            //切换其他信息，需要重启游戏
            if (curBindType == FACEBOOKBINDTYPE)
            {
                // Marks the chosen platform bound and the other unbound before the restart.
                Singleton<Game>.Instance.FaceBookIsBind = "1";
                Singleton<Game>.Instance.TwitterIsBind = "0";
            }
            else if (curBindType == TWITTERBINDTYPE)
            {
                Singleton<Game>.Instance.TwitterIsBind = "1";
                Singleton<Game>.Instance.FaceBookIsBind = "0";
            }
            // Auth type, entered-game flag and local data are cleared, and the game is
            // reinitialised before Login loads, so the restart carries no state from the old
            // account.
            Singleton<Game>.Instance.AuthType = 0;
            Singleton<Game>.Instance._EnterGamed = false;
            Singleton<Game>.Instance.ClearLocalData_bw();
            System.GC.Collect();
            Singleton<Game>.Instance.InitGame_bw();
            Singleton<Game>.Instance.IsOnClickSwtichServer = false;
            // Both flags are set before LoadScene, so they are already in place when the Login
            // scene starts.
            Singleton<Game>.Instance.IsOnClickFBAccount = true;
            SceneManager.LoadScene("Login");
        }
    }


    public void OnClickOKBtn()
    {
        // Repeats the logout and login for the platform of the last switch click.
        if (curBindType == FACEBOOKBINDTYPE)
        {
            SpecialWarShips_SDK.Instance.LogOutFB();
            SpecialWarShips_SDK.Instance.LoginGameBySDK(LoginSuccess, LoginFail, null);
        }
        else if (curBindType == TWITTERBINDTYPE)
        {
            SpecialWarShips_SDK.Instance.TwitterLogout();
            SpecialWarShips_SDK.Instance.StartTwitterLogin(TwitterLoginSuccess, TwitterLoginFail);
        }
    }

    /// <summary>
    /// 单个按钮绑定取消
    /// </summary>
    public void OnClickCancelBtn()
    {
        // Also closing the loading indicator covers a cancel while a request is still pending.
        LittleLoading.Close();
        CloseWindows();
    }

    private void CloseWindows()
    {
        // Clears the text and hides both button groups, so the next reply starts from a blank
        // window.
        WarningWindows.SetActive(false);
        WarningDesLab.text = string.Empty;
        NormalBtns.SetActive(false);
        ToBindBtn.SetActive(false);
    }

    public void OnClickCloseBtn()
    {
        // Closes through the owner matching how the panel was opened: the world UI in game, or
        // LoginMain on the login screen.
        if (curOpenFlag == 0)
        {
            WorldUIMain.Instance.CloseWindowsBase(null);
        }
        else if (curOpenFlag == 1)
        {
            if (LoginMain.Instance != null)
            {
                LoginMain.Instance.SetAccountSwitchUIPanel(false);
            }
        }
    }
}
