using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using UnityEngine;
using TwitterKit.Unity;

namespace BattleWarShip.SDK
{
    /// <summary>
    /// The client's bridge to the store, Facebook, Twitter and photo plugins of the phone. On
    /// Android each call goes to the plugin's Java class in the app package, which answers through
    /// Unity messages to the "Global" object (SpecialWarShips_SDK); on iOS to the native plugin.
    /// On any other platform there is no plugin: a login asks the sign-in stand-in (SignInService),
    /// and the store calls go to the billing stand-in (StoreBilling), which answers through the
    /// same messages.
    /// The pay verification is a plain HTTP post to GameHttpUrlConfig.PayVerifyUrl.
    /// </summary>
    public class SDKManager
    {
        private const string GooglePayClass = ".sdk.GooglePay";
        private const string FacebookClass = ".sdk.FacebookLogin";
        private const string TwitterClass = ".sdk.TwitterLogin";
        private const string PhotoClass = ".photo.PhotoPick";

#if UNITY_IOS
        [DllImport("__Internal")]
        private static extern void RequestProductList(string productIds);
        [DllImport("__Internal")]
        private static extern void BuyProduct(string productId);
        [DllImport("__Internal")]
        private static extern void OpenCamera();
        [DllImport("__Internal")]
        private static extern void OpenImagePick();
#endif

        private static Action<List<SDKProducts>> _GoogleProductsCallback;
        private static Action<List<SDKProducts>> _IOSProductsCallback;

        private static OnFaceBookLoginInSuccess _FBLoginSuccess;
        private static OnFaceBookLoginFailed _FBLoginFailed;
        private static OnFaceBookLoginCancel _FBLoginCancel;

        private static bool IsAndroid
        {
            get { return Application.platform == RuntimePlatform.Android; }
        }

        private static void CallAndroid(string className, string method, params object[] args)
        {
            if (!IsAndroid)
            {
                // Off the phone the store's billing stand-in answers in the pay plugin's place.
                if (className == GooglePayClass)
                {
                    StoreBilling.CallStatic(method, args);
                    return;
                }
                GameDebug.Log("SDKManager: no " + className + " plugin on this platform (" + method + ")", "MyDebug=");
                return;
            }
            using (AndroidJavaClass plugin = new AndroidJavaClass(Application.identifier + className))
            {
                plugin.CallStatic(method, args);
            }
        }

        #region Google Pay

        /// <summary>
        /// The plugin answers on the object and method named here.
        /// </summary>
        public static void InitGooglePay(string objectName, string callbackMethod, string debug, string engine)
        {
            CallAndroid(GooglePayClass, "init", objectName, callbackMethod, debug, engine);
        }

        public static void GooglePay(string productId, string payload, string buyType)
        {
            CallAndroid(GooglePayClass, "pay", productId, payload, buyType);
        }

        /// <summary>
        /// Asks the store for the products ("id|id|..."); the list comes back through
        /// GoolgPayProductListReturn to callback.
        /// </summary>
        public static void GoogleCheckProducts(string productIds, string consumption, Action<List<SDKProducts>> callback)
        {
            _GoogleProductsCallback = callback;
            CallAndroid(GooglePayClass, "checkProducts", productIds, consumption);
        }

        public static void GoolgPayProductListReturn(string productList)
        {
            List<SDKProducts> products = SDKProducts.FromGoogleIabMessage(productList);
            if (_GoogleProductsCallback != null)
            {
                _GoogleProductsCallback(products);
            }
        }

        /// <summary>
        /// Posts a purchase for verification; callback gets the answer's text, or "FAIL" when the
        /// post fails.
        /// </summary>
        public static IEnumerator Post(Dictionary<string, string> postData, Action<string> callback)
        {
            WWWForm form = new WWWForm();
            foreach (KeyValuePair<string, string> kv in postData)
            {
                if (kv.Key != null && kv.Value != null)
                {
                    form.AddField(kv.Key, kv.Value);
                }
            }
            WWW www = new WWW(GameHttpUrlConfig.PayVerifyUrl, form);
            yield return www;
            string result = string.IsNullOrEmpty(www.error) ? www.text : "FAIL";
            if (callback != null)
            {
                callback(result);
            }
        }

