/*
 * Drives an account panel that binds or unbinds one Facebook or one Twitter login to the game
 * account, and offers switching accounts or starting a new game. A button click starts an SDK
 * login, or sends fixed literal ids directly when SdkforWin.isTestBuy is true; the SDK callback
 * then sends C2SAccountBind. Server replies arrive through Game events subscribed in OnEnable, and
 * each reply handler updates the shared bind flags on Game before calling Init to redraw. Init
 * reads Game.FaceBookIsBind and Game.TwitterIsBind, where "1" means bound, and sets per-button
 * states that the click handlers branch on. Unbind and new-game actions go through a shared
 * warning window, whose OK button acts on windowsState and curBindType.
 */
using System;
using UnityEngine;
using BattleWarShip;
using TwitterKit.Unity;
using LitJson;

public class AccountUIPanel : ComponentBase
{
    public GameObject Finger;
    public GameObject TopBgObj;
    public GameObject FirstFlagObj;
    public GameObject TipLabelObj;

    public UILabel BindNameLabel;
    public UIButton FBBoundBtn;
    public UILabel FBBoundBtnLabel;
    public UIButton TwitterBoundBtn;
    public UILabel TwitterBoundBtnLab;
    public GameObject BottomBtns;



    public GameObject WarningWindows;
    public UILabel WarningDes;
    public GameObject NormalBtn;
    public GameObject GoBindBtn;


    public UILabel LoginFailLabel;


    public GameObject CloseBtnObj;


    /// <summary>
    /// Button mode read by OnClickTopBtn. Besides 0 and 1, Init sets 2 when the panel is opened
    /// from the login screen with a non-empty FaceBookIsBind, and mode 2 makes the click call
    /// LoginMain.ReLoginInvalidToken.
    /// </summary>
    private int TopFBBtnState = 0;//0===login bind   1==unbind
    /// <summary>
    /// Same three modes for the Twitter button, read by OnClickTop2Btn.
    /// </summary>
    private int TopTwitterBtnState = 0;//0===login bind   1==unbind
    /// <summary>
    /// The account OnClickOKBtn acts on. CloseWindows resets it to 0, in-game Init sets it to the
    /// bound account, and each bind button sets it before anything else.
    /// </summary>
    private int curBindType = 0; // 4---fb  5---twitter
    /// <summary>
    /// Chooses what OnClickOKBtn does; UnbindFunc and OnClickBeginNewGame set it each time they
    /// open the warning window.
    /// </summary>
    private WarningState windowsState = WarningState.Unbind;

    private const int FACEBOOKBINDTYPE = 4;
    private const int TWITTERBINDTYPE = 5;

    /// <summary>
    /// Also picks between LoginMain and WorldUIMain in OnClickSwitchBtn and OnClickCloseBtn, and is
    /// passed back into Init after a successful bind so the entry mode survives the redraw.
    /// </summary>
    private int curOpenFlag = 0; //0---从界面设置进入的  1---从登陆界面进入

    /// <summary>
    /// Static, so it can be read without a panel reference. Init sets it true only on the
    /// login-screen path; the in-game path and OnDisable both clear it.
    /// </summary>
    public static bool ISFaceBookLinkFaild = false;


    /// <summary>
    /// Each subscription here is paired with a removal in OnDisable, so a disabled panel receives
    /// no account replies from the Game singleton.
    /// </summary>
    void OnEnable()
    {
        Singleton<Game>.Instance.OnS2CAccountBindEvent += BindSuccess;
        Singleton<Game>.Instance.OnS2CAccountUnbindEvent += UnbindSuccess;
        Singleton<Game>.Instance.OnS2CAccountBindNameEvent += bindNameUpdate;

        Singleton<Game>.Instance.OnS2CAccountBindTypeEvent += BindTypeSuccess;
        Singleton<Game>.Instance.OnS2CAccountUnBindTypeEvent += UnBindTypeSuccess;
    }

