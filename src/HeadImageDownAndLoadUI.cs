/*
 * Queues head images for download from the web or for loading from the local photo folder, and
 * puts them into UITextures. AddToDownAndLoad sorts each request by whether a file named after the
 * last URL segment already exists. Update then starts at most AllDownDownNum coroutines at a time,
 * shared between downloads and loads. Finished images go to the texture cache and to their icon,
 * downloads are also saved to disk, and the object deactivates itself once both queues are empty.
 * GetInstance creates the single instance from a prefab or reactivates it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class HeadImageDownAndLoadUI : MonoBehaviour
{
	private const string PROTOCOL = "file:///";

	/// <summary>
	/// Caps the number of coroutines running at once; DownLoadingNum counts both downloads and file
	/// loads against it.
	/// </summary>
	private int AllDownDownNum = 7;

	private int DownLoadingNum;

	/// <summary>
	/// DownList holds URLs whose download has not started. DownDic keeps each URL with the first
	/// icon registered for it until its download ends, so a repeated URL is never queued twice.
	/// </summary>
	private List<string> DownList = new List<string>();

	private Dictionary<string, UITexture> DownDic = new Dictionary<string, UITexture>();

	/// <summary>
	/// Uses the same scheme for local loads, keyed by icon, so each UITexture has at most one
	/// pending file.
	/// </summary>
	private List<UITexture> LoadList = new List<UITexture>();

	private Dictionary<UITexture, string> LoadDic = new Dictionary<UITexture, string>();

	private static HeadImageDownAndLoadUI HeadImageUIInstance;

	private string LOCAL_PHOTO_PATH = BundleConfig.LOCAL_RESOURCE_PATH + "HeadPhoto/";

	private Action OnDownloadCallBack;

	public static HeadImageDownAndLoadUI GetInstance()
	{
		if (HeadImageUIInstance == null)
		{
			GameObject original = GameAssetCache.LoadPrefab("Prefabs/HeadImageUI/HeadImageDownAndLoadUI") as GameObject;
			GameObject gameObject = UnityEngine.Object.Instantiate<GameObject>(original);
			HeadImageUIInstance = gameObject.GetComponent<HeadImageDownAndLoadUI>();
			return HeadImageUIInstance;
		}
		// Close deactivates the object, which stops its Update, so every request made through here
		// reactivates it.
		if (!HeadImageUIInstance.gameObject.activeSelf)
		{
			HeadImageUIInstance.gameObject.SetActive(true);
		}
		return HeadImageUIInstance;
	}

	private void Close()
	{
		HeadImageUIInstance.gameObject.SetActive(false);
	}

	public void AddToDownAndLoad(UITexture icon, string uil, Action OnCallBack = null)
	{
		string iconName = GetIconName(uil);
		// Local files are matched by name only, so two URLs that end in the same name share one
		// file.
		if (IsExistFile(iconName))
		{
			if (!LoadDic.ContainsKey(icon))
			{
				LoadDic.Add(icon, uil);
				LoadList.Add(icon);
			}
			return;
		}
		// The callback is added even when the URL is already queued; the next successful download
		// runs the callbacks waiting and drops them.
		OnDownloadCallBack += OnCallBack;
		if (!DownDic.ContainsKey(uil))
		{
			DownDic.Add(uil, icon);
			DownList.Add(uil);
			for (int i = 0; i < DownList.Count; i++)
			{
				GameDebug.Log("loadui AddToDownAndLoad DownList===" + DownList[i], "MyDebug=");
			}
		}
	}

	private void Update()
	{
		// Entries leave the dictionaries only when their coroutine ends, so the object stays
		// active while any transfer is running.
		if (DownDic.Count == 0 && LoadDic.Count == 0)
		{
			Close();
		}
		// Walks backwards so that Remove does not shift the entries not yet visited. Once the cap
		// is reached the rest wait for a later frame.
		for (int num = DownList.Count - 1; num >= 0; num--)
		{
			if (DownLoadingNum >= AllDownDownNum)
			{
				break;
			}
			string text = DownList[num];
			if (DownDic.ContainsKey(text))
			{
				UITexture headicon = DownDic[text];
				GameDebug.Log("loadui AddToDownAndLoad Update DownList[path]===" + headicon.gameObject.name, "MyDebug=");
				StartCoroutine(DownImage(headicon, text));
				DownList.Remove(text);
			}
		}
		for (int num2 = LoadList.Count - 1; num2 >= 0; num2--)
		{
			if (DownLoadingNum >= AllDownDownNum)
			{
				break;
			}
			UITexture uITexture = LoadList[num2];
			if (LoadDic.ContainsKey(uITexture))
			{
				string uil = LoadDic[uITexture];
				StartCoroutine(LoadImage(uITexture, uil));
				LoadList.Remove(uITexture);
			}
		}
	}

	private IEnumerator DownImage(UITexture headicon, string uil)
	{
		DownLoadingNum++;
		float _downLoadTimeout = 0f;
		WWW download = new WWW(uil);
		// The 15 second timeout grows only while progress stays at 0 and resets once bytes arrive,
		// so a slow download that keeps moving is never cut off.
		while (!download.isDone)
		{
			if (download.progress == 0f)
			{
				_downLoadTimeout += Time.deltaTime;
			}
			else
			{
				_downLoadTimeout = 0f;
			}
			// A timed-out download neither runs nor clears the waiting callbacks.
			if (_downLoadTimeout > 15f)
			{
				download.Dispose();
				DownLoadingNum--;
				if (DownDic.ContainsKey(uil))
				{
					DownDic.Remove(uil);
				}
				yield break;
			}
			yield return 1;
		}
		yield return download;
		if (!string.IsNullOrEmpty(download.error))
		{
			GameDebug.Log("rolephoto DownImage error===" + download.error, "MyDebug=");
		}
		else
		{
			Texture texture = download.texture;
			// An image no larger than 8 by 8 pixels is treated as no image: nothing is cached,
			// shown or saved.
			if (texture.width > 8 || texture.height > 8)
			{
				Game.HeadImageDownAndLoadMgr.AddTextureToCache(uil, texture);
				headicon.mainTexture = texture;
				GameDebug.Log("rolephoto DownImage success ===" + headicon.name, "MyDebug=");
				string iconName = GetIconName(uil);
				// The existing file is removed before the new bytes are written; DeleteFile
				// changes .asset to .ab in the name first.
				DeleteFile(iconName);
				WriteFile(download.bytes, iconName);
				if (OnDownloadCallBack != null)
				{
					OnDownloadCallBack();
					OnDownloadCallBack = null;
				}
			}
		}
		DownLoadingNum--;
		if (DownDic.ContainsKey(uil))
		{
			DownDic.Remove(uil);
		}
	}

	private IEnumerator LoadImage(UITexture headicon, string uil)
	{
		DownLoadingNum++;
		string iconname = GetIconName(uil);
		WWW www = ReadFile(iconname);
		yield return www;
		Texture texture = www.texture;
		Game.HeadImageDownAndLoadMgr.AddTextureToCache(uil, texture);
		headicon.mainTexture = texture;
		DownLoadingNum--;
		if (LoadDic.ContainsKey(headicon))
		{
			LoadDic.Remove(headicon);
		}
	}

	public void WriteFile(byte[] bytes, string filePath)
	{
		string path = GeneralPathFactory.FormatPath(LOCAL_PHOTO_PATH + filePath);
		string path2 = path.Substring(0, path.LastIndexOf('/'));
		DirectoryInfo directoryInfo = new DirectoryInfo(path2);
		if (!directoryInfo.Exists)
		{
			directoryInfo.Create();
		}
		FileStream fileStream = new FileStream(LOCAL_PHOTO_PATH + filePath, FileMode.Create);
		fileStream.Write(bytes, 0, bytes.Length);
		fileStream.Flush();
		fileStream.Close();
	}

	private WWW ReadFile(string filePath)
	{
		return new WWW(PROTOCOL + LOCAL_PHOTO_PATH + filePath);
	}

	private bool IsExistFile(string uilname)
	{
		return File.Exists(LOCAL_PHOTO_PATH + uilname);
	}

	private void DeleteFile(string filePath)
	{
		FileInfo fileInfo = new FileInfo(LOCAL_PHOTO_PATH + filePath.Replace(".asset", ".ab"));
		if (fileInfo.Exists)
		{
			fileInfo.Delete();
		}
	}

	private string GetIconName(string uil)
	{
		// For example, "a/b/c.jpg" gives "c.jpg", and a string without '/' is returned whole.
		string[] array = uil.Split('/');
		return array[array.Length - 1];
	}
}
