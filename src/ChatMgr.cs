using System.Collections.Generic;
using net_pb;

/// <summary>
/// The chat the server sends: the world and alliance histories, the chat rooms with their members
/// and histories, the unread private message counts per friend, and the messages held back until
/// the server finishes them. The chat screen reads it and sets the channel it shows (type, ID).
/// </summary>
public class ChatMgr
{
	public const int WORLD = 1;
	public const int ALLIANCE = 2;
	public const int ROOM = 3;
	public const int FRIEND = 4;

	/// <summary>
	/// Each history keeps its last MaxCount messages.
	/// </summary>
	public const int MaxCount = 50;

	/// <summary>
	/// How long (milliseconds) a message that is not finished waits before it is shown anyway.
	/// </summary>
	public const long CacheWaitTime = 3000;

	#region 字段
	List<PBChatMessage> _WorldChatList = new List<PBChatMessage>();
	List<PBChatMessage> _AllianceChatList = new List<PBChatMessage>();
	List<S2CChatRoomInfo> _RoomList = new List<S2CChatRoomInfo>();
	Dictionary<long, List<PBChatMessage>> _RoomChatList = new Dictionary<long, List<PBChatMessage>>();
	#endregion

	/// <summary>
	/// The channel the chat screen shows (0 while it is closed) and, for a room or a friend, its id.
	/// </summary>
	public int type = 0;
	public long ID = 0;

	/// <summary>
	/// Unread private messages per friend, and their total over the current friends.
	/// </summary>
	public Dictionary<long, int> Count = new Dictionary<long, int>();
	public int ContactChatCount = 0;

	public List<ChatCacheStruct> ChatCacheList = new List<ChatCacheStruct>();

	public S2CChaterInfo ChaterInfo;

	#region 属性
	public List<PBChatMessage> WorldChatList
	{
		get { return _WorldChatList; }
	}

	public List<PBChatMessage> AllianceChatList
	{
		get { return _AllianceChatList; }
	}

	public List<S2CChatRoomInfo> RoomList
	{
		get { return _RoomList; }
	}
	#endregion

	/// <summary>
	/// After entering the game: drops the last session's world, alliance and room chat and asks the
	/// server for the current ones.
	/// </summary>
	public void Init()
	{
		_WorldChatList.Clear();
		_AllianceChatList.Clear();
		_RoomList.Clear();
		_RoomChatList.Clear();
		ChatCacheList.Clear();
		GameSendMsg.C2SChatWorldInit();
		if (Game.AlliancesMgr.AllianceState)
		{
			GameSendMsg.C2SChatAllianceRecord();
		}
		GameSendMsg.C2SChatRoomInit();
	}

	/// <summary>
	/// The messages of a channel: the world, the alliance, a room (id), or a friend (id).
	/// </summary>
	public List<PBChatMessage> GetChatList(int chatType, long id)
	{
		if (chatType == WORLD)
		{
			return _WorldChatList;
		}
		if (chatType == ALLIANCE)
		{
			return _AllianceChatList;
		}
		if (chatType == ROOM)
		{
			List<PBChatMessage> list;
			if (_RoomChatList.TryGetValue(id, out list))
			{
				return list;
			}
			return new List<PBChatMessage>();
		}
		if (chatType == FRIEND)
		{
			List<PBChatMessage> list;
			if (Game.FriendMgr.FriendChatList.TryGetValue(id, out list))
			{
				return list;
			}
		}
		return new List<PBChatMessage>();
	}

	/// <summary>
	/// Stores a world, alliance or room message (FriendMgr keeps the private ones, type 4). A
	/// finished message replaces the unfinished copy still held back.
	/// </summary>
	public void ChatUpdate(PBChatMessage message)
	{
		if (message.isfinsh)
		{
			for (int i = ChatCacheList.Count - 1; i >= 0; i--)
			{
				if (ChatCacheList[i].Message.chatId == message.chatId)
				{
					ChatCacheList.RemoveAt(i);
				}
			}
		}
		if (message.type == WORLD)
		{
			AddMessage(_WorldChatList, message);
		}
		else if (message.type == ALLIANCE)
		{
			AddMessage(_AllianceChatList, message);
		}
		else if (message.type == ROOM)
		{
			if (!_RoomChatList.ContainsKey(message.chatToRole))
			{
				_RoomChatList.Add(message.chatToRole, new List<PBChatMessage>());
			}
			AddMessage(_RoomChatList[message.chatToRole], message);
		}
		else
		{
			return;
		}
		Game.S2CChatUpdate(message);
	}

	void AddMessage(List<PBChatMessage> list, PBChatMessage message)
	{
		if (list.Count >= MaxCount)
		{
			list.RemoveAt(0);
		}
		list.Add(message);
	}

	void SetRecord(List<PBChatMessage> list, PBChatRecord record)
	{
		list.Clear();
		if (record == null)
		{
			return;
		}
		int start = record.message.Count > MaxCount ? record.message.Count - MaxCount : 0;
		for (int i = start; i < record.message.Count; i++)
		{
			list.Add(record.message[i]);
		}
	}

	/// <summary>
	/// Shows the held-back messages whose wait has run out (now is the server time in milliseconds).
	/// </summary>
	public void UpdateCache(long now)
	{
		while (ChatCacheList.Count > 0 && now - ChatCacheList[0].BeginTime >= CacheWaitTime)
		{
			PBChatMessage message = ChatCacheList[0].Message;
			ChatCacheList.RemoveAt(0);
			ChatUpdate(message);
			Game.FriendMgr.ChatUpdate(message);
		}
	}