    void OnDisable()
    {
        Singleton<Game>.Instance.OnS2CAccountBindEvent -= BindSuccess;
        Singleton<Game>.Instance.OnS2CAccountUnbindEvent -= UnbindSuccess;
        Singleton<Game>.Instance.OnS2CAccountBindNameEvent -= bindNameUpdate;

        Singleton<Game>.Instance.OnS2CAccountBindTypeEvent -= BindTypeSuccess;
        Singleton<Game>.Instance.OnS2CAccountUnBindTypeEvent -= UnBindTypeSuccess;

        ISFaceBookLinkFaild = false;
    }

    /// <summary>
    /// CloseWindows runs first so the warning window is hidden and curBindType is 0 before this
    /// account's state is read. BindSuccess and BindTypeSuccess pass curOpenFlag back in; the other
    /// handlers call Init() with no argument, which sets curOpenFlag back to 0.
    /// </summary>
    public void Init(int openFlag = 0)
    { 
        curOpenFlag = openFlag;
        CloseWindows();
        // Login-screen path. TopBgObj is fixed at y 190 with FirstFlagObj hidden, the Facebook
        // button takes the same sprites and label as its unbound look, and the close button and
        // tip are hidden.
        if (openFlag == 1)
        {
            if (BindNameLabel != null)
            {
                BindNameLabel.gameObject.SetActive(false);
            } 
            TopBgObj.transform.localPosition = new Vector3(TopBgObj.transform.localPosition.x, 190, TopBgObj.transform.localPosition.z);
            FirstFlagObj.SetActive(false);
            FBBoundBtn.normalSprite = "TY-ANlan_da_01";
            FBBoundBtn.hoverSprite = "TY-ANlan_da_02";
            FBBoundBtn.pressedSprite = "TY-ANlan_da_02";
            FBBoundBtn.disabledSprite = "TY-ANlan_da_02";
            FBBoundBtnLabel.text = ExlDataMgr.GetText(2000314);
            TwitterBoundBtnLab.text = ExlDataMgr.GetText(2000420);
            CloseBtnObj.SetActive(false);
            ISFaceBookLinkFaild = true;
            TipLabelObj.SetActive(false);

            // This uses IsNullOrEmpty, not Equals("1"), so any stored value, "0" included, moves
            // the button to state 2 (log in again). If both flags are non-empty, the Twitter text
            // set next overwrites the Facebook text in LoginFailLabel.
            if (!String.IsNullOrEmpty(Singleton<Game>.Instance.FaceBookIsBind))
            {
                LoginFailLabel.text = ExlDataMgr.GetText(2000315);
                TopFBBtnState = 2;
            }

            if (!String.IsNullOrEmpty(Singleton<Game>.Instance.TwitterIsBind))
            {
                LoginFailLabel.text = ExlDataMgr.GetText(2000419); 
                TopTwitterBtnState = 2;
            }
            
        }
        else
        { 
            LoginFailLabel.text = string.Empty;
            CloseBtnObj.SetActive(true);
            ISFaceBookLinkFaild = false;

            // Equals is called on the flag itself, so FaceBookIsBind and TwitterIsBind must be
            // non-null here. When both are "1", curBindType ends as TWITTERBINDTYPE because the
            // Twitter check runs second.
            if (Singleton<Game>.Instance.FaceBookIsBind.Equals("1"))//FB unbind
            {
                curBindType = FACEBOOKBINDTYPE;
                TopFBBtnState = 1;
                FBBoundBtn.normalSprite = "TY-ANhong_da_01";
                FBBoundBtn.hoverSprite = "TY-ANhong_da_02";
                FBBoundBtn.pressedSprite = "TY-ANhong_da_02";
                FBBoundBtn.disabledSprite = "TY-ANhong_da_02";
                FBBoundBtnLabel.text = ExlDataMgr.GetText(2000302);
                bindNameUpdate();
            }
            else
            {
                TopFBBtnState = 0;
                FBBoundBtn.normalSprite = "TY-ANlan_da_01";
                FBBoundBtn.hoverSprite = "TY-ANlan_da_02";
                FBBoundBtn.pressedSprite = "TY-ANlan_da_02";
                FBBoundBtn.disabledSprite = "TY-ANlan_da_02";
                FBBoundBtnLabel.text = ExlDataMgr.GetText(2000300);

            }

            if (Singleton<Game>.Instance.TwitterIsBind.Equals("1"))//twitter unbind
            { 
                curBindType = TWITTERBINDTYPE;
                TopTwitterBtnState = 1;
                TwitterBoundBtn.normalSprite = "TY-ANhong_da_01";
                TwitterBoundBtn.hoverSprite = "TY-ANhong_da_02";
                TwitterBoundBtn.pressedSprite = "TY-ANhong_da_02";
                TwitterBoundBtn.disabledSprite = "TY-ANhong_da_02";
                TwitterBoundBtnLab.text = ExlDataMgr.GetText(2000417);
                bindNameUpdate();
            }
            else
            {
                TopTwitterBtnState = 0; 
                TwitterBoundBtn.normalSprite = "TY-ANlan_da_01";
                TwitterBoundBtn.hoverSprite = "TY-ANlan_da_02";
                TwitterBoundBtn.pressedSprite = "TY-ANlan_da_02";
                TwitterBoundBtn.disabledSprite = "TY-ANlan_da_02";
                TwitterBoundBtnLab.text = ExlDataMgr.GetText(2000416);
            }

            // Tip and bind name are shown one at a time: the tip when neither account is bound,
            // the bind name when either one is.
            if (Singleton<Game>.Instance.FaceBookIsBind.Equals("1") || Singleton<Game>.Instance.TwitterIsBind.Equals("1"))
            {
                TipLabelObj.SetActive(false);
                if (BindNameLabel != null)
                {
                    BindNameLabel.gameObject.SetActive(true);
                }
            }
            else
            {
                TipLabelObj.SetActive(true);

                if (BindNameLabel != null)
                {
                    BindNameLabel.gameObject.SetActive(false);
                }
            }

            // A RoleData value of 1 at index 125 places TopBgObj at y 190 and hides FirstFlagObj.
            // Any other value moves TopBgObj down to y 80 and shows FirstFlagObj.
            if (Singleton<Game>.Instance.RoleData[125] == 1)////---绑定过
            {
                TopBgObj.transform.localPosition = new Vector3(TopBgObj.transform.localPosition.x, 190, TopBgObj.transform.localPosition.z);
                FirstFlagObj.SetActive(false);
            }
            else
            {
                TopBgObj.transform.localPosition = new Vector3(TopBgObj.transform.localPosition.x, 80, TopBgObj.transform.localPosition.z);
                FirstFlagObj.SetActive(true);
            }

        } 
    } 

