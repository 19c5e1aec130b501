/*
 * Lets the player choose a photo, uploads it to SdkforWin.uploadPhotoUrl, and passes the server's
 * auth string to a handler the caller supplies. Every open method first stores its handler in the
 * static OnUploadSuccessEvent. On Windows, a native open-file dialog returns a path; LoadTexture
 * reads it through WWW, re-encodes it as PNG and uploads it. ShowPhotoBase64 and ShowPhotoFilePath
 * feed bytes into the same UpLoadPhotoToServer path. The upload coroutine posts the bytes with the
 * game's UploadPhotoAuth token, parses the JSON reply and invokes the handler only when the result
 * is "success".
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.Runtime.InteropServices;

//C#调用Windows自带对话框
public class RolePhotoControl : MonoBehaviour
{
    public UITexture icon;
    /// <summary>
    /// Assigned in Awake, so Instance is null until a component has awoken, and the most recently
    /// awoken component wins.
    /// </summary>
    private static RolePhotoControl instance;
    private Texture BigImage;
    private static string filePath = string.Empty;
    private static string fileName = string.Empty;
    private string LOCAL_PHOTO_PATH = BundleConfig.LOCAL_RESOURCE_PATH + "HeadPhoto/";
    /// <summary>
    /// Reset to false by every UpLoadPhotoToServer call and set to true only after the server
    /// answers "success".
    /// </summary>
    private bool isUpload;

    public delegate void OnUploadSuccess(string auth);

    /// <summary>
    /// Static, so handlers outlive any single instance. Each open call replaces the handler with its
    /// own, so a success invokes only the latest caller's.
    /// </summary>
    public static OnUploadSuccess OnUploadSuccessEvent;

    public static RolePhotoControl Instance
    {
        get
        {
            return RolePhotoControl.instance;
        }
    }

    void Awake()
    {
        RolePhotoControl.instance = this;
    }

    /// <summary>
    /// The handler is replaced before the dialog opens, so a cancelled dialog still leaves this
    /// caller's handler registered. When GetOpenFileName returns false, nothing is loaded or
    /// uploaded.
    /// </summary>
    public void OpenWindowsPick(RolePhotoControl.OnUploadSuccess uploadSuccessEvent)
    {
        RolePhotoControl.OnUploadSuccessEvent = uploadSuccessEvent;
        //调用Window打开文件对话框
        OpenFileName ofn = new OpenFileName();
        // The native API reads structSize to check the marshalled layout, so it must be set before
        // the call.
        ofn.structSize = Marshal.SizeOf(ofn);
        // The MAX_PATH-sized buffers cap what the dialog can return. maxFile and maxFileTitle tell it
        // that capacity, so a longer path does not fit.
        ofn.file = new string(new char[260]);
        ofn.maxFile = ofn.file.Length;
        ofn.fileTitle = new string(new char[260]);
        ofn.maxFileTitle = ofn.fileTitle.Length;
        // The dialog starts in the Unity data folder; flag 0x00000008 is included together with
        // the other flags.
        ofn.initialDir = UnityEngine.Application.dataPath;
        ofn.title = "Open Project";
        ofn.filter = "图片文件(*.jpg*.png)\0*.jpg;*.png";
        ofn.defExt = "JPG";//显示文件的类型  //注意 一下项目不一定要全选 但是0x00000008项不要缺少
        ofn.flags = 0x00080000 | 0x00001000 | 0x00000800 | 0x00000200 | 0x00000008;//OFN_EXPLORER|OFN_FILEMUSTEXIST|OFN_PATHMUSTEXIST| OFN_ALLOWMULTISELECT|OFN_NOCHANGEDIR
        if (WindowDll.GetOpenFileName(ofn))
        {
            GameDebug.Log("======RolePhotoControl OpenWindowsPick======"+ofn.file, "MyDebug=");
            // On success ofn.file holds the chosen path, which is kept in the static filePath.
            filePath = ofn.file;

            loadPicByUrl(filePath);

        }
    }

    private void loadPicByUrl(string _url)
    {
        string url = string.Empty;
        {
            url = "file://" + _url;
        }

        StartCoroutine(LoadTexture(url));

    }

    private IEnumerator LoadTexture(string pathName)
    {
        // Yielding the WWW object suspends the coroutine until the read finishes.
        WWW www = new WWW(pathName.Replace("\\", "/"));
        Debug.Log("LoadTexture path ===" + pathName.Replace("\\", "/"));
        yield return www;

        if (www.isDone)
        {
            Texture tex = www.texture;

            int width = tex.width;
            int height = tex.height;
            int newWidth = 100;
            int newHeight = 100;
            int inWidth = 0;
            int inHeight = 0;
       
            GetCutSize(newHeight, newWidth, height, width, out inHeight, out inWidth);

            // BigImage keeps the full-size texture as loaded.
            BigImage = tex;

            // The texture is re-encoded, so a chosen JPG is uploaded as PNG bytes.
            byte[] bytes = ((Texture2D)tex).EncodeToPNG();

            UpLoadPhotoToServer(bytes, Singleton<Game>.Instance.UploadPhotoAuth);


        }
    }

    /// <summary>
    /// 上传图片到服务器上
    /// </summary>
    public void UpLoadPhotoToServer(byte[] bytes, string authorization)
    {
        // Each call clears the success flag before starting a new upload coroutine.
        isUpload = false;
        StartCoroutine(UpLoadPhoto(bytes,authorization));
    }
	
	
    /// <summary>
    /// 上传图片到服务器上
    /// </summary>
    IEnumerator UpLoadPhoto(byte[] b, string authorization)
    {
        GameDebug.Log("StartCoroutine UpLoadPhoto= isUpload==" + isUpload,"MyDebug=");
        if (isUpload)
        {
            yield return null;
        }

        // The bytes are sent as the raw request body, with the Content-Type and Authorization
        // headers set here.
        Dictionary<string, string> headers = new Dictionary<string, string>();
        headers["Content-Type"] = "multipart/form-data";
        headers.Add("Authorization", authorization);

       
        GameDebug.Log("upload photo SdkforWin.uploadPhotoUrl===" + SdkforWin.uploadPhotoUrl,"MyDebug=");

        // Passing post data makes WWW send a POST to the upload URL.
        WWW www = new WWW(SdkforWin.uploadPhotoUrl, b,headers);
        yield return www;
        // A transport error is only logged; the handler is not invoked.
        if (!string.IsNullOrEmpty(www.error))
        {
            GameDebug.Log("upload photo error  www.error===" + www.error,"MyDebug=");
        }
        else if (!string.IsNullOrEmpty(www.text))
        {
            GameDebug.Log("upload photo success  www.tex===" + www.text,"MyDebug=");
            // The reply is expected to be JSON with string fields "result" and "auth".
            JSONObject obj = JSONConvert.DeserializeObject(www.text);
            string result = (string)obj["result"];
            string auth = (string)obj["auth"];
            // Only the exact string "success" counts; any other result ends the coroutine without
            // calling the handler.
            if (result.Equals("success"))
            {
                isUpload = true;
                if (OnUploadSuccessEvent != null)
                {
                    // Invokes whichever handler the most recent open call registered, passing the
                    // server's auth string.
                    OnUploadSuccessEvent(auth);
                }

            }
        }
    }

    //base64 -> pic
    Texture2D BttetoPic(string base64)
    {

        // The 600x400 size is only a starting size; LoadImage replaces it with the decoded image's
        // size.
        Texture2D texture = new Texture2D(600, 400);
        byte[] bytes = Convert.FromBase64String(base64); ;
        texture.LoadImage(bytes); // this will auto-resize the texture dimensions

        return texture;

    }

    /// <summary>
    /// 二进制流转化成图片
    /// </summary>
    /// <param name="bytes"></param>
    /// <returns></returns>
    public static Texture2D BttetoPicByByte(byte[] bytes)
    {
        // Static, so callers can decode bytes into a texture without an instance.
        Texture2D texture = new Texture2D(100, 100);
        texture.LoadImage(bytes); // this will auto-resize the texture dimensions
        return texture;

    }

    /// <summary>
    /// 将图片裁剪成指定的比例
    /// </summary>
    private static void GetCutSize(int targetHeight, int targetWidth, int curHeight, int curWidth, out int newHeight, out int newWidth)
    {
        // Shrinks to fit inside the target and never enlarges. A 400x200 (w x h) image into
        // 100x100 gives ratio 0.25, so 100x50. An 80x400 image keeps ratio 1 for the width, but
        // its height of 400 exceeds 100, so the ratio becomes 0.25, giving 20x100. A 60x40 image
        // stays 60x40.
        int th = targetHeight;
        int tw = targetWidth;
        int w = curWidth;
        int h = curHeight;
        float changeRatio = 1;
        if (w > tw)
        {
            changeRatio = (float)tw / (float)w;
        }
        // The first pass scales by width only; if the resulting height still exceeds the target,
        // the ratio is recomputed from the height alone.
        newHeight = (int)(h * changeRatio);
        if (newHeight > th)
        {
            changeRatio = (float)th / (float)h;
        }
        newHeight = (int)(h * changeRatio);
        newWidth = (int)(w * changeRatio);
    }

    /// <summary>
    /// Uploads the photo given as base64 
    /// </summary>
    /// <param name="base64">Base64.</param>
    public void ShowPhotoBase64(string base64)
    {
        // Convert.FromBase64String throws FormatException on malformed input, and it is not caught
        // here.
        byte[] inputBytes = System.Convert.FromBase64String(base64);
        Debug.Log("=========ShowPhotoBase64 inputBytes ===" + inputBytes + ",, length =="+ inputBytes.Length);

        UpLoadPhotoToServer(inputBytes, Singleton<Game>.Instance.UploadPhotoAuth);


        // These assignments only drop the local references; the caller's string is unaffected.
        inputBytes = null;
        base64 = string.Empty;


    }

    public void ShowPhotoFilePath(string path)
    {
        // ReadFileBytes returns null on any read failure, so nothing is uploaded and no handler
        // runs.
        byte[] bytes = ReadFileBytes(path);
        if (bytes == null)
        {
            return;
        }
        GameDebug.Log("======RolePhotoControl ShowPhotoFilePath======" + path + ",,,bytes ==" + bytes + ",, length"+bytes.Length, "MyDebug=");
        UpLoadPhotoToServer(bytes, Singleton<Game>.Instance.UploadPhotoAuth);

    }

    /// <summary>
    /// 根据路径加载文件
    /// </summary>
    /// <param name="sPath"></param>
    /// <returns></returns>
    public static byte[] ReadFileBytes(string sPath)
    {
        // Allocates a buffer of the file's full length and fills it in one Read call. Any
        // exception is logged and turned into a null result.
        byte[] data = null;

        try
        {
            // Open file for reading
            FileStream _FileStream = new FileStream(sPath, FileMode.Open, FileAccess.Read, FileShare.Read);
            data = new byte[_FileStream.Length];
            // Read block of bytes from stream into the byte array
            _FileStream.Read(data, 0, data.Length);

            _FileStream.Close();
        }
        catch (Exception e)
        {
            GameDebug.Log("ReadFileBytes error==" + e, "MyDebug=");
            return null;
        }
        return data;

    }

    /// <summary>
    /// Andoirds the open camera.
    /// </summary>
    /// <param name="uploadSuccessEvent">Upload success event.</param>
    public void AndoirdOpenCamera(RolePhotoControl.OnUploadSuccess uploadSuccessEvent)
    {
        // Stores the handler, then asks the SDK manager to open the Android camera.
        RolePhotoControl.OnUploadSuccessEvent = uploadSuccessEvent;
        BattleWarShip.SDK.SDKManager.AndoirdOpenCamera();
    }

    /// <summary>
    /// Andoirds the open pick.
    /// </summary>
    /// <param name="uploadSuccessEvent">Upload success event.</param>
    public void AndoirdOpenPick(RolePhotoControl.OnUploadSuccess uploadSuccessEvent)
    {
        // Stores the handler, then asks the SDK manager to open the Android image picker.
        RolePhotoControl.OnUploadSuccessEvent = uploadSuccessEvent;
        BattleWarShip.SDK.SDKManager.AndoirdOpenPick();
    }





    /// <summary>
    /// Stores the handler, then asks the SDK manager to open the iOS camera.
    /// </summary>
    public void IOS_OpenCamera(RolePhotoControl.OnUploadSuccess uploadSuccessEvent)
    {
        RolePhotoControl.OnUploadSuccessEvent = uploadSuccessEvent;
        BattleWarShip.SDK.SDKManager.IOS_OpenCamera();
    }

    /// <summary>
    /// ios  open pick.
    /// </summary>
    public void IOS_OpenImagePick(RolePhotoControl.OnUploadSuccess uploadSuccessEvent)
    {
        // As with the other open methods, the handler is replaced before the SDK picker is opened.
        RolePhotoControl.OnUploadSuccessEvent = uploadSuccessEvent;

        BattleWarShip.SDK.SDKManager.IOS_OpenImagePick();
    }

}
