using System.Collections.Generic;
using net_pb;
using UnityEngine;

/// <summary>
/// The chat of the main screen: a bar with the last message (hidden while a panel covers the
/// screen) and the chat panel, which lists the messages of one channel (the world, the alliance,
/// a chat room or a friend) in Chating rows and sends what the player writes, emoticons included.
/// A banned player gets the gag panel instead.
/// </summary>
public class ChatUI : MonoBehaviour
{
	public GameObject ChatTips;
	public UILabel ChatTipsLabel;
	public GameObject ChatPanel;
	public UITable ChatTable;
	public UIInput ChatInput;
	public GagPanel Gag;

	private GameObject chatingPrefab;
	private List<Chating> chatingList = new List<Chating>();
	private ExpressionSelectUI selectUI;
	private bool tipsShown = true;

	void Awake()
	{
		chatingPrefab = GameAssetCache.LoadPrefab("Prefabs/Chat/Chating", false) as GameObject;
		ChatPanel.SetActive(false);
		Gag.gameObject.SetActive(false);
	}

	void OnEnable()
	{
		Singleton<Game>.Instance.ChatUpdateEvt += OnChatUpdate;
		Singleton<Game>.Instance.ChatRecordUpdateEvt += OnChatRecordUpdate;
		Singleton<Game>.Instance.RoleInfoGagEvt += OnRoleInfoGag;
		RefreshTips();
	}

	void OnDisable()
	{
		Singleton<Game>.Instance.ChatUpdateEvt -= OnChatUpdate;
		Singleton<Game>.Instance.ChatRecordUpdateEvt -= OnChatRecordUpdate;
		Singleton<Game>.Instance.RoleInfoGagEvt -= OnRoleInfoGag;
	}

	/// <summary>
	/// Shows the messages held back whose wait ran out.
	/// </summary>
	void Update()
	{
		Game.ChatMgr.UpdateCache(Game.GetServerTimeSeconds());
	}

	/// <summary>
	/// WorldUIMain hides the bar while a panel is open and shows it again when the panels close.
	/// </summary>
	public void setchatips(bool show)
	{
		tipsShown = show;
		ChatTips.SetActive(show && !ChatPanel.activeSelf);
		RefreshTips();
	}

	/// <summary>
	/// Opens the panel on a channel: ChatMgr.WORLD, ALLIANCE, ROOM (id the room) or FRIEND (id the
	/// friend, whose unread messages are then read).
	/// </summary>
	public void OpenChat(int chatType, long id = 0)
	{
		Game.ChatMgr.type = chatType;
		Game.ChatMgr.ID = id;
		if (chatType == ChatMgr.FRIEND)
		{
			Game.ChatMgr.ClearCount(id);
		}
		ChatPanel.SetActive(true);
		ChatTips.SetActive(false);
		Gag.gameObject.SetActive(Singleton<Game>.Instance.IsGag);
		RefreshChat();
	}

	public void CloseChat()
	{
		ExpressionSelectUI.ClickSend();
		ChatPanel.SetActive(false);
		Game.ChatMgr.type = 0;
		Game.ChatMgr.ID = 0;
		ChatTips.SetActive(tipsShown);
		RefreshTips();
	}

	public void OnClickTips()
	{
		OpenChat(ChatMgr.WORLD);
	}

	public void OnClickWorld()
	{
		OpenChat(ChatMgr.WORLD);
	}

	public void OnClickAlliance()
	{
		OpenChat(ChatMgr.ALLIANCE);
	}

	/// <summary>
	/// Opens the first chat room the player is in; nothing without one.
	/// </summary>
	public void OnClickRoom()
	{
		if (Game.ChatMgr.RoomList.Count == 0)
		{
			return;
		}
		OpenChat(ChatMgr.ROOM, Game.ChatMgr.RoomList[0].roomId);
	}

	/// <summary>
	/// Opens the emoticon picker on the input; a picked emoticon is appended to the text.
	/// </summary>
	public void OnClickExpression()
	{
		if (selectUI == null)
		{
			GameObject prefab = GameAssetCache.LoadPrefab("Prefabs/Expression/ExpressionSelectUI", false) as GameObject;
			GameObject obj = NGUITools.AddChild(ChatPanel, prefab);
			selectUI = obj.GetComponent<ExpressionSelectUI>();
		}
		else
		{
			selectUI.gameObject.SetActive(true);
		}
		selectUI.InitExpressionSelectUI(ChatInput);
	}