    /// <summary>
    /// Handles the Facebook-only bind reply by marking Facebook bound and updating the button.
    /// Init(curOpenFlag) then redraws the whole panel from the new flag while keeping the entry
    /// mode.
    /// </summary>
    private void BindSuccess()
    {
        LittleLoading.Close();
        Singleton<Game>.Instance.FaceBookIsBind = "1";
        TopFBBtnState = 1;
        FBBoundBtn.normalSprite = "TY-ANhong_da_01";
        FBBoundBtn.hoverSprite = "TY-ANhong_da_02";
        FBBoundBtn.pressedSprite = "TY-ANhong_da_02";
        FBBoundBtn.disabledSprite = "TY-ANhong_da_02";
        FBBoundBtnLabel.text = ExlDataMgr.GetText(2000302);
        TipLabelObj.SetActive(false);
        GameDebug.Log("-----------绑定成功fb----------", "MyDebug=");
        Init(curOpenFlag);
    }

    /// <summary>
    /// Facebook-only unbind reply. Calling Init() with no argument also drops curOpenFlag to 0.
    /// </summary>
    private void UnbindSuccess()
    {
        LittleLoading.Close();
        if (BindNameLabel != null)
        {
            BindNameLabel.gameObject.SetActive(false);
        }
        Singleton<Game>.Instance.FaceBookIsBind = "0";
        TopFBBtnState = 0;
        FBBoundBtn.normalSprite = "TY-ANlan_da_01";
        FBBoundBtn.hoverSprite = "TY-ANlan_da_02";
        FBBoundBtn.pressedSprite = "TY-ANlan_da_02";
        FBBoundBtn.disabledSprite = "TY-ANlan_da_02";
        FBBoundBtnLabel.text = ExlDataMgr.GetText(2000300);
        TipLabelObj.SetActive(true);
        GameDebug.Log("-----------解绑成功fb----------", "MyDebug=");
        Init();
    }