	/// <summary>
	/// The world chat history, sent after entering the game.
	/// </summary>
	public void ChatRoomWelcomeInit(PBChatRecord record)
	{
		SetRecord(_WorldChatList, record);
		Game.S2CChatRecordUpdate(WORLD);
	}

	public void AllianceChatUpdate(PBChatRecord record)
	{
		SetRecord(_AllianceChatList, record);
		Game.S2CChatRecordUpdate(ALLIANCE);
	}

	/// <summary>
	/// The history of the private chat with one friend.
	/// </summary>
	public void FriendRecord(S2CFriendRecord record)
	{
		List<PBChatMessage> list;
		if (!Game.FriendMgr.FriendChatList.TryGetValue(record.friend_id, out list))
		{
			list = new List<PBChatMessage>();
			Game.FriendMgr.FriendChatList.Add(record.friend_id, list);
		}
		SetRecord(list, record.record);
		Game.S2CChatRecordUpdate(FRIEND);
	}

	#region 聊天室
	public S2CChatRoomInfo GetRoom(long roomId)
	{
		for (int i = 0; i < _RoomList.Count; i++)
		{
			if (_RoomList[i].roomId == roomId)
			{
				return _RoomList[i];
			}
		}
		return null;
	}

	/// <summary>
	/// The rooms the player is in, sent after entering the game.
	/// </summary>
	public void ChatRoomInIt(S2CChatRoom rooms)
	{
		_RoomList.Clear();
		_RoomList.AddRange(rooms.rooms);
		Game.S2CChatRoomUpdate();
	}

	public void ChatRoomCreat(S2CChatRoomInfo room)
	{
		AddRoom(room);
	}

	public void ChatRoomJoin(S2CChatRoomInfo room)
	{
		AddRoom(room);
	}

	void AddRoom(S2CChatRoomInfo room)
	{
		for (int i = 0; i < _RoomList.Count; i++)
		{
			if (_RoomList[i].roomId == room.roomId)
			{
				_RoomList[i] = room;
				Game.S2CChatRoomUpdate();
				return;
			}
		}
		_RoomList.Add(room);
		Game.S2CChatRoomUpdate();
	}

	/// <summary>
	/// The id of a room the player is in is that room left (quit or kicked out); any other id is a
	/// member who left the player's rooms.
	/// </summary>
	public void ChatRoomQuit(PBLong id)
	{
		for (int i = 0; i < _RoomList.Count; i++)
		{
			if (_RoomList[i].roomId == id.value)
			{
				_RoomList.RemoveAt(i);
				_RoomChatList.Remove(id.value);
				if (type == ROOM && ID == id.value)
				{
					ID = 0;
				}
				Game.S2CChatRoomUpdate();
				return;
			}
		}
		for (int i = 0; i < _RoomList.Count; i++)
		{
			List<PBChatMember> members = _RoomList[i].members;
			for (int j = members.Count - 1; j >= 0; j--)
			{
				if (members[j].role_id == id.value)
				{
					members.RemoveAt(j);
				}
			}
		}
		Game.S2CChatRoomUpdate();
	}

	/// <summary>
	/// A room's member list as the server now has it (after a listing, a promotion, a kick, a block
	/// or an unblock).
	/// </summary>
	public void ChatRoomMember(S2CChatRoomMember memberList)
	{
		S2CChatRoomInfo room = GetRoom(memberList.roomId);
		if (room != null)
		{
			room.members.Clear();
			room.members.AddRange(memberList.members);
		}
		Game.S2CChatRoomUpdate();
	}

	public void ChatRoomUpDown(S2CChatRoomMember memberList)
	{
		ChatRoomMember(memberList);
	}

	public void ChatRoomJoinNotice(PBChatMember member)
	{
		S2CChatRoomInfo room = GetRoom(member.roomId);
		if (room != null)
		{
			for (int i = 0; i < room.members.Count; i++)
			{
				if (room.members[i].role_id == member.role_id)
				{
					room.members[i] = member;
					Game.S2CChatRoomUpdate();
					return;
				}
			}
			room.members.Add(member);
		}
		Game.S2CChatRoomUpdate();
	}

	public void ChatRoomRecord(S2CChatRoomRecord record)
	{
		if (!_RoomChatList.ContainsKey(record.roomId))
		{
			_RoomChatList.Add(record.roomId, new List<PBChatMessage>());
		}
		SetRecord(_RoomChatList[record.roomId], record.record);
		Game.S2CChatRecordUpdate(ROOM);
	}

	/// <summary>
	/// The room's welcome text was saved.
	/// </summary>
	public void ChatRoomWelcom()
	{
		Game.S2CChatRoomUpdate();
	}
	#endregion

	public void Chaterinfo(S2CChaterInfo info)
	{
		ChaterInfo = info;
		Game.S2CChaterResp(info);
	}

	/// <summary>
	/// The unread private messages per friend, sent after entering the game.
	/// </summary>
	public void ChatingCount(S2CChatCountList counts)
	{
		Count.Clear();
		foreach (PBLongIntKeyValue kv in counts.counts)
		{
			Count[kv.key] = (int)kv.value;
		}
		ContactChatCount = 0;
		foreach (S2CFriendInfo friend in Game.FriendMgr.FriendList)
		{
			if (Count.ContainsKey(friend.role_id))
			{
				ContactChatCount += Count[friend.role_id];
			}
		}
		Game.C2CChangeMessageNum(ContactChatCount);
	}

	/// <summary>
	/// The chat screen opened a private chat: that friend's messages are read.
	/// </summary>
	public void ClearCount(long roleId)
	{
		if (Count.ContainsKey(roleId))
		{
			ContactChatCount -= Count[roleId];
			Count[roleId] = 0;
			Game.C2CChangeMessageNum(ContactChatCount);
		}
	}
}
