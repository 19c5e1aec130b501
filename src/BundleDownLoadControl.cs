/*
 * Keeps a local cache of Unity asset bundles in step with a server and loads them for the game. On
 * the update path, MoveStreamingAssetToCache copies packaged bundles into the cache, then
 * CompareLocalAndServerVersion reads the server version and level lists. From there it either
 * downloads a new client package and quits, or fetches every bundle whose MD5 differs, plus the
 * dependency and data bundles, before DoInitLocalData loads them and sets isLoadingFinish. InitNew
 * instead marks the cache ready without contacting the server. At runtime, Download queues batches
 * and Update runs one batch at a time through DoThreadDownLoad coroutines that fill
 * _dictLocalCatchs, which LoadBundleResource reads and DestroyBundle releases. _dictLocalMD5
 * mirrors the on-disk MD5 file, and progress flows through OnUpdateProgressText and m_textLabel.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System;
using LitJson;
using Object = UnityEngine.Object;

public class BundleDownLoadControl : MonoBehaviour
{
	/// <summary>
	/// Invoked with the userData given to Download, either when Update sees the batch finish or at
	/// once when ResLoaderFlag is 1.
	/// </summary>
	public delegate void DownLoadCallbackDel(object userData);

	/// <summary>
	/// value is a 0–1 fraction in these calls, text is empty when only the bar moves, and
	/// isUpdateSlider is 0 except in DoInitLocalData, which passes 1.
	/// </summary>
	public delegate void OnProgressHandle(float value, string text, int isUpdateSlider);

	[HideInInspector]
	public UILabel m_textLabel;

	/// <summary>
	/// ThreadDownload clears this list, and DoThreadDownLoad adds every cache read it starts; each
	/// request is disposed once its bundle is taken.
	/// </summary>
	public List<WWW> _wwwList = new List<WWW>();

	/// <summary>
	/// Every use appends a further ".ab", so the requested name is the constant plus ".ab"; the
	/// same holds for the two constants below.
	/// </summary>
	public const string Md5FileName = "dataMD5.ab";

	public const string DependFileName = "bundleDepend.ab";

	public const string DataFileName = "data.ab";

	/// <summary>
	/// Set true at the end of InitNew and DoInitLocalData; nothing in this class sets it back to
	/// false.
	/// </summary>
	[HideInInspector]
	public bool isLoadingFinish;

	/// <summary>
	/// Progress shared by the coroutines and Update; each phase resets it to 0 before reporting its
	/// own fraction.
	/// </summary>
	private float _sliderVal;

	private LocalBundleControl_bw _localResourceControl;

	private string m_LabelStr = string.Empty;

	/// <summary>
	/// Loaded bundles keyed by the asset name as passed to Download, not by the ".ab" file name;
	/// entries leave through DestroyBundle, DestoryAllBundle or FindBundleInCache with its destroy
	/// flag.
	/// </summary>
	private Dictionary<string, AssetBundle> _dictLocalCatchs = new Dictionary<string, AssetBundle>();

	/// <summary>
	/// Pending Download batches; Update starts only the first one and removes it when all of its
	/// coroutines are done, so batches run strictly in order.
	/// </summary>
	private LinkedList<ResourceLoadInfo> mResourceLoadInfos = new LinkedList<ResourceLoadInfo>();

	/// <summary>
	/// True from ThreadDownload until Update sees the batch finish, which stops Update from
	/// starting a second batch meanwhile.
	/// </summary>
	private bool _bInLoading = false;

	private ResVersionUrlConfig_bw _serverVersion;

	/// <summary>
	/// Asset key to MD5 text, loaded from the local MD5 file; each append or replace on that file
	/// below is paired with an update here so both stay equal.
	/// </summary>
	private Dictionary<string, string> _dictLocalMD5 = new Dictionary<string, string>();

	/// <summary>
	/// Taken from the server version's updatepath and put in front of every later server request.
	/// </summary>
	private string m_urlHttpRoot = string.Empty;

	/// <summary>
	/// Seconds counted only over frames where a request's progress is still exactly 0; any movement
	/// resets it, and going past 15 aborts that step.
	/// </summary>
	private float _downLoadTimeout;

	private ResourceLoadInfo _currentLoadInfo;

	/// <summary>
	/// One slot per asset of the running batch, indexed by the threadId given to DoThreadDownLoad;
	/// Update sums the slots' counts for progress.
	/// </summary>
	private List<ThreadDownloadInfo> _threadIndownList = new List<ThreadDownloadInfo>();

	/// <summary>
	/// BeginCreateThread starts no coroutine once _CurrentThreadCount reaches this cap; it is
	/// decremented when a DoThreadDownLoad coroutine ends.
	/// </summary>
	private int _MaxThreadCount = 100;

	private int _CurrentThreadCount;

	/// <summary>
	/// While _bInMoving, Update sums each entry's _cout and writes its _fileInfo pairs to the MD5
	/// file; OnThreadMoveEnd empties it.
	/// </summary>
	private List<ThreadMoveAssetInfo> _ThreadInMoveList = new List<ThreadMoveAssetInfo>();

	/// <summary>
	/// Set by MoveStreamingAssetToCache; Update checks it only when no batch is loading, and clears
	/// it before starting OnThreadMoveEnd.
	/// </summary>
	private bool _bInMoving;

	/// <summary>
	/// How many copy coroutines may be in flight before MoveStreamingAssetToCache yields a frame.
	/// </summary>
	private int maxMoveAssetIndex = 10;

	private string _version;

	/// <summary>
	/// Assigned the very list object of the current ResourceLoadInfo.assets, so the removals in
	/// DoThreadDownLoad shrink that batch's list too.
	/// </summary>
	private List<string> CurrentAssetList = new List<string>();

	private int tempcout = 0;

	private bool isUpdateChannelType = false;

	private bool isInitEndOver = false;

	/// <summary>
	/// Set by OnWriteSaveLevel; CompareLocalAndServerVersion waits on it after asking for the
	/// default level file.
	/// </summary>
	private bool isWriteLevelEnd = false;

	/// <summary>
	/// Counts copies that have ended, whether copied, skipped for a matching MD5 or failed;
	/// currentMoveAssetIndex counts copies still in flight.
	/// </summary>
	private int moveAssetIndex;

	private int currentMoveAssetIndex;

	private bool _isLoading;

	public event OnProgressHandle OnUpdateProgressText;

	public string LabelStrText
	{
		get
		{
			return m_LabelStr;
		}
	}

	/// <summary>
	/// Setup happens only when another component calls InitNew or CompareVersions.
	/// </summary>
	private void Start()
	{
	}

	/// <summary>
	/// Uses whatever is already in the local cache: loads the local MD5 list, shows full progress
	/// and marks loading finished with no server request.
	/// </summary>
	public void InitNew()
	{
		Debug.Log("初始化BundleManager.....");
		_localResourceControl = new LocalBundleControl_bw();
		_dictLocalMD5 = _localResourceControl.InitLocalMd5List();
		Debug.Log("Res and data all load in client ......");
		_sliderVal = 1f;
		OnUpdateProgress(_sliderVal, string.Empty);
		isInitEndOver = true;
		isLoadingFinish = true;
	}

	/// <summary>
	/// Copies every bundle listed in the packaged MD5 file from STEAMASSET_PATH into the local
	/// cache, then copies the dependency file, records the version and starts the server
	/// comparison.
	/// </summary>
	private IEnumerator MoveStreamingAssetToCache(string version)
	{
		Debug.Log("----开始从客户端复制versionMD5.ab文件到本地磁盘----");
		string md5Path = BundleConfig.STEAMASSET_PATH + BundleDownLoadControl.Md5FileName + ".ab";
		Debug.Log("versionMD5.txt路径===" + md5Path);
		WWW md5WWW = new WWW(md5Path);
		yield return md5WWW;
		if (!string.IsNullOrEmpty(md5WWW.error))
		{
			Debug.LogError("Client md5 file can't read. Error:" + md5WWW.error);
			yield break;
		}
		Dictionary<string, string> tmpMD5List = new Dictionary<string, string>();
		GetVersionMd5List(md5WWW.assetBundle, tmpMD5List);
		md5WWW.assetBundle.Unload(false);
		md5WWW.Dispose();
		md5WWW = null;
		// Lets Update report move progress from _ThreadInMoveList and start OnThreadMoveEnd once
		// no entry there is still moving.
		_bInMoving = true;
		_sliderVal = 0f;
		m_LabelStr = GameTexts.InitialResource1;
		OnUpdateProgress(_sliderVal, m_LabelStr);
		if (this.m_textLabel != null)
		{
			this.m_textLabel.text = m_LabelStr;
			Debug.Log(GameTexts.InitialResource1);
		}
		moveAssetIndex = 0;
		currentMoveAssetIndex = 0;
		// StartCoroutine runs each copy up to its first yield at once, so matching MD5s finish
		// inside this loop; at ten in flight the loop waits one frame, then carries on without
		// rechecking the count.
		foreach (KeyValuePair<string, string> kv in tmpMD5List)
		{
			if (currentMoveAssetIndex >= maxMoveAssetIndex)
			{
				yield return 0;
			}
			string key = kv.Key;
			string value = kv.Value;
			StartCoroutine(MoveStreamAssetToCacheOne(key, value, tmpMD5List.Count));
			currentMoveAssetIndex++;
		}
		// Waits until every entry has been counted as ended; failures count too, so a bad file
		// cannot stall this loop.
		while (moveAssetIndex < tmpMD5List.Count)
		{
			yield return 0;
		}
		Debug.Log("----开始客户端复制bundleDepend.ab文件到本地----");
		string bundlePath = BundleConfig.STEAMASSET_PATH + BundleDownLoadControl.DependFileName + ".ab";
		WWW bundleWWW = new WWW(bundlePath);
		yield return bundleWWW;
		if (!string.IsNullOrEmpty(bundleWWW.error))
		{
			Debug.LogError("Client md5 file can't read. Error:" + bundleWWW.error);
			yield break;
		}
		// The old file is deleted before writing so the packaged dependency file fully replaces
		// it.
		_localResourceControl.Delete(BundleDownLoadControl.DependFileName + ".ab");
		_localResourceControl.Write(bundleWWW.bytes, BundleDownLoadControl.DependFileName + ".ab");
		bundleWWW.assetBundle.Unload(false);
		bundleWWW.Dispose();
		bundleWWW = null;
		// The version is written before CompareVersions so the comparison starts from the packaged
		// version.
		_localResourceControl.WriteNewVersionFile(version);
		CompareVersions();
	}

	/// <summary>
	/// Copies one packaged bundle into the cache unless the local MD5 for k already equals v, then
	/// records v and advances the shared counters.
	/// </summary>
	private IEnumerator MoveStreamAssetToCacheOne(string k, string v, int count)
	{
		// True when k has no local MD5 yet, so the new line is appended rather than replaced.
		bool flag = true;
		if (_dictLocalMD5.ContainsKey(k))
		{
			flag = false;
			string tempMd5 = _dictLocalMD5[k];
			// Same MD5 means the cached file is taken as current: the entry counts as done with no
			// copy.
			if (tempMd5.Equals(v))
			{
				moveAssetIndex++;
				currentMoveAssetIndex--;
				_sliderVal = (float)moveAssetIndex / (float)count;
				yield break;
			}
		}
		// Maps the asset path to its bundle file name, as in "Assets/x/y.prefab" to
		// "Assets/x/y.ab"; mp3 and ogg names stay as they are.
		string name = GetAssetLoadName(k);
		m_LabelStr = GameTexts.InitialResource2;
		OnUpdateProgress(_sliderVal, m_LabelStr);
		if (this.m_textLabel != null)
		{
			this.m_textLabel.text = m_LabelStr;
		}
		WWW www = new WWW(BundleConfig.STEAMASSET_PATH + name);
		yield return www;
		// A read error still counts the entry as done, so the waiting loop in
		// MoveStreamingAssetToCache can finish.
		if (!string.IsNullOrEmpty(www.error))
		{
			Debug.LogError("Client depend can't read. Error:" + www.error);
			moveAssetIndex++;
			currentMoveAssetIndex--;
			_sliderVal = (float)moveAssetIndex / (float)count;
			OnUpdateProgress(_sliderVal, string.Empty);
			yield break;
		}
		_localResourceControl.Delete(name);
		_localResourceControl.Write(www.bytes, name);
		if (flag)
		{
			_localResourceControl.AppendMD5ToFile(k, v);
			_dictLocalMD5[k] = v;
		}
		else
		{
			_localResourceControl.ReplaceMd5ToFile(k, v);
			_dictLocalMD5[k] = v;
		}
		// Audio files are not bundles, so only other files have their loaded bundle released.
		if (!k.ToString().Contains(".mp3") && !k.ToString().Contains(".ogg") && www.assetBundle != null)
		{
			www.assetBundle.Unload(false);
		}
		www.Dispose();
		www = null;
		Debug.Log("复制文件成功++++++++++++" + moveAssetIndex + "/" + count);
		moveAssetIndex++;
		currentMoveAssetIndex--;
		float tempSliderVal = (float)moveAssetIndex / (float)count;
		// Eases progress along a sine curve: 5 of 10 done gives sin(π/4) ≈ 0.71, and 10 of 10
		// gives sin(π/2) = 1.
		float tempVal = (float)Math.PI * tempSliderVal / 2f;
		_sliderVal = Mathf.Sin(tempVal);
		OnUpdateProgress(_sliderVal, string.Empty);
	}

	public void CompareVersions()
	{
		StartCoroutine(CompareLocalAndServerVersion());
	}

	/// <summary>
	/// Main update flow: server version, then level list, then a client update or a resource
	/// update, then a data update, and finally InitLocalData. Any timeout or error ends the
	/// coroutine with a failure label.
	/// </summary>
	private IEnumerator CompareLocalAndServerVersion()
	{
		Debug.Log("----比较版本-----");
		WWW serverVersionWWW = new WWW(BundleConfig.ServerVersionUrl);
		_downLoadTimeout = 0f;
		// Example: at 60 fps, about 900 frames with no progress exceed 15 seconds; a slow but
		// moving request never times out.
		while (!serverVersionWWW.isDone)
		{
			if (serverVersionWWW.progress == 0f)
			{
				_downLoadTimeout += Time.deltaTime;
			}
			else
			{
				_downLoadTimeout = 0f;
			}
			if (_downLoadTimeout > 15f)
			{
				m_LabelStr = GameTexts.ConnectFails;
				OnUpdateProgress(0f, m_LabelStr);
				if (this.m_textLabel != null)
				{
					this.m_textLabel.text = m_LabelStr;
				}
				serverVersionWWW.Dispose();
				Debug.LogError("Server version url can't load !!!");
				yield break;
			}
			yield return 1;
		}
		if (serverVersionWWW.error != null)
		{
			m_LabelStr = GameTexts.ConnectFails;
			OnUpdateProgress(0f, m_LabelStr);
			if (this.m_textLabel != null)
			{
				this.m_textLabel.text = m_LabelStr;
			}
			Debug.LogError("Server version url can't load !!!");
			yield break;
		}
		OnUpdateProgress(0f, m_LabelStr);
		// The parsed server version decides every later branch, and its updatepath becomes the
		// root for all file URLs.
		ResVersionUrlConfig_bw serverVersion = new ResVersionUrlConfig_bw(serverVersionWWW.bytes);
		serverVersionWWW.Dispose();
		serverVersionWWW = null;
		m_urlHttpRoot = serverVersion.updatepath;
		Debug.Log("m_urlHttpRoot===" + m_urlHttpRoot);
		string localVersionStr = _localResourceControl.GetLocalCacheVersion();
		Debug.Log("localVersionStr===" + localVersionStr);
		// Local version text comes from the cache version file; IsNewCode against it selects the
		// client-package branch.
		VersionManager_bw localVersion = VersionManager_bw.FormatVersion(localVersionStr);
		bool isNewCode = serverVersion.IsNewCode(localVersion);
		WWW levelUpdatewww = new WWW(BundleConfig.ServerLevelUrl);
		while (!levelUpdatewww.isDone)
		{
			if (levelUpdatewww.progress == 0f)
			{
				_downLoadTimeout += Time.deltaTime;
			}
			else
			{
				_downLoadTimeout = 0f;
			}
			if (_downLoadTimeout > 15f)
			{
				m_LabelStr = GameTexts.ConnectFails;
				OnUpdateProgress(0f, m_LabelStr);
				if (m_textLabel != null)
				{
					m_textLabel.text = m_LabelStr;
				}
				levelUpdatewww.Dispose();
				Debug.LogError("levelUpdate url can't load !!!");
				yield break;
			}
			yield return 1;
		}
		if (levelUpdatewww.error != null)
		{
			m_LabelStr = GameTexts.ConnectFails;
			OnUpdateProgress(0f, m_LabelStr);
			if (m_textLabel != null)
			{
				m_textLabel.text = m_LabelStr;
			}
			Debug.LogError("levelUpdate url can't load !!!");
			yield break;
		}
		ResLevelUrlConfig levelConfig = new ResLevelUrlConfig(levelUpdatewww.bytes);
		bool LevelFileValid = _localResourceControl.IsExistLevelFile();
		Debug.Log("本地磁盘是否有<级别资源>信息===" + LevelFileValid);
		string localLevelStr = string.Empty;
		// Without a stored level file, level 1 is written first; OnWriteSaveLevel runs
		// synchronously, so the wait below ends at once.
		if (LevelFileValid)
		{
			localLevelStr = _localResourceControl.GetLocalLevelFile();
		}
		else
		{
			OnWriteSaveLevel(1);
			while (!isWriteLevelEnd)
			{
				yield return null;
			}
			localLevelStr = _localResourceControl.GetLocalLevelFile();
		}
		bool isNewLevelRes = false;
		Dictionary<string, string> NeedDownloadDic = new Dictionary<string, string>();
		// Resources listed for the stored level; if any is missing on disk, the resource update
		// runs even when the version is current.
		List<string> tempLvResList = levelConfig.GetThisLevelRes(localLevelStr);
		for (int i = 0; i < tempLvResList.Count; i++)
		{
			if (!_localResourceControl.IsExistFile(tempLvResList[i]))
			{
				isNewLevelRes = true;
			}
		}
		Debug.Log("isNewLevelRes==" + isNewLevelRes);
		// A newer client replaces the resource path: the package is saved to the cache and the app
		// quits instead of loading.
		if (isNewCode)
		{
			string installName = GetUpdateClientName();
			m_LabelStr = GameTexts.UpdateClient;
			OnUpdateProgress(_sliderVal, m_LabelStr);
			this.m_textLabel.text = m_LabelStr;
			string localVersion2 = "000";
			if (localVersion2 != serverVersion.gameversion.strVersion)
			{
				_sliderVal = 0f;
				OnUpdateProgress(_sliderVal, m_LabelStr);
				WWW clientWWW = new WWW(m_urlHttpRoot + installName);
				_downLoadTimeout = 0f;
				while (!clientWWW.isDone)
				{
					if (clientWWW.progress == 0f)
					{
						_downLoadTimeout += Time.deltaTime;
					}
					else
					{
						_downLoadTimeout = 0f;
					}
					if (_downLoadTimeout > 15f)
					{
						m_LabelStr = GameTexts.ConnectFails;
						OnUpdateProgress(_sliderVal, m_LabelStr);
						this.m_textLabel.text = m_LabelStr;
						clientWWW.Dispose();
						yield break;
					}
					// The package download shows its own progress fraction directly.
					_sliderVal = clientWWW.progress;
					OnUpdateProgress(_sliderVal, m_LabelStr);
					yield return 1;
				}
				if (clientWWW.error != null)
				{
					m_LabelStr = GameTexts.UpdateClientFails;
					OnUpdateProgress(_sliderVal, m_LabelStr);
					this.m_textLabel.text = m_LabelStr;
					Debug.Log("Server client can't load" + clientWWW.error);
					yield break;
				}
				_localResourceControl.Write(clientWWW.bytes, installName);
				m_LabelStr = GameTexts.BulidInstall;
				OnUpdateProgress(_sliderVal, m_LabelStr);
				this.m_textLabel.text = m_LabelStr;
			}
			// Reached after a saved package or a skipped download; errors and timeouts above have
			// already left the coroutine.
			Application.Quit();
			yield break;
		}
		bool isNewRes = serverVersion.IsNewResource(localVersion);
		Debug.Log("isNewRes==" + isNewRes);
		List<string> allDownLoadList = new List<string>();
		// Resources update when the server has new ones and bundles are in use (ResLoaderFlag 0),
		// or when the level's files are missing.
		if ((isNewRes && GameDataLoaderConfig.ResLoaderFlag == 0) || isNewLevelRes)
		{
			Debug.Log("-----更新本地资源----");
			m_LabelStr = GameTexts.UpdateResource1;
			OnUpdateProgress(_sliderVal, m_LabelStr);
			if (m_textLabel != null)
			{
				m_textLabel.text = m_LabelStr;
			}
			WWW serverMd5WWW = new WWW(m_urlHttpRoot + BundleDownLoadControl.Md5FileName + ".ab");
			_downLoadTimeout = 0f;
			while (!serverMd5WWW.isDone)
			{
				if (serverMd5WWW.progress == 0f)
				{
					_downLoadTimeout += Time.deltaTime;
				}
				else
				{
					_downLoadTimeout = 0f;
				}
				if (_downLoadTimeout > 15f)
				{
					m_LabelStr = GameTexts.ConnectFails;
					OnUpdateProgress(_sliderVal, m_LabelStr);
					if (m_textLabel != null)
					{
						m_textLabel.text = m_LabelStr;
					}
					serverMd5WWW.Dispose();
					Debug.LogError("Server md5Data can't load !!!");
					yield break;
				}
				yield return 1;
			}
			if (serverMd5WWW.error != null)
			{
				m_LabelStr = GameTexts.UpdateResourceFails1;
				OnUpdateProgress(_sliderVal, m_LabelStr);
				if (m_textLabel != null)
				{
					m_textLabel.text = m_LabelStr;
				}
				Debug.LogError("Server md5Data can't load !!!" + serverMd5WWW.error);
				yield break;
			}
			WWW dependMd5WWW = new WWW(m_urlHttpRoot + BundleDownLoadControl.DependFileName + ".ab");
			_downLoadTimeout = 0f;
			while (!dependMd5WWW.isDone)
			{
				if (dependMd5WWW.progress == 0f)
				{
					_downLoadTimeout += Time.deltaTime;
				}
				else
				{
					_downLoadTimeout = 0f;
				}
				if (_downLoadTimeout > 15f)
				{
					m_LabelStr = GameTexts.ConnectFails;
					OnUpdateProgress(_sliderVal, m_LabelStr);
					if (m_textLabel != null)
					{
						m_textLabel.text = m_LabelStr;
					}
					dependMd5WWW.Dispose();
					Debug.LogError("Server dependAB can't load !!!");
					yield break;
				}
				yield return 1;
			}
			if (dependMd5WWW.error != null)
			{
				m_LabelStr = GameTexts.UpdateResourceFails2;
				OnUpdateProgress(_sliderVal, m_LabelStr);
				if (m_textLabel != null)
				{
					m_textLabel.text = m_LabelStr;
				}
				Debug.LogError("Server dependAB can't load !!!" + dependMd5WWW.error);
				yield break;
			}
			// The server dependency map is loaded into DependControl before any bundle is fetched.
			this.InitBundleDepend(dependMd5WWW.assetBundle);
			dependMd5WWW.assetBundle.Unload(false);
			dependMd5WWW = null;
			Dictionary<string, string> serverMd5List = new Dictionary<string, string>();
			GetVersionMd5List(serverMd5WWW.assetBundle, serverMd5List);

			int index = 0;
			_sliderVal = 0f;
			OnUpdateProgress(_sliderVal, string.Empty);
			// Only server entries that belong to the current level's list are considered; later
			// duplicates overwrite earlier values.
			foreach (KeyValuePair<string, string> kv in serverMd5List)
			{
				string key = kv.Key;
				string value = kv.Value;
				if (tempLvResList.Contains(key))
				{
					if (!NeedDownloadDic.ContainsKey(key))
					{
						NeedDownloadDic.Add(key, value);
					}
					else
					{
						NeedDownloadDic[key] = value;
					}
				}
			}
			foreach (KeyValuePair<string, string> kv in NeedDownloadDic)
			{
				bool FileisUpdate = true;
				index++;
				// Progress counts entries visited, not bytes: the third of four entries shows
				// 0.75.
				_sliderVal = (float)index / (float)NeedDownloadDic.Count;
				OnUpdateProgress(_sliderVal, string.Empty);
				string key = kv.Key;
				string value = kv.Value;
				// 0 is current; 1 has no local MD5 (append); 2 has a different MD5 (replace); 3
				// has the same MD5 but no file on disk (replace).
				int isDownload = 0;
				if (_dictLocalMD5.ContainsKey(key))
				{
					string tempVer = _dictLocalMD5[key];
					if (value != tempVer)
					{
						isDownload = 2;
					}
					else if (!_localResourceControl.IsExistFile(key))
					{
						isDownload = 3;
					}
				}
				else
				{
					isDownload = 1;
				}
				if (isDownload != 0)
				{
					Debug.Log("----正在更新资源----");
					m_LabelStr = GameTexts.UpdateResource2 + "(" + index + "/" + NeedDownloadDic.Count + ")";
					OnUpdateProgress(_sliderVal, m_LabelStr);
					if (m_textLabel != null)
					{
						m_textLabel.text = m_LabelStr;
					}
					// Example: "Assets/My Model.prefab" becomes "Assets/My%20Model.ab" appended to
					// m_urlHttpRoot.
					string url = GetResHttpUrl(key);
					Debug.Log("从服务器更新文件...:" + m_urlHttpRoot + url);
					FileisUpdate = true;
					WWW updateFileWWW = new WWW(m_urlHttpRoot + url);
					_downLoadTimeout = 0f;
					while (!updateFileWWW.isDone)
					{
						if (updateFileWWW.progress == 0f)
						{
							_downLoadTimeout += Time.deltaTime;
						}
						else
						{
							_downLoadTimeout = 0f;
						}
						if (_downLoadTimeout > 15f)
						{
							m_LabelStr = GameTexts.ConnectFails;
							OnUpdateProgress(_sliderVal, m_LabelStr);
							if (m_textLabel != null)
							{
								m_textLabel.text = m_LabelStr;
							}
							updateFileWWW.Dispose();
							Debug.LogError("Server file can't load !!!");
							yield break;
						}
						yield return 1;
					}
					// One failed file ends the whole update; files written before it keep their
					// new MD5, so the next run skips them.
					if (updateFileWWW.error != null)
					{
						Debug.LogError("Server file can't load !!!");
						m_LabelStr = GameTexts.ConnectFails;
						OnUpdateProgress(_sliderVal, m_LabelStr);
						if (m_textLabel != null)
						{
							m_textLabel.text = m_LabelStr;
						}
						FileisUpdate = false;
						yield break;
					}
					if (FileisUpdate)
					{
						_localResourceControl.Delete(url);
						_localResourceControl.Write(updateFileWWW.bytes, url);
						if (isDownload == 1)
						{
							_localResourceControl.AppendMD5ToFile(key, value);
							_dictLocalMD5[key] = value;
						}
						else if (isDownload == 2 || isDownload == 3)
						{
							_localResourceControl.ReplaceMd5ToFile(key, value);
							_dictLocalMD5[key] = value;
						}
						allDownLoadList.Add(key);
						if (!key.ToString().Contains(".mp3") && !key.ToString().Contains(".ogg") && updateFileWWW.assetBundle != null)
						{
							updateFileWWW.assetBundle.Unload(false);
						}
						updateFileWWW.Dispose();
						updateFileWWW = null;
						continue;
					}
					continue;
				}
				Debug.Log("跳过文件...:" + key);
				m_LabelStr = GameTexts.OverDocument + "(" + index + "/" + NeedDownloadDic.Count + ")";
				OnUpdateProgress(_sliderVal, m_LabelStr);
				if (m_textLabel != null)
				{
					m_textLabel.text = m_LabelStr;
				}
				// Skipped files yield a frame so the label can show each count.
				yield return 0;
			}
			// The dependency file is fetched again and written only after all bundles succeed, so
			// the cache never holds the new map without its bundles.
			string bundlePath2 = m_urlHttpRoot + BundleDownLoadControl.DependFileName + ".ab";
			bool bundleIsUpdate = false;
			_sliderVal = 0f;
			m_LabelStr = GameTexts.ResourceDocument;
			OnUpdateProgress(_sliderVal, m_LabelStr);
			if (m_textLabel != null)
			{
				m_textLabel.text = m_LabelStr;
			}
			Debug.Log("从服务器更新文件...:" + bundlePath2);
			bundleIsUpdate = true;
			WWW bundleWWW2 = new WWW(bundlePath2);
			_downLoadTimeout = 0f;
			while (!bundleWWW2.isDone)
			{
				if (bundleWWW2.progress == 0f)
				{
					_downLoadTimeout += Time.deltaTime;
				}
				else
				{
					_downLoadTimeout = 0f;
				}
				if (_downLoadTimeout > 15f)
				{
					m_LabelStr = GameTexts.ConnectFails;
					OnUpdateProgress(_sliderVal, m_LabelStr);
					if (m_textLabel != null)
					{
						m_textLabel.text = m_LabelStr;
					}
					bundleWWW2.Dispose();
					Debug.LogError("Server depend file can't read.");
					yield break;
				}
				_sliderVal = bundleWWW2.progress;
				OnUpdateProgress(_sliderVal, string.Empty);
				yield return 1;
			}
			if (!string.IsNullOrEmpty(bundleWWW2.error))
			{
				m_LabelStr = GameTexts.UpdateResourceFails;
				OnUpdateProgress(_sliderVal, m_LabelStr);
				if (m_textLabel != null)
				{
					m_textLabel.text = m_LabelStr;
				}
				bundleIsUpdate = false;
				Debug.LogError("Server depend file can't read. Error:" + bundleWWW2.error);
				yield break;
			}
			if (bundleIsUpdate)
			{
				_localResourceControl.Delete(BundleDownLoadControl.DependFileName + ".ab");
				_localResourceControl.Write(bundleWWW2.bytes, BundleDownLoadControl.DependFileName + ".ab");
				bundleWWW2.assetBundle.Unload(false);
				bundleWWW2.Dispose();
				bundleWWW2 = null;
				// Only the resource part of the local version (index 2) moves to the server value,
				// and only after every step above succeeded, so an interrupted update repeats next
				// run.
				localVersionStr = UpdateServerVersionToLocal(localVersionStr, serverVersion.gameversion.strVersion, 2);
			}
		}
		bool isNewData = serverVersion.IsNewData(localVersion);
		Debug.Log("isNewData==" + isNewData);
		WWW serverData = null;
		if (isNewData)
		{
			Debug.Log("-----更新游戏数据-----");
			_sliderVal = 0f;
			m_LabelStr = GameTexts.GameData;
			OnUpdateProgress(_sliderVal, m_LabelStr);
			if (m_textLabel != null)
			{
				m_textLabel.text = m_LabelStr;
			}
			serverData = new WWW(m_urlHttpRoot + BundleDownLoadControl.DataFileName + ".ab");
			// This request has no timeout; it polls every 0.01 seconds until it is done.
			while (!serverData.isDone)
			{
				_sliderVal = serverData.progress;
				OnUpdateProgress(_sliderVal, string.Empty);
				yield return new WaitForSeconds(0.01f);
			}
			if (serverData.error != null)
			{
				m_LabelStr = GameTexts.GameDataFails;
				OnUpdateProgress(_sliderVal, m_LabelStr);
				if (m_textLabel != null)
				{
					m_textLabel.text = m_LabelStr;
				}
				Debug.LogError("Server data can't download !!!" + serverData.error);
				yield break;
			}
			_localResourceControl.Delete(BundleDownLoadControl.DataFileName + ".ab");
			_localResourceControl.Write(serverData.bytes, BundleDownLoadControl.DataFileName + ".ab");
			serverData.assetBundle.Unload(false);
			serverData.Dispose();
			serverData = null;
			// The data part of the version (index 3) is updated after data.ab is written.
			localVersionStr = UpdateServerVersionToLocal(localVersionStr, serverVersion.gameversion.strVersion, 3);
			Debug.Log("UpdateServerVersionToLocal===" + localVersionStr);
		}
		InitLocalData();
	}

	public void InitLocalData()
	{
		Debug.Log("------初始化数据-------");
		StartCoroutine(DoInitLocalData());
	}

	/// <summary>
	/// Loads the cached dependency map when bundles are in use and the cached data bundle when
	/// DataLoaderFlag is 0, then frees unused assets and marks loading finished.
	/// </summary>
	private IEnumerator DoInitLocalData()
	{
		_sliderVal = 0f;
		m_LabelStr = GameTexts.GoGame;
		OnUpdateProgress(_sliderVal, m_LabelStr, 1);
		if (m_textLabel != null)
		{
			m_textLabel.text = m_LabelStr;
		}
		if (GameDataLoaderConfig.ResLoaderFlag == 0)
		{
			WWW DependABWWW = _localResourceControl.Read(BundleDownLoadControl.DependFileName + ".ab");
			yield return DependABWWW;
			if (DependABWWW.error != null)
			{
				Debug.LogError("local depend can't load !!!" + DependABWWW.error);
				yield break;
			}
			InitBundleDepend(DependABWWW.assetBundle);
			DependABWWW.assetBundle.Unload(false);
			DependABWWW.Dispose();
			DependABWWW = null;
		}
		if (GameDataLoaderConfig.DataLoaderFlag == 0)
		{
			WWW localDataWWW = _localResourceControl.Read(BundleDownLoadControl.DataFileName + ".ab");
			yield return localDataWWW;
			if (localDataWWW.error != null)
			{
				Debug.LogError("local data can't load !!!");
				yield break;
			}
			// The data bundle is not unloaded here; GameDataLoader_bw keeps it.
			Singleton<GameDataLoader_bw>.Instance.SetDataAB(localDataWWW.assetBundle);
		}
		Resources.UnloadUnusedAssets();
		GC.Collect();
		Debug.Log("-----进入游戏-----");
		isLoadingFinish = true;
	}

	/// <summary>
	/// Batch loading takes priority: while it runs, the early return skips the move-progress
	/// branch.
	/// </summary>
	private void Update()
	{
		if (!_bInLoading && mResourceLoadInfos.Count > 0)
		{
			ThreadDownload(mResourceLoadInfos.First.Value);
		}
		if (_bInLoading)
		{
			int tempTotalVal = 0;
			foreach (ThreadDownloadInfo tempInfo in _threadIndownList)
			{
				tempTotalVal += tempInfo._cout;
			}
			// Sums the per-slot counts and divides by the current size of the batch's asset list.
			_sliderVal = (float)tempTotalVal / (float)_currentLoadInfo.assets.Count;
			OnUpdateProgress(_sliderVal, string.Empty);
			// The batch is removed and its callback called only after every slot reports it is no
			// longer loading.
			if (BeThreadDownloadOver())
			{
				if (mResourceLoadInfos != null && mResourceLoadInfos.Contains(_currentLoadInfo))
				{
					this.mResourceLoadInfos.Remove(_currentLoadInfo);
				}
				if (_currentLoadInfo.callbackDel != null)
				{
					_currentLoadInfo.callbackDel(_currentLoadInfo.userData);
				}
				_bInLoading = false;
				_currentLoadInfo = null;
				_threadIndownList.Clear();
				_threadIndownList = new List<ThreadDownloadInfo>();
			}
			return;
		}
		if (_bInMoving)
		{
			int tempTotalVal2 = 0;
			int assetCount = 1;
			if (_ThreadInMoveList.Count > 0)
			{
				assetCount = _ThreadInMoveList[0]._totalCount;
			}
			foreach (ThreadMoveAssetInfo tempThread in _ThreadInMoveList)
			{
				tempTotalVal2 += tempThread._cout;
				Dictionary<string, string> tempFileInfo = tempThread._fileInfo;
				foreach (KeyValuePair<string, string> kv in tempFileInfo)
				{
					WriteLocalMd5File(kv);
				}
			}
			_sliderVal = (float)tempTotalVal2 / (float)assetCount;
			m_LabelStr = GameTexts.InitialResource2 + "(" + tempTotalVal2 + "/" + assetCount + ")";
			OnUpdateProgress(_sliderVal, m_LabelStr);
			if (this.m_textLabel != null)
			{
				this.m_textLabel.text = m_LabelStr;
			}
			if (BeThreadMoveOver())
			{
				_bInMoving = false;
				StartCoroutine(OnThreadMoveEnd());
			}
		}
	}

	/// <summary>
	/// A key already in _dictLocalMD5 is replaced in the file, any other key is appended, and the
	/// dictionary takes the value either way.
	/// </summary>
	private void WriteLocalMd5File(KeyValuePair<string, string> kv)
	{
		bool IsNew = true;
		string key = kv.Key;
		string value = kv.Value;
		if (_dictLocalMD5.ContainsKey(key))
		{
			IsNew = false;
		}
		if (IsNew)
		{
			_localResourceControl.AppendMD5ToFile(key, value);
			_dictLocalMD5[key] = value;
		}
		else
		{
			_localResourceControl.ReplaceMd5ToFile(key, value);
			_dictLocalMD5[key] = value;
		}
	}

	/// <summary>
	/// True when no entry is moving, which includes an empty list.
	/// </summary>
	private bool BeThreadMoveOver()
	{
		foreach (ThreadMoveAssetInfo moveInfo in _ThreadInMoveList)
		{
			if (moveInfo._inMove)
			{
				return false;
			}
		}
		return true;
	}

	/// <summary>
	/// Runs after move mode ends: copies the packaged dependency file, writes _version as the local
	/// version and starts the server comparison.
	/// </summary>
	private IEnumerator OnThreadMoveEnd()
	{
		string bundlePath = BundleConfig.STEAMASSET_PATH + BundleDownLoadControl.DependFileName + ".ab";
		WWW bundleWWW = new WWW(bundlePath);
		yield return bundleWWW;
		if (!string.IsNullOrEmpty(bundleWWW.error))
		{
			Debug.LogError("Client md5 file can't read. Error:" + bundleWWW.error);
			yield break;
		}
		_localResourceControl.Delete(BundleDownLoadControl.DependFileName + ".ab");
		_localResourceControl.Write(bundleWWW.bytes, BundleDownLoadControl.DependFileName + ".ab");
		bundleWWW.assetBundle.Unload(false);
		bundleWWW.Dispose();
		bundleWWW = null;
		_ThreadInMoveList.Clear();
		_localResourceControl.WriteNewVersionFile(_version);
		CompareVersions();
	}

	/// <summary>
	/// With ResLoaderFlag 1 or a UI request, loads from Resources after trimming the prefix and
	/// extension, e.g. "Assets/Resources/UI/Icon.png" to "UI/Icon". Otherwise it reads only from
	/// bundles already cached by Download, returning null when the bundle is absent.
	/// </summary>
	public Object LoadBundleResource(string assetName, string resName, bool bMainAsset, Type type, bool isUI = false)
	{
		if (GameDataLoaderConfig.ResLoaderFlag == 1 || isUI)
		{
			assetName = assetName.Replace("Assets/Resources/", string.Empty);
			assetName = assetName.Split('.')[0];
			return Resources.Load(assetName);
		}
		AssetBundle ab = FindBundleInCache(assetName, false);
		Object tempObj = null;
		if (ab != null)
		{
			if (bMainAsset)
			{
				tempObj = ab.mainAsset;
			}
			else
			{
				tempObj = ab.LoadAsset(resName, type);
			}
		}
		return tempObj;
	}

	/// <summary>
	/// With bundles in use, builds "Assets/Resources/&lt;musicPath&gt;.mp3" and reads it from the
	/// cache as an MPEG clip named after musicPath.
	/// </summary>
	public AudioClip LoadMusic(string musicPath)
	{
		AudioClip tempClip = null;
		if (GameDataLoaderConfig.ResLoaderFlag == 1)
		{
			return Resources.Load(musicPath) as AudioClip;
		}
		string name = "Assets/Resources/" + musicPath + ".mp3";
		name = "Assets/Resources/" + musicPath + ".mp3";
		WWW temp_www = _localResourceControl.Read(name);
		if (temp_www != null)
		{
			tempClip = temp_www.GetAudioClip(false, true, AudioType.MPEG);
			tempClip.name = musicPath;
		}
		return tempClip;
	}

	/// <summary>
	/// Expands each asset into its dependencies followed by the asset, e.g. [A] with dependencies
	/// [B, C] gives [B, C, A]. Dependencies are added only once, while the asset itself is not
	/// checked. With ResLoaderFlag 1 the callback runs at once; otherwise the batch is queued for
	/// Update.
	/// </summary>
	public void Download(List<string> assets, DownLoadCallbackDel callbackDel, object userData, bool isMp3, bool useLocal = true)
	{
		if (assets == null || assets.Count == 0)
		{
			// An empty or null request calls back only in Resources mode; in bundle mode it
			// returns without a callback.
			if (GameDataLoaderConfig.ResLoaderFlag == 1 && callbackDel != null)
			{
				callbackDel(userData);
			}
			return;
		}
		List<string> allAssets = new List<string>();
		foreach (string asset3 in assets)
		{
			List<string> dependList = Singleton<DependControl>.Instance.FindBundleDepends(asset3);
			if (dependList != null)
			{
				foreach (string asset2 in dependList)
				{
					if (!allAssets.Contains(asset2))
					{
						allAssets.Add(asset2);
					}
				}
			}
			allAssets.Add(asset3);
		}
		ResourceLoadInfo resourceLoadInfo = new ResourceLoadInfo();
		resourceLoadInfo.assets = allAssets;
		resourceLoadInfo.callbackDel = callbackDel;
		resourceLoadInfo.useLocal = useLocal;
		resourceLoadInfo.userData = userData;
		resourceLoadInfo.isMp3 = isMp3;
		if (GameDataLoaderConfig.ResLoaderFlag == 1)
		{
			if (resourceLoadInfo.callbackDel != null)
			{
				resourceLoadInfo.callbackDel(resourceLoadInfo.userData);
			}
		}
		else
		{
			mResourceLoadInfos.AddLast(resourceLoadInfo);
		}
	}

	/// <summary>
	/// Example: "x" gives "Assets/Resources/x.asset"; null or empty gives an empty string.
	/// </summary>
	public static string GetDownLoadAssetPath(string name)
	{
		if (name == null || name == string.Empty)
		{
			return string.Empty;
		}
		return "Assets/Resources/" + name + ".asset";
	}

	/// <summary>
	/// Returns null when the asset is not cached; with the destroy flag the entry is removed
	/// without unloading, leaving the bundle to the caller.
	/// </summary>
	public AssetBundle FindBundleInCache(string assetName, bool destoryInCacheBundle)
	{
		AssetBundle ab = null;
		_dictLocalCatchs.TryGetValue(assetName, out ab);
		if (destoryInCacheBundle)
		{
			_dictLocalCatchs.Remove(assetName);
		}
		return ab;
	}

	public bool CheckBundleExist(string assetName)
	{
		return _dictLocalCatchs.ContainsKey(assetName);
	}

	/// <summary>
	/// Each line of the bundle's text asset is "key$md5": the first '$' field is the key and the
	/// second is the MD5. Add throws on a duplicate key, and a line with no '$' throws on index 1.
	/// The bundle is unloaded with its objects afterwards.
	/// </summary>
	private void GetVersionMd5List(AssetBundle ab, Dictionary<string, string> cacheMd5)
	{
		TextAsset txt2 = ab.mainAsset as TextAsset;
		MemoryStream tempStream = new MemoryStream(txt2.bytes);
		StreamReader tempReader = new StreamReader(tempStream);
		while (!tempReader.EndOfStream)
		{
			string tempStrLine = tempReader.ReadLine();
			char[] tempSplit = new char[1] { '$' };
			string[] tempStrArr = tempStrLine.Split(tempSplit);
			if (tempStrArr[0] != null)
			{
				cacheMd5.Add(tempStrArr[0], tempStrArr[1]);
			}
		}
		tempReader.Close();
		ab.Unload(true);
		Resources.UnloadAsset(txt2);
	}

	/// <summary>
	/// Same mapping as GetAssetLoadName, except the caller's flag decides instead of the extension.
	/// </summary>
	public string GetLocalLoadName(string asset, bool isMp3)
	{
		if (!isMp3)
		{
			return asset.Split('.')[0] + ".ab";
		}
		return asset;
	}

	/// <summary>
	/// Sums the first index counts: for [3, 5, 2] and index 2 it returns 8.
	/// </summary>
	private int getRangeIndex(List<int> countlist, int index)
	{
		int val = 0;
		for (int i = 0; i < index; i++)
		{
			val += countlist[i];
		}
		return val;
	}

	/// <summary>
	/// Starts one coroutine per asset in the batch, each with its own slot; slots whose coroutine
	/// was refused at the cap stay not loading.
	/// </summary>
	private void ThreadDownload(ResourceLoadInfo downLoadUnit)
	{
		_wwwList.Clear();
		_bInLoading = true;
		_threadIndownList = new List<ThreadDownloadInfo>();
		_currentLoadInfo = downLoadUnit;
		CurrentAssetList = downLoadUnit.assets;
		for (int i = 0; i < CurrentAssetList.Count; i++)
		{
			_threadIndownList.Add(new ThreadDownloadInfo());
			BeginCreateThread(CurrentAssetList, i);
		}
	}

	private void BeginCreateThread(List<string> assets, int threadid)
	{
		if (_CurrentThreadCount < _MaxThreadCount)
		{
			_CurrentThreadCount++;
			StartCoroutine(DoThreadDownLoad(assets, threadid));
		}
	}

	private IEnumerator DoThreadDownLoad(List<string> assets, int threadId)
	{
		_threadIndownList[threadId]._inLoading = true;
		// Iterates a snapshot because this and other coroutines remove finished assets from the
		// shared list while it runs.
		foreach (string asset in new List<string>(assets))
		{
			// Assets already cached, possibly by another coroutine, are only dropped from the
			// shared list.
			if (_dictLocalCatchs.ContainsKey(asset))
			{
				CurrentAssetList.Remove(asset);
				continue;
			}
			string assetName = GetLocalLoadName(asset, false);
			WWW www = _localResourceControl.Read(assetName);
			_wwwList.Add(www);
			yield return www;
			// A failed read is logged and still counted, so progress and completion do not depend
			// on success.
			if (www.error != null)
			{
				Debug.Log("DownLoad Error: " + www.error);
			}
			else if (!_dictLocalCatchs.ContainsKey(asset))
			{
				_dictLocalCatchs.Add(asset, www.assetBundle);
			}
			_threadIndownList[threadId]._cout++;
			www.Dispose();
			www = null;
			Debug.Log("DownLoad : asset=" + asset);
			CurrentAssetList.Remove(asset);
		}
		_CurrentThreadCount--;
		_threadIndownList[threadId]._inLoading = false;
		// While assets remain in the shared list, the same slot starts another pass over them.
		if (CurrentAssetList != null && CurrentAssetList.Count != 0)
		{
			BeginCreateThread(CurrentAssetList, threadId);
		}
	}

	/// <summary>
	/// True when there are no slots or none is still loading.
	/// </summary>
	private bool BeThreadDownloadOver()
	{
		if (_threadIndownList != null && _threadIndownList.Count > 0)
		{
			foreach (ThreadDownloadInfo tempThread in _threadIndownList)
			{
				if (tempThread._inLoading)
				{
					return false;
				}
			}
		}
		return true;
	}

	/// <summary>
	/// Unloads the bundle and its direct dependencies that are cached, even if other cached bundles
	/// also depend on them; unknown names do nothing.
	/// </summary>
	public void DestroyBundle(string assetName, bool unloadAllLoadObjects)
	{
		if (_dictLocalCatchs.ContainsKey(assetName))
		{
			AssetBundle ab = _dictLocalCatchs[assetName];
			if (ab != null)
			{
				ab.Unload(unloadAllLoadObjects);
			}
			_dictLocalCatchs.Remove(assetName);
			List<string> tempList = Singleton<DependControl>.Instance.FindBundleDepends(assetName);
			if (tempList != null)
			{
				foreach (string depend in tempList)
				{
					if (_dictLocalCatchs.ContainsKey(depend))
					{
						AssetBundle tempAb = _dictLocalCatchs[depend];
						tempAb.Unload(unloadAllLoadObjects);
						_dictLocalCatchs.Remove(depend);
					}
				}
			}
		}
	}

	/// <summary>
	/// Unloads every cached bundle with the given flag and empties the cache.
	/// </summary>
	public void DestoryAllBundle(bool unloadAllLoadObjects)
	{
		if (_dictLocalCatchs == null)
		{
			return;
		}
		foreach (KeyValuePair<string, AssetBundle> kv in _dictLocalCatchs)
		{
			AssetBundle temp_bundle = kv.Value;
			if (temp_bundle != null)
			{
				temp_bundle.Unload(unloadAllLoadObjects);
			}
		}
		_dictLocalCatchs.Clear();
	}

	/// <summary>
	/// Forwards progress to OnUpdateProgressText only when something is subscribed.
	/// </summary>
	private void OnUpdateProgress(float value, string text, int isUpdateFlag = 0)
	{
		if (OnUpdateProgressText != null)
		{
			OnUpdateProgressText(value, text, isUpdateFlag);
		}
	}

	/// <summary>
	/// Passes the text of the bundle's main TextAsset to DependControl.Begin_bw, then unloads the
	/// bundle and the text asset.
	/// </summary>
	private void InitBundleDepend(AssetBundle ab)
	{
		TextAsset txt = ab.mainAsset as TextAsset;
		string text = txt.text;
		Singleton<DependControl>.Instance.Begin_bw(text);
		ab.Unload(true);
		Resources.UnloadAsset(txt);
	}

	/// <summary>
	/// Escapes only spaces, as %20; other characters are left as they are.
	/// </summary>
	public string GetResHttpUrl(string assetName)
	{
		assetName = GetAssetLoadName(assetName);
		StringBuilder tempSb = new StringBuilder();
		string tempString = assetName;
		foreach (char tempChar in tempString)
		{
			if (tempChar == ' ')
			{
				tempSb.Append("%20");
			}
			else
			{
				tempSb.Append(tempChar);
			}
		}
		return tempSb.ToString();
	}

	/// <summary>
	/// The audio check ignores case; other names lose everything from the first '.' and get ".ab",
	/// so "a.b.prefab" becomes "a.ab".
	/// </summary>
	public string GetAssetLoadName(string name)
	{
		if (name.ToLower().Contains(".mp3") || name.ToLower().Contains(".ogg"))
		{
			return name;
		}
		string[] tempStrArr = name.Split('.');
		name = tempStrArr[0] + ".ab";
		return name;
	}

	public string UpdateServerVersionToLocal(string localVersionStr, string serverVersion, int type)
	{
		string[] tempLocalArr = localVersionStr.Split('.');
		string[] tempServerArr = serverVersion.Split('.');
		tempLocalArr[type] = tempServerArr[type];
		string tempStr = tempLocalArr[0] + "." + tempLocalArr[1] + "." + tempLocalArr[2] + "." + tempLocalArr[3];
		_localResourceControl.WriteNewVersionFile(tempStr);
		return tempStr;
	}

	/// <summary>
	/// Maps the "Platform" setting to a folder prefix for the package name; unlisted values give no
	/// prefix and the bare file name.
	/// </summary>
	public string GetUpdateClientName()
	{
		int platform = Singleton<GamePlayerConfig>.Instance.GetInteger("Platform");
		string pathStr = string.Empty;
		if (platform == 1)
		{
			pathStr = "UC/";
		}
		else if (platform == 2)
		{
			pathStr = "QH360/";
		}
		else if (platform == 3)
		{
			pathStr = "DK/";
		}
		else if (platform == 4)
		{
			pathStr = "DJ/";
		}
		else if (platform == 5)
		{
			pathStr = "Gfan/";
		}
		else if (platform == 6)
		{
			pathStr = "WDJ/";
		}
		else if (platform == 7 || platform == 8 || platform == 10 || platform == 11 || platform == 12 || platform == 13)
		{
			pathStr = "CK/";
		}
		else if (platform == 0)
		{
			pathStr = "Default/";
		}
		string clientName = "BlackWing.apk";
		clientName = "BlackWing.apk";
		return pathStr + clientName;
	}

	/// <summary>
	/// Overwrites level.txt in the local resource path with one "level$hash" line, where hash is
	/// MyMD5.Encrypt of the level text, then sets isWriteLevelEnd.
	/// </summary>
	public void OnWriteSaveLevel(int level)
	{
		BundleConfig tempConfig = new BundleConfig();
		string strTempCachePath = BundleConfig.LOCAL_RESOURCE_PATH + "level.txt";
		using (FileStream fileStream = new FileStream(strTempCachePath, FileMode.Create, FileAccess.ReadWrite, FileShare.ReadWrite | FileShare.Delete))
		{
			string tempStr = level + "$" + MyMD5.Encrypt(level.ToString());
			StreamWriter streamWriter = new StreamWriter(fileStream);
			streamWriter.WriteLine(tempStr);
			isWriteLevelEnd = true;
			streamWriter.Close();
			streamWriter.Dispose();
			fileStream.Close();
			fileStream.Dispose();
		}
	}
}