    /// <summary>
    /// Copies Game.AccountBindName into BindNameLabel and hides the label when the name is null or
    /// empty. The label is optional, so every path checks it for null.
    /// </summary>
    private void bindNameUpdate()
    {
        if (BindNameLabel != null)
        {
            if (String.IsNullOrEmpty(Singleton<Game>.Instance.AccountBindName))
            {
                BindNameLabel.gameObject.SetActive(false);
            }
            else
            {
                if (!BindNameLabel.gameObject.activeSelf)
                {
                    BindNameLabel.gameObject.SetActive(true);
                } 
                BindNameLabel.text = Singleton<Game>.Instance.AccountBindName;
            }
        }
    }

    /// <summary>
    /// Typed bind reply. Binding one account writes "0" to the other flag, so at most one of the
    /// two flags is "1". A bindType other than 4 or 5 only closes the loading indicator.
    /// </summary>
    private void BindTypeSuccess(int bindType)
    {
        LittleLoading.Close();
        GameDebug.Log("-----------解绑成功new bingtype----------" + bindType, "MyDebug=");
        if (bindType == TWITTERBINDTYPE)
        {
            Singleton<Game>.Instance.TwitterIsBind = "1"; 
            Singleton<Game>.Instance.FaceBookIsBind = "0"; 
            TopTwitterBtnState = 1;
            TwitterBoundBtn.normalSprite = "TY-ANhong_da_01";
            TwitterBoundBtn.hoverSprite = "TY-ANhong_da_02";
            TwitterBoundBtn.pressedSprite = "TY-ANhong_da_02";
            TwitterBoundBtn.disabledSprite = "TY-ANhong_da_02";
            TwitterBoundBtnLab.text = ExlDataMgr.GetText(2000417);
            TipLabelObj.SetActive(false);
            GameDebug.Log("-----------绑定成功twitter----------", "MyDebug=");
            Init(curOpenFlag);
        }
        else if (bindType == FACEBOOKBINDTYPE)
        {
            Singleton<Game>.Instance.FaceBookIsBind = "1";

            Singleton<Game>.Instance.TwitterIsBind = "0";

            TopFBBtnState = 1;
            FBBoundBtn.normalSprite = "TY-ANhong_da_01";
            FBBoundBtn.hoverSprite = "TY-ANhong_da_02";
            FBBoundBtn.pressedSprite = "TY-ANhong_da_02";
            FBBoundBtn.disabledSprite = "TY-ANhong_da_02";
            FBBoundBtnLabel.text = ExlDataMgr.GetText(2000302);
            TipLabelObj.SetActive(false);
            GameDebug.Log("-----------绑定成功fb----------", "MyDebug=");
            Init(curOpenFlag);
        } 
    }