        #endregion

        #region Facebook

        public static void StartInitFB(OnFaceBookInit onFaceBookInit)
        {
            if (!IsAndroid)
            {
                return;
            }
            CallAndroid(FacebookClass, "init");
            if (onFaceBookInit != null)
            {
                onFaceBookInit();
            }
        }

        /// <summary>
        /// Reports the "entered the city" event to Facebook's app events.
        /// </summary>
        public static void PushEnterGameCityFB()
        {
            CallAndroid(FacebookClass, "logEnterGameCity");
        }

        /// <summary>
        /// The plugin answers through FBLoginResult; without a plugin the sign-in stand-in answers.
        /// </summary>
        public static void LoginFB(OnFaceBookLoginInSuccess onSuccess, OnFaceBookLoginFailed onFailed, OnFaceBookLoginCancel onCancel)
        {
            _FBLoginSuccess = onSuccess;
            _FBLoginFailed = onFailed;
            _FBLoginCancel = onCancel;
            if (!IsAndroid)
            {
                FBLoginResult(SignInService.FacebookLogin());
                return;
            }
            CallAndroid(FacebookClass, "login");
        }

        /// <summary>
        /// "token|userId" on success, "0" when cancelled, anything else a failure.
        /// </summary>
        private static void FBLoginResult(string result)
        {
            string[] parts = result.Split('|');
            if (parts.Length == 2)
            {
                if (_FBLoginSuccess != null)
                {
                    _FBLoginSuccess(parts[0], parts[1]);
                }
            }
            else if (result == "0" && _FBLoginCancel != null)
            {
                _FBLoginCancel();
            }
            else if (_FBLoginFailed != null)
            {
                _FBLoginFailed();
            }
        }

        public static void LogoutFB()
        {
            CallAndroid(FacebookClass, "logout");
        }

        #endregion

        #region Twitter

        public static void InitTwitter()
        {
            CallAndroid(TwitterClass, "init");
        }

        /// <summary>
        /// Without a plugin the sign-in stand-in answers.
        /// </summary>
        public static void StartTwitterLogin(OnTwitterLoginSuccess successAction, OnTwitterLoginFail failAction)
        {
            if (!IsAndroid)
            {
                TwitterSession session = SignInService.TwitterLogin();
                if (session != null)
                {
                    if (successAction != null)
                    {
                        successAction(session);
                    }
                }
                else if (failAction != null)
                {
                    failAction(new ApiError(-1, "not signed in"));
                }
                return;
            }
            CallAndroid(TwitterClass, "login");
        }

        public static void StartTwitterLogout()
        {
            CallAndroid(TwitterClass, "logout");
        }

        #endregion

        #region iOS store

        /// <summary>
        /// The list comes back through IOSReturnProductList to callback.
        /// </summary>
        public static void GetProductList(string productIds, Action<List<SDKProducts>> callback)
        {
            _IOSProductsCallback = callback;
#if UNITY_IOS
            RequestProductList(productIds);
#endif
        }

        public static void IOSReturnProductList(string productList)
        {
            List<SDKProducts> products = SDKProducts.FromAppleIapMessage(productList);
            if (_IOSProductsCallback != null)
            {
                _IOSProductsCallback(products);
            }
        }

        public static void Buy(string productId)
        {
#if UNITY_IOS
            BuyProduct(productId);
#endif
        }

        #endregion

        #region Photo

        public static void AndoirdOpenCamera()
        {
            CallAndroid(PhotoClass, "openCamera");
        }

        public static void AndoirdOpenPick()
        {
            CallAndroid(PhotoClass, "openPick");
        }

        public static void IOS_OpenCamera()
        {
#if UNITY_IOS
            OpenCamera();
#endif
        }

        public static void IOS_OpenImagePick()
        {
#if UNITY_IOS
            OpenImagePick();
#endif
        }

        #endregion
    }
}
