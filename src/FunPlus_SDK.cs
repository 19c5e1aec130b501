using UnityEngine;

#if UNITY_ANDROID
using Firebase.Messaging;
#endif

public class FunPlus_SDK : MonoBehaviour {
    #region Variables
    static FunPlus_SDK _instance;

    public static FunPlus_SDK Instance {
        get {
            return _instance;
        }
    }

    public bool _SdkIsInstall = false;
    public bool _SdkLoging = false;

    public string ObjName = "FunPlusSDKCallBack";
    static public bool isLogOut = false;
    public static bool isPayUsed = true;

    #endregion

    #region InterFace
    void Awake() {
        _instance = this;
    }

    public void InitSdk() {
        GUIDebugger.AddDebugString("funplus_sdk_Start");   
    }

    public void loginEX() {
        _SdkLoging = true;

        if (!_SdkIsInstall) {
            return;
        }

        GameDebug.Log("loginEX", "MyDebug=");

#if UNITY_ANDROID || UNITY_IPHONE || UNITY_IOS
		GameFps sceneFps = GameFps.GetInstance ();
		if (sceneFps != null) {
			sceneFps.logPost (PostLogTag.RUM_WARSHIP_REAL_LOGIN_BEGAIN);
		}
#endif
    }

    public void openFunplusUserCenterPanel() {
    }

    public void initPayMent() {
        Debug.Log("*******************初始化支付环境*************************");
    }
    #endregion
}