    /// <summary>
    /// Typed unbind reply. It clears only the matching flag and, like UnbindSuccess, redraws with
    /// Init(), which resets curOpenFlag to 0.
    /// </summary>
    private void UnBindTypeSuccess(int bindType)
    { 
        LittleLoading.Close();
        GameDebug.Log("-----------解绑成功new bingtype----------" + bindType, "MyDebug=");
        if (bindType == TWITTERBINDTYPE)
        {
            if (BindNameLabel != null)
            {
                BindNameLabel.gameObject.SetActive(false);
            }
            Singleton<Game>.Instance.TwitterIsBind = "0";
            TopTwitterBtnState = 0;
            TwitterBoundBtn.normalSprite = "TY-ANlan_da_01";
            TwitterBoundBtn.hoverSprite = "TY-ANlan_da_02";
            TwitterBoundBtn.pressedSprite = "TY-ANlan_da_02";
            TwitterBoundBtn.disabledSprite = "TY-ANlan_da_02";
            TwitterBoundBtnLab.text = ExlDataMgr.GetText(2000416);
            TipLabelObj.SetActive(true);
            GameDebug.Log("-----------解绑成功twitter----------", "MyDebug=");
            Init();
        }
        else if (bindType == FACEBOOKBINDTYPE)
        {
            if (BindNameLabel != null)
            {
                BindNameLabel.gameObject.SetActive(false);
            }
            Singleton<Game>.Instance.FaceBookIsBind = "0";
            TopFBBtnState = 0;
            FBBoundBtn.normalSprite = "TY-ANlan_da_01";
            FBBoundBtn.hoverSprite = "TY-ANlan_da_02";
            FBBoundBtn.pressedSprite = "TY-ANlan_da_02";
            FBBoundBtn.disabledSprite = "TY-ANlan_da_02";
            FBBoundBtnLabel.text = ExlDataMgr.GetText(2000300);
            TipLabelObj.SetActive(true);
            GameDebug.Log("-----------解绑成功fb----------", "MyDebug=");
            Init();
        }
    }

    //--------------facebook--------------
    public void OnClickTopBtn()
    {
        // curBindType is set before any check, so a later OK in the unbind warning targets
        // Facebook.
        curBindType = FACEBOOKBINDTYPE;

        // Only one account may be bound. While Twitter is bound, the Facebook button only shows
        // message -127053.
        if (Singleton<Game>.Instance.TwitterIsBind.Equals("1"))
        {
            Singleton<MessageTotalMgr>.Instance.PushMessage(-127053);

            return;
        }
        if (TopFBBtnState == 0)
        {
            GameDebug.Log("------------开始绑定fb-------------", "MyDebug=");

            // A normal build logs out any existing Facebook session before starting the SDK login,
            // and the success callback sends the bind request. In test mode the request goes
            // straight out with fixed literal ids, and the loading indicator opens here instead.
            if (!SdkforWin.isTestBuy)
            {
                SpecialWarShips_SDK.Instance.LogOutFB();
                SpecialWarShips_SDK.Instance.LoginGameBySDK(LoginSuccess, LoginFail);
            }
            else
            {
                LittleLoading.Open(3.0f);
                GameSendMsg.C2SAccountBind(FACEBOOKBINDTYPE, "userId118", "accountToken");
            }

        }
        else if (TopFBBtnState == 1)
        {
            GameDebug.Log("------------开始解除绑定fb-------------", "MyDebug=");

            UnbindFunc();

        }
        else if (TopFBBtnState == 2)  //重新登录
        {
            GameDebug.Log("--------重新登录fb-------curOpenFlag==" + curOpenFlag, "MyDebug=");

            if (LoginMain.Instance != null)
            {
                LoginMain.Instance.ReLoginInvalidToken();
            }
        }
    }

    /// <summary>
    /// SDK success callback. It stores the token, user id and time obtained on Game, then opens the
    /// loading indicator and sends the bind request; the reply comes back through the events
    /// subscribed in OnEnable.
    /// </summary>
    private void LoginSuccess(string accountToken, string userId)
    {
        // Stores GetServerTimeSeconds() divided by 1000 and truncated to int; for example, 1234567
        // becomes 1234.
        Singleton<Game>.Instance.FBTokenGetTime = (int)(Game.GetServerTimeSeconds()/1000L);
        Singleton<Game>.Instance.FBAccountToken = accountToken;
        Singleton<Game>.Instance.FBAccountUserId = userId;
        LittleLoading.Open(3.0f);
        GameSendMsg.C2SAccountBind(FACEBOOKBINDTYPE, userId,  accountToken);
    }

    /// <summary>
    /// Failure only logs. No loading indicator was opened on this path, so there is nothing to
    /// close.
    /// </summary>
    private void LoginFail()
    {
        GameDebug.Log("------------绑定fb失败-------------", "MyDebug=");
    }

