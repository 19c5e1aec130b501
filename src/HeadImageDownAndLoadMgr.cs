/*
 * Puts a player's head picture on a UITexture, either from an asset named by normalUrl or from an
 * uploaded picture named by uploadUrl, found in the memory cache, then in the local photo folder,
 * and otherwise queued for download.
 */
using System.Collections.Generic;
using UnityEngine;
using System.IO;

public class HeadImageDownAndLoadMgr
{
    private Dictionary<string, Texture> TextureCache = new Dictionary<string, Texture>();

    public HeadImageDownAndLoadMgr()
    {

    }

    /// <summary>
    /// The first texture stored for a key is kept; later calls with the same key are ignored.
    /// </summary>
    public void AddTextureToCache(string uil, Texture texture)
    {
        if (!TextureCache.ContainsKey(uil))
        {
            TextureCache.Add(uil, texture);
        }
    }

    public void SetImage(UITexture icon, string normalUrl, string uploadUrl, System.Action onCallBack = null)
    {
        // The asset is tried only when there is no upload name; if loading returns null the method
        // falls through to the upload lookups.
        if (string.IsNullOrEmpty(uploadUrl))
        {
            Texture tex = GameAssetCache.LoadTexture(normalUrl, true, true, true, false, true);
            if (tex != null)
            {
                icon.mainTexture = tex;
                return;
            }
        }
        //判断网络图片是否在本地缓存
        if (SetImageOK(icon, uploadUrl ?? string.Empty))
        {
            return;
        }
        if (!File.Exists(GameAssetCache.LOCAL_PHOTO_PATH + uploadUrl))
        {
            string url = SdkforWin.downloadPhotoUrl + uploadUrl;
            GameDebug.Log("=== not null not exists to download url====" + url, "MyDebug=");
            // onCallBack goes only to the download queue; the cache and file paths return without
            // calling it.
            HeadImageDownAndLoadUI.GetInstance().AddToDownAndLoad(icon, url, onCallBack);
        }
        else
        {
            GameDebug.Log("=== LOCAL_PHOTO_PATH + uploadUrl====" + GameAssetCache.LOCAL_PHOTO_PATH + uploadUrl, "MyDebug=");
            // A picture read from disk here is not added to TextureCache.
            Texture2D texturenew = RolePhotoControl.BttetoPicByByte(RolePhotoControl.ReadFileBytes(GameAssetCache.LOCAL_PHOTO_PATH + uploadUrl));
            GameDebug.Log("=== not null exists texture====" + texturenew.name, "MyDebug=");
            icon.mainTexture = texturenew;
            texturenew = null;
        }
    }
    /// <summary>
    /// 判断网络如图片是否在本地
    /// </summary>
    /// <param name="icon"></param>
    /// <param name="uil"></param>
    /// <returns></returns>
    private bool SetImageOK(UITexture icon, string uil)
    {
        if (TextureCache.ContainsKey(uil))
        {
            icon.mainTexture = TextureCache[uil];
            return true;
        }
        return false;
    }

}
