/*
 * Lists the blocked players from FriendMgr.BlockList as rows under a table, reusing rows already
 * made and hiding the extras. Each row's click listener carries that player's role id and sends an
 * unblock request behind a loading cover. While the panel is enabled, the list is rebuilt from
 * FriendMgr whenever the server reports a block added or deleted.
 */
using System.Collections.Generic;
using net_pb;
using UnityEngine;

/// <summary>
/// The players the player blocked (FriendMgr.BlockList), one row each; clicking a row asks the
/// server to unblock that player, and the list follows the server's answers.
/// </summary>
public class ChatBlockManage : ComponentBase
{
	public UITable BlockTable;
	public UILabel NoBlockLab;

	/// <summary>
	/// Loaded once in Awake; Init clones it only for rows beyond those already made.
	/// </summary>
	private GameObject blockListPrefab;
	private List<GameObject> rows = new List<GameObject>();

	void Awake()
	{
		blockListPrefab = GameAssetCache.LoadPrefab("Prefabs/Chat/ChatBlockList", false) as GameObject;
	}

	void OnEnable()
	{
		Singleton<Game>.Instance.FriendBlockAddEvt += OnBlockAdd;
		Singleton<Game>.Instance.FriendBlockDeleteEvt += OnBlockDelete;
	}

	void OnDisable()
	{
		Singleton<Game>.Instance.FriendBlockAddEvt -= OnBlockAdd;
		Singleton<Game>.Instance.FriendBlockDeleteEvt -= OnBlockDelete;
	}

	public void Init()
	{
		// Rows are pooled: all are hidden first, then the first blocks.Count are shown again, so a
		// shorter list leaves the rest hidden.
		for (int i = 0; i < rows.Count; i++)
		{
			rows[i].SetActive(false);
		}
		List<S2CFriendBlock> blocks = Game.FriendMgr.BlockList;
		NoBlockLab.gameObject.SetActive(blocks.Count == 0);
		for (int i = 0; i < blocks.Count; i++)
		{
			GameObject row;
			if (i < rows.Count)
			{
				row = rows[i];
				row.SetActive(true);
			}
			else
			{
				row = NGUITools.AddChild(BlockTable.gameObject, blockListPrefab);
				rows.Add(row);
			}
			row.name = "block" + i.ToString("D3");
			UILabel label = row.GetComponentInChildren<UILabel>(true);
			if (label == null)
			{
				label = row.AddComponent<UILabel>();
			}
			if (string.IsNullOrEmpty(blocks[i].allianceTag))
			{
				label.text = blocks[i].name;
			}
			else
			{
				label.text = "(" + blocks[i].allianceTag + ")" + blocks[i].name;
			}
			UIEventListener listener = UIEventListener.Get(row);
			// The role id rides on the listener; OnClickUnBlock casts it back to long.
			listener.parameter = blocks[i].roleId;
			listener.onClick = OnClickUnBlock;
		}
		BlockTable.Reposition();
	}

	private void OnClickUnBlock(GameObject go)
	{
		LittleLoading.Open(3);
		GameSendMsg.C2SFriendUnBlock((long)UIEventListener.Get(go).parameter);
	}

	private void OnBlockAdd(S2CFriendBlock block)
	{
		Init();
	}

	private void OnBlockDelete(long roleId)
	{
		// Closes the loading cover that OnClickUnBlock opened before the list is rebuilt.
		LittleLoading.Close();
		Init();
	}

	public void CloseUIWindow()
	{
		WorldUIMain.Instance.CloseWindowsBase(this);
	}
}