    //-------------twitter-------------
    public void OnClickTop2Btn()
    {
        // Mirror of OnClickTopBtn for Twitter: set curBindType, refuse while Facebook is bound,
        // then branch on TopTwitterBtnState.
        curBindType = TWITTERBINDTYPE;

        if (Singleton<Game>.Instance.FaceBookIsBind.Equals("1"))
        {
            Singleton<MessageTotalMgr>.Instance.PushMessage(-127053);

            return;
        }
        if (TopTwitterBtnState == 0)
        {
            GameDebug.Log("------------开始绑定twitter-------------", "MyDebug=");

            if (!SdkforWin.isTestBuy)
            {
                SpecialWarShips_SDK.Instance.TwitterLogout();
                SpecialWarShips_SDK.Instance.StartTwitterLogin(TwitterLoginSuccess, TwitterLoginFail);//登录
            }
            else
            {
                LittleLoading.Open(3.0f);//--------------暂时假数据
                GameSendMsg.C2SAccountBind(TWITTERBINDTYPE, "userId118", "accountToken");
            }
           
        }
        else if (TopTwitterBtnState == 1)
        {
            GameDebug.Log("------------开始解除绑定twitter-------------", "MyDebug=");
            UnbindFunc();
        }
        else if (TopTwitterBtnState == 2)  //重新登录
        {
            GameDebug.Log("--------重新登录twitter-----curOpenFlag==" + curOpenFlag, "MyDebug=");

            if (LoginMain.Instance != null)
            {
                LoginMain.Instance.ReLoginInvalidToken();
            }
        }
    }

    /// <summary>
    /// Twitter success callback. The token and secret are saved separately on Game and also packed
    /// into one JSON object with keys token and tokenSecret. That object is sent as the account
    /// token string, and the numeric session id, turned into a string, is sent as the user id.
    /// </summary>
    private void TwitterLoginSuccess(TwitterSession session)
    {
        Singleton<Game>.Instance.TwitterTokenGetTime = (int)(Game.GetServerTimeSeconds() / 1000L);
        Singleton<Game>.Instance.TwitterAccountToken = session.authToken.token;
        Singleton<Game>.Instance.TwitterTokenSecret = session.authToken.secret;
        Singleton<Game>.Instance.TwitterAccountUId = session.id+"";
        LittleLoading.Open(3.0f);

        string accountToken = string.Empty;
        JsonData tokenObj = new JsonData();
        tokenObj["token"] = session.authToken.token;
        tokenObj["tokenSecret"] = session.authToken.secret;
        accountToken = tokenObj.ToJson();
 
        GameSendMsg.C2SAccountBind(TWITTERBINDTYPE, session.id + "", accountToken);
        GameDebug.Log("------------twitter LoginSuccess,,session.id ==" + session.id, "MyDebug=");
    }

    /// <summary>
    /// Logs the error code and message only; nothing else on the panel changes.
    /// </summary>
    private void TwitterLoginFail(ApiError error)
    {
        GameDebug.Log("------------twitter LoginFail,,==" + error.code+", error ==" + error.message, "MyDebug=");
    }

    /// <summary>
    /// Opens the warning window in unbind mode with only NormalBtn visible. The unbind request
    /// itself goes out only from OnClickOKBtn.
    /// </summary>
    private void UnbindFunc()
    {
        windowsState = WarningState.Unbind;
        WarningWindows.SetActive(true);
        WarningDes.text = ExlDataMgr.GetText(2000303);
        NormalBtn.SetActive(true);
        GoBindBtn.SetActive(false);
    }

    /// <summary>
    /// From the login screen (curOpenFlag 1), LoginMain shows its own switch panel. In game (0), a
    /// switch window is opened through WorldUIMain and given the same flag. Any other value does
    /// nothing.
    /// </summary>
    public void OnClickSwitchBtn()
    {
        GameDebug.Log("--------UIPanel 切换账号--curOpenFlag==" + curOpenFlag, "MyDebug=");
        if (curOpenFlag == 1) //从登陆页面进来
        {
            if (LoginMain.Instance != null)
            {
                LoginMain.Instance.SetAccountSwitchUIPanel(true);
            }
        }
        else if (curOpenFlag == 0)
        {
            ComponentBase compent = WorldUIMain.Instance.OpenWindowsBase("Prefabs/Account/AccountSwitchPanel");
            AccountSwitchPanel info = (AccountSwitchPanel)compent;
            info.Init(curOpenFlag);
        }
    }