	/// <summary>
	/// Sends the input to the open channel (the world when none is open). A banned player gets
	/// the gag panel; the alliance channel needs an alliance, a room or private chat its id.
	/// </summary>
	public void OnClickSend()
	{
		string content = ChatInput.value;
		if (string.IsNullOrEmpty(content) || content.Trim().Length == 0)
		{
			return;
		}
		if (Singleton<Game>.Instance.IsGag)
		{
			Gag.gameObject.SetActive(true);
			return;
		}
		int chatType = Game.ChatMgr.type == 0 ? ChatMgr.WORLD : Game.ChatMgr.type;
		if (chatType == ChatMgr.ALLIANCE && !Game.AlliancesMgr.AllianceState)
		{
			return;
		}
		if ((chatType == ChatMgr.ROOM || chatType == ChatMgr.FRIEND) && Game.ChatMgr.ID == 0)
		{
			return;
		}
		GameSendMsg.C2SChat(chatType, Game.ChatMgr.ID, content);
		ChatInput.value = string.Empty;
		ExpressionSelectUI.ClickSend();
	}

	void OnChatUpdate(PBChatMessage message)
	{
		RefreshTips();
		if (ChatPanel.activeSelf && IsOpenChannel(message))
		{
			RefreshChat();
		}
	}

	void OnChatRecordUpdate(int chatType)
	{
		RefreshTips();
		if (ChatPanel.activeSelf && chatType == Game.ChatMgr.type)
		{
			RefreshChat();
		}
	}

	void OnRoleInfoGag(int nextTalkingTime)
	{
		Gag.gameObject.SetActive(Singleton<Game>.Instance.IsGag);
	}

	bool IsOpenChannel(PBChatMessage message)
	{
		if (message.type != Game.ChatMgr.type)
		{
			return false;
		}
		if (message.type == ChatMgr.ROOM)
		{
			return message.chatToRole == Game.ChatMgr.ID;
		}
		if (message.type == ChatMgr.FRIEND)
		{
			return message.role_id == Game.ChatMgr.ID || message.chatToRole == Game.ChatMgr.ID;
		}
		return true;
	}

	/// <summary>
	/// Fills the rows with the open channel's messages, oldest first; the player's own sit on the
	/// other side and cannot be translated.
	/// </summary>
	void RefreshChat()
	{
		for (int i = 0; i < chatingList.Count; i++)
		{
			chatingList[i].gameObject.SetActive(false);
		}
		List<PBChatMessage> list = Game.ChatMgr.GetChatList(Game.ChatMgr.type, Game.ChatMgr.ID);
		long selfId = Singleton<Game>.Instance.ClientRoleInfo.role_id;
		for (int i = 0; i < list.Count; i++)
		{
			if (!Chating.IfShowMessage(list[i]))
			{
				continue;
			}
			Chating row = GetFreeChating();
			row.InitChating(list[i]);
			if (list[i].role_id == selfId)
			{
				row.ResetPosition();
			}
			else
			{
				row.setPosition();
			}
		}
		ChatTable.Reposition();
	}

	Chating GetFreeChating()
	{
		for (int i = 0; i < chatingList.Count; i++)
		{
			if (chatingList[i] != null && !chatingList[i].gameObject.activeSelf)
			{
				chatingList[i].gameObject.SetActive(true);
				return chatingList[i];
			}
		}
		GameObject obj = NGUITools.AddChild(ChatTable.gameObject, chatingPrefab);
		Chating row = obj.GetComponent<Chating>();
		chatingList.Add(row);
		return row;
	}

	/// <summary>
	/// The bar shows the newest world or alliance message, emoticons on its first line only.
	/// </summary>
	void RefreshTips()
	{
		PBChatMessage last = null;
		List<PBChatMessage> world = Game.ChatMgr.WorldChatList;
		List<PBChatMessage> alliance = Game.ChatMgr.AllianceChatList;
		if (world.Count > 0)
		{
			last = world[world.Count - 1];
		}
		if (alliance.Count > 0 && (last == null || alliance[alliance.Count - 1].time >= last.time))
		{
			last = alliance[alliance.Count - 1];
		}
		if (last == null)
		{
			ChatTipsLabel.text = string.Empty;
			return;
		}
		string content = last.display_type == 1 ? Chating.getContent(last) : last.content;
		ChatTipsLabel.text = last.role_name + ": " + content;
		Game.ExpressionMgr.TransformWithEmotion(ChatTipsLabel, false);
	}
}