    /// <summary>
    /// Picks one of three warning modes. Login-screen entry always gets Account_BeginNewGame_Bind.
    /// Otherwise a bound account gets BeginNewGame_Bind with NormalBtn shown, and no bound account
    /// gets BeginNewGame_Nobind with only GoBindBtn shown.
    /// </summary>
    public void OnClickBeginNewGame()
    {
        if (curOpenFlag == 1) //--账号页面开始游戏
        {
            windowsState = WarningState.Account_BeginNewGame_Bind;
            WarningWindows.SetActive(true);
            WarningDes.text = ExlDataMgr.GetText(2000310);
            NormalBtn.SetActive(true);
            GoBindBtn.SetActive(false);
        }
        else if (Singleton<Game>.Instance.FaceBookIsBind.Equals("1") || Singleton<Game>.Instance.TwitterIsBind.Equals("1"))
        {
            windowsState = WarningState.BeginNewGame_Bind;
            WarningWindows.SetActive(true);
            WarningDes.text = ExlDataMgr.GetText(2000310);
            NormalBtn.SetActive(true);
            GoBindBtn.SetActive(false); 
        }
        else//--------没绑定
        {
            windowsState = WarningState.BeginNewGame_Nobind;
            WarningWindows.SetActive(true);
            WarningDes.text = ExlDataMgr.GetText(2000309);
            NormalBtn.SetActive(false);
            GoBindBtn.SetActive(true);
        }
    }

    /// <summary>
    /// Only closes the warning, leaving the user on this panel's bind buttons.
    /// </summary>
    public void OnClickGoBind()
    {
        CloseWindows();
    }

    /// <summary>
    /// Branches on windowsState. BeginNewGame_Nobind matches no branch, so OK does nothing in that
    /// state.
    /// </summary>
    public void OnClickOKBtn()
    {
        GameDebug.Log("--------OnClickOKBtn-------windowsState==" + windowsState + ",,curBindType==" + curBindType, "MyDebug=");
        if (windowsState == WarningState.Unbind)
        {
            // curBindType decides which account is unbound; any value other than FACEBOOKBINDTYPE
            // takes the Twitter branch.
            if (curBindType == FACEBOOKBINDTYPE)
            {
                GameDebug.Log("--------解除绑定fb---------", "MyDebug=");
                //退出
                if (!SdkforWin.isTestBuy)
                {
                    SpecialWarShips_SDK.Instance.LogOutFB();
                }
               
                // The button stays disabled until a reply handler calls Init, whose CloseWindows
                // re-enables both buttons.
                FBBoundBtn.isEnabled = false;
                
            }
            else
            {
                GameDebug.Log("--------解除绑定twitter---------", "MyDebug=");
                //退出
                if (!SdkforWin.isTestBuy)
                { 
                    SpecialWarShips_SDK.Instance.TwitterLogout();
                }

                TwitterBoundBtn.isEnabled = false;
            }
            
            // Unbind opens the loading indicator with a longer argument (20) than bind requests
            // (3) before C2SAccountUnBindByType is sent.
            LittleLoading.Open(20.0f);
            GameSendMsg.C2SAccountUnBindByType(curBindType);
        }
        else if (windowsState == WarningState.BeginNewGame_Bind)
        {
            // Uses curBindType as last set by in-game Init, which reflects the bound account. That
            // account's flag and stored credentials are cleared.
            if (curBindType == FACEBOOKBINDTYPE)
            {
                GameDebug.Log("--------已绑定fb。。开始新游戏---------", "MyDebug=");
                Singleton<Game>.Instance.FaceBookIsBind = "0";

                Singleton<Game>.Instance.FBAccountToken = String.Empty;
                Singleton<Game>.Instance.FBAccountUserId = String.Empty;
                Singleton<Game>.Instance.FBTokenGetTime = 0;
            }
            else
            {
                GameDebug.Log("--------已绑定twitter。。开始新游戏---------", "MyDebug=");
                Singleton<Game>.Instance.TwitterIsBind = "0";

                Singleton<Game>.Instance.TwitterAccountToken = String.Empty;
                Singleton<Game>.Instance.TwitterTokenSecret = String.Empty;
                Singleton<Game>.Instance.TwitterAccountUId = String.Empty;
                Singleton<Game>.Instance.TwitterTokenGetTime = 0;
            } 

            // The order matters. Flags and credentials are reset and ClearLocalData_bw runs before
            // InitGame_bw rebuilds game state, and only after that is the Login scene loaded.
            Singleton<Game>.Instance.AuthType = 0;

            Singleton<Game>.Instance._EnterGamed = false;
            Singleton<Game>.Instance.ClearLocalData_bw();
            System.GC.Collect();
            Singleton<Game>.Instance.InitGame_bw();
            Singleton<Game>.Instance.IsOnClickSwtichServer = false;
            Singleton<Game>.Instance.IsOnClickFBAccount = true;
            UnityEngine.SceneManagement.SceneManager.LoadScene("Login");
        }
        else if (windowsState == WarningState.Account_BeginNewGame_Bind)
        {
            // Login-screen variant. It clears the same account data but asks LoginMain to log in
            // again instead of reloading the scene. On this path Init leaves curBindType at 0, so
            // unless a bind button was clicked first, the else branch runs.
            if (curBindType == FACEBOOKBINDTYPE)
            {
                GameDebug.Log("--------登录fb 。。。。已绑定，开始新游戏--Game.Instance.FaceBookIsBind==" + Singleton<Game>.Instance.FaceBookIsBind, "MyDebug=");
                Singleton<Game>.Instance.FaceBookIsBind = "0";

                Singleton<Game>.Instance.FBAccountToken = String.Empty;
                Singleton<Game>.Instance.FBAccountUserId = String.Empty;
                Singleton<Game>.Instance.FBTokenGetTime = 0;
            }
            else
            {
                GameDebug.Log("--------登录twitter 。。。。已绑定，开始新游戏--Game.Instance.TwitterIsBind==" + Singleton<Game>.Instance.TwitterIsBind, "MyDebug=");
                Singleton<Game>.Instance.TwitterIsBind = "0";

                Singleton<Game>.Instance.TwitterAccountToken = String.Empty;
                Singleton<Game>.Instance.TwitterTokenSecret = String.Empty;
                Singleton<Game>.Instance.TwitterAccountUId = String.Empty;
                Singleton<Game>.Instance.TwitterTokenGetTime = 0;
            }

            if (LoginMain.Instance != null)
            {
                LoginMain.Instance.ReLoginInvalidToken();
            }
        }
    }

    public void OnClickCancelBtn()
    {
        CloseWindows();
    }

    /// <summary>
    /// Resets the warning window and curBindType and re-enables both bind buttons. Init calls this
    /// first, so every redraw also undoes the disabling done in OnClickOKBtn.
    /// </summary>
    private void CloseWindows()
    {
        curBindType = 0;
        FBBoundBtn.isEnabled = true;
        TwitterBoundBtn.isEnabled = true;
        WarningWindows.SetActive(false);
        WarningDes.text = String.Empty;
        NormalBtn.SetActive(false);
        GoBindBtn.SetActive(false);
    }

    /// <summary>
    /// Closes through the same owner that opened the panel, chosen by curOpenFlag; values other
    /// than 0 or 1 do nothing.
    /// </summary>
    public void OnClickCloseBtn()
    {
        if (curOpenFlag == 0)
        {
            WorldUIMain.Instance.CloseWindowsBase();
        }
        else if (curOpenFlag == 1)
        {
            if (LoginMain.Instance != null)
            {
                LoginMain.Instance.SetAccountUIPanel(false);
            }
        }
       
    }
}
