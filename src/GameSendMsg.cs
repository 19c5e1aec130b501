/*
 * Builds the client-to-server requests. Each public method puts its arguments into a net_pb
 * message and hands it with a C2S_ActionEnumEnum code to a Send overload. Send<T> serializes the
 * message with protobuf-net into a byte array and passes code and bytes to
 * Game.ClientNetWork.SendMessage. The parameterless Send(int) passes a zero-length array instead.
 * Private helpers wrap one value, or a key and a value, in shared PB wrapper types, so many
 * requests take one line. The class keeps no state of its own, so its methods can be called in any
 * order and no answer is awaited here.
 */
using System.Collections.Generic;
using System.IO;
using ProtoBuf;
using net_pb;

/// <summary>
/// The requests the client sends to the game server: each builds its net_pb message and sends it
/// through Game.ClientNetWork under its C2S_ActionEnumEnum code. A request with nothing to say
/// sends an empty body.
/// </summary>
public class GameSendMsg
{
	#region Send

	/// <summary>
	/// Every call allocates a new zero-length array; the message id alone tells the server what is
	/// asked.
	/// </summary>
	public static void Send(int messageId)
	{
		Game.ClientNetWork.SendMessage(messageId, new byte[0]);
	}

	/// <summary>
	/// Serialization finishes before anything is sent, so an exception from the serializer means
	/// nothing goes out.
	/// </summary>
	public static void Send<T>(int messageId, T message)
	{
		byte[] body;
		using (MemoryStream stream = new MemoryStream())
		{
			// protobuf-net writes the message's fields into the stream; ToArray then copies the
			// written bytes, so body stays valid after the using block disposes the stream.
			Serializer.Serialize(stream, message);
			body = stream.ToArray();
		}
		Game.ClientNetWork.SendMessage(messageId, body);
	}

	/// <summary>
	/// Wraps one int in PBInt. For example, C2SUnlockLand(5) sends C2S_UNLOCK_LAND with value 5.
	/// </summary>
	private static void SendInt(int messageId, int value)
	{
		PBInt msg = new PBInt();
		msg.value = value;
		Send(messageId, msg);
	}

	private static void SendLong(int messageId, long value)
	{
		PBLong msg = new PBLong();
		msg.value = value;
		Send(messageId, msg);
	}

	private static void SendString(int messageId, string value)
	{
		PBString msg = new PBString();
		msg.value = value;
		Send(messageId, msg);
	}

	/// <summary>
	/// Key and value keep their order from the caller. For example, C2SItemBuy(101, 3) sends key
	/// 101 (item) and value 3 (count).
	/// </summary>
	private static void SendIntKeyValue(int messageId, int key, int value)
	{
		PBIntKeyValue msg = new PBIntKeyValue();
		msg.key = key;
		msg.value = value;
		Send(messageId, msg);
	}

	private static void SendStringKeyValue(int messageId, string key, string value)
	{
		PBStringKeyValue msg = new PBStringKeyValue();
		msg.key = key;
		msg.value = value;
		Send(messageId, msg);
	}

	private static void SendLongKeyValue(int messageId, long key, long value)
	{
		PBLongKeyValue msg = new PBLongKeyValue();
		msg.key = key;
		msg.value = value;
		Send(messageId, msg);
	}

	/// <summary>
	/// The type travels beside the id list, so one message shape serves delete, multiple read and
	/// multiple reward.
	/// </summary>
	private static void SendMailIds(int messageId, int type, List<long> ids)
	{
		C2SMailIds msg = new C2SMailIds();
		msg.type = type;
		msg.ids.AddRange(ids);
		Send(messageId, msg);
	}

	#endregion

	#region Login

	/// <summary>
	/// Sends the client's time as a long. The answer code S2C_GET_SERVER_TIME_SERVER is mapped to
	/// S2CGetServerTime in InitQuestTroopLoginHandles.
	/// </summary>
	public static void C2SGetServerTime(long clientTime)
	{
		SendLong(C2S_ActionEnumEnum.C2S_GET_SERVER_TIME, clientTime);
	}

	/// <summary>
	/// Asks the server's time for the events' clock; the answer (S2C 102) opens the activity list.
	/// </summary>
	public static void C2SActivityGetServerTime(long clientTime)
	{
		SendLong(C2S_ActionEnumEnum.C2S_GET_ACT_SERVER_TIME, clientTime);
	}

	public static void C2SCheckVersion(string clientVersion)
	{
		SendString(C2S_ActionEnumEnum.C2S_CHECK_VERSION, clientVersion);
	}

	/// <summary>
	/// The login mode and device code go in one C2SLoginDevice message under C2S_LOGIN.
	/// </summary>
	public static void DeviceCodeGameLogin(int loginMode, string deviceCode)
	{
		C2SLoginDevice msg = new C2SLoginDevice();
		msg.loginMode = loginMode;
		msg.deviceCode = deviceCode;
		Send(C2S_ActionEnumEnum.C2S_LOGIN, msg);
	}

	/// <summary>
	/// Opens the session on the game server with the user id and token the login server gave.
	/// </summary>
	public static void C2SCreateSession(long userId, string token)
	{
		// The user id is the long key and the token is the string value of one pair.
		PBLongStringKeyValue msg = new PBLongStringKeyValue();
		msg.key = userId;
		msg.value = token;
		Send(C2S_ActionEnumEnum.C2S_CREATE_SESSION, msg);
	}

	public static void LoginOut()
	{
		Send(C2S_ActionEnumEnum.C2S_LOGOUT);
	}

	public static void C2S_LOAD_END()
	{
		Send(C2S_ActionEnumEnum.C2S_LOAD_END);
	}

	/// <summary>
	/// The push token is the key and the device code is the value of one string pair.
	/// </summary>
	public static void SendC2SPushToken(string pushToken, string deviceCode)
	{
		SendStringKeyValue(C2S_ActionEnumEnum.C2S_PUSH_TOKEN, pushToken, deviceCode);
	}

	public static void C2S_UPDATE_LANGUAGE(string language)
	{
		SendString(C2S_ActionEnumEnum.C2S_UPDATE_LANGUAGE, language);
	}

	public static void C2SPushNotification(int pushTypeId, int state, bool isPush = true)
	{
		PBArg3 msg = new PBArg3();
		msg.arg1 = pushTypeId;
		msg.arg2 = state;
		// The bool becomes an int because arg3 takes a number. For example, C2SPushNotification(4,
		// 1) sends arg1 4, arg2 1 and arg3 1, and passing false makes arg3 0.
		msg.arg3 = isPush ? 1 : 0;
		Send(C2S_ActionEnumEnum.C2S_PUSH_NOTIFICATION, msg);
	}

	/// <summary>
	/// The guide id is the key and its step is the value.
	/// </summary>
	public static void C2SAddNewGuide(int guideId, int step)
	{
		SendIntKeyValue(C2S_ActionEnumEnum.C2S_ADD_NEW_GUIDE, guideId, step);
	}

	public static void FindResForGuide()
	{
		Send(C2S_ActionEnumEnum.C2S_ROLE_CREATE_RSS);
	}

	public static void GoToCVP()
	{
		Send(C2S_ActionEnumEnum.C2S_GO_TO_CVP);
	}

	public static void C2SGmCommon(string command, string[] args)
	{
		C2SGmCommand msg = new C2SGmCommand();
		msg.command = command;
		// A null args array is allowed: the command is then sent with no arguments added.
		if (args != null)
		{
			msg.args.AddRange(args);
		}
		Send(C2S_ActionEnumEnum.C2S_GM_COMMON, msg);
	}

	#endregion

	#region Account

	/// <summary>
	/// Bind and switch build the same C2SAccountAuth message. They differ only in the code,
	/// C2S_ACCOUNT_BIND here and C2S_ACCOUNT_CHANGE below.
	/// </summary>
	public static void C2SAccountBind(int type, string userId, string accountToken)
	{
		C2SAccountAuth msg = new C2SAccountAuth();
		msg.type = type;
		msg.userId = userId;
		msg.accountToken = accountToken;
		Send(C2S_ActionEnumEnum.C2S_ACCOUNT_BIND, msg);
	}

	public static void C2SAccountSwitch(int type, string userId, string accountToken)
	{
		C2SAccountAuth msg = new C2SAccountAuth();
		msg.type = type;
		msg.userId = userId;
		msg.accountToken = accountToken;
		Send(C2S_ActionEnumEnum.C2S_ACCOUNT_CHANGE, msg);
	}

	public static void C2SAccountUnBindByType(int type)
	{
		SendInt(C2S_ActionEnumEnum.C2S_ACCOUNT_TYPE_UNBIND, type);
	}

	public static void C2SGetBindInfo()
	{
		Send(C2S_ActionEnumEnum.C2S_GET_BIND_ID);
	}

	public static void C2SChangeCountryFlag(string countryCode)
	{
		SendString(C2S_ActionEnumEnum.C2S_CHANGE_COUNTRY_FLAG, countryCode);
	}

	public static void C2SChangeName(string name)
	{
		SendString(C2S_ActionEnumEnum.C2S_CHANGE_NAME, name);
	}

	public static void C2SNormalPhoto()
	{
		Send(C2S_ActionEnumEnum.C2S_AVATAR_RESET);
	}

	public static void C2SUploadPhotoAuth(string fileType)
	{
		SendString(C2S_ActionEnumEnum.C2S_AVATAR_UPLOAD_AUTH, fileType);
	}

	public static void C2SUploadPhotoSuccess(string auth)
	{
		SendString(C2S_ActionEnumEnum.C2S_AVATAR_UPLOAD_NOTICE, auth);
	}

	public static void C2SSendUserRanking(long roleId)
	{
		SendLong(C2S_ActionEnumEnum.C2S_USER_RANKING, roleId);
	}

	/// <summary>
	/// All four identifying fields of the title change go in one C2SRoleTitle message.
	/// </summary>
	public static void C2SSetTitle(long userId, long roleId, string roleName, int titleId)
	{
		C2SRoleTitle msg = new C2SRoleTitle();
		msg.userId = userId;
		msg.roleId = roleId;
		msg.roleName = roleName;
		msg.titleId = titleId;
		Send(C2S_ActionEnumEnum.C2S_SET_TITLE, msg);
	}

	public static void C2SGetTitles()
	{
		Send(C2S_ActionEnumEnum.C2S_GET_TITLES);
	}

	public static void C2SVIPTimeEnd()
	{
		Send(C2S_ActionEnumEnum.C2S_VIP_TIME_END);
	}

	public static void C2S_USE_SERIAL(string code, int type)
	{
		// The serial code and its type travel together in C2SUseSerial.
		C2SUseSerial msg = new C2SUseSerial();
		msg.code = code;
		msg.type = type;
		Send(C2S_ActionEnumEnum.C2S_USE_SERIAL, msg);
	}

	#endregion

	#region City

	/// <summary>
	/// Besides which queue (type and index), the client's own ticks and a free-form arg go with the
	/// end notice.
	/// </summary>
	public static void C2SQueueTimeOver(int type, int index, long clientTicks, string arg)
	{
		C2SQueueTimeEnd msg = new C2SQueueTimeEnd();
		msg.type = type;
		msg.index = index;
		msg.clientTicks = clientTicks;
		msg.arg = arg;
		Send(C2S_ActionEnumEnum.C2S_TIME_QUEUE_OVER, msg);
	}

	/// <summary>
	/// Finishes a queue at once with gold.
	/// </summary>
	public static void C2SQueueTimeSpeedUp(int type, int index)
	{
		// Type is the key and index is the value. For example, C2SQueueTimeSpeedUp(2, 0) sends key
		// 2 and value 0.
		SendIntKeyValue(C2S_ActionEnumEnum.C2S_TIME_QUEUE_SPEED_UP, type, index);
	}

	/// <summary>
	/// Starts the next level of the building on a plot; useGold 1 pays gold for what is missing.
	/// </summary>
	public static void C2SBuildingUpgrade(int landId, int useGold)
	{
		// Land id is the key and the gold flag is the value. For example, C2SBuildingUpgrade(12,
		// 0) sends key 12 and value 0.
		SendIntKeyValue(C2S_ActionEnumEnum.C2S_BUILDING_UPGRADE, landId, useGold);
	}

	public static void C2SUnlockArmTower()
	{
		Send(C2S_ActionEnumEnum.C2S_UNLOCK_ARM_TOWER);
	}

	public static void C2SUnlockLand(int buildingId)
	{
		SendInt(C2S_ActionEnumEnum.C2S_UNLOCK_LAND, buildingId);
	}

	public static void C2SUnlockLottery()
	{
		Send(C2S_ActionEnumEnum.C2S_UNLOCK_LOTTERY);
	}

	public static void C2SUnlockStroeBuild()
	{
		Send(C2S_ActionEnumEnum.C2S_UNLOCK_STORE_BUILD);
	}

	public static void C2S_DELIVER_RESOURCE(int groundId)
	{
		SendInt(C2S_ActionEnumEnum.C2S_DELIVER_RESOURCE, groundId);
	}

	public static void C2SCureByMoney(int produceId)
	{
		SendInt(C2S_ActionEnumEnum.C2S_CURE, produceId);
	}

	/// <summary>
	/// Researches the next level of an academy skill; useGold 1 finishes it at once for gold.
	/// </summary>
	public static void C2SAcademyResearch(int skillId, int useGold)
	{
		SendIntKeyValue(C2S_ActionEnumEnum.C2S_RESEARCH_SKILL_UPDATE, skillId, useGold);
	}

	#endregion

	#region Item

	public static void C2SItemBuy(int itemId, int count)
	{
		SendIntKeyValue(C2S_ActionEnumEnum.C2S_BUY_MALL, itemId, count);
	}

	public static void C2SItemUSe(int itemId, int count)
	{
		SendIntKeyValue(C2S_ActionEnumEnum.C2S_ITEM_USE, itemId, count);
	}

	/// <summary>
	/// The item id is the key and the produce id is the value.
	/// </summary>
	public static void C2SItemBuyAndUse(int itemId, int produceId)
	{
		SendIntKeyValue(C2S_ActionEnumEnum.C2S_BUY_AND_USE_ITEM, itemId, produceId);
	}

	/// <summary>
	/// The three numbers go in the order arg1 produce id, arg2 item id and arg3 count.
	/// </summary>
	public static void C2SExpItemUSe(int produceId, int itemId, int count)
	{
		PBArg3 msg = new PBArg3();
		msg.arg1 = produceId;
		msg.arg2 = itemId;
		msg.arg3 = count;
		Send(C2S_ActionEnumEnum.C2S_EXP_ITEM_USE, msg);
	}

	public static void C2S_OPEN_ITEM_GROUP(int tagIndex)
	{
		SendInt(C2S_ActionEnumEnum.C2S_OPEN_ITEM_GROUP, tagIndex);
	}

	/// <summary>
	/// The equipment id (or info id for combine) is the key and the gold flag is the value.
	/// </summary>
	public static void C2SEquipmentAdvance(int equipmentId, int useGold)
	{
		SendIntKeyValue(C2S_ActionEnumEnum.C2S_EQUIP_ADVANCE, equipmentId, useGold);
	}

	public static void SendC2S_EQUIP_CONBINE(int infoId, int useGold)
	{
		SendIntKeyValue(C2S_ActionEnumEnum.C2S_EQUIP_COMBINE, infoId, useGold);
	}

	public static void C2SBuyBlackItem(int index)
	{
		SendInt(C2S_ActionEnumEnum.C2S_BUY_BLACK_MARKET_GOOD, index);
	}

	public static void C2SRefreshBlackItems()
	{
		Send(C2S_ActionEnumEnum.C2S_BLACK_MARKET_REFRESH);
	}

	/// <summary>
	/// This sends C2S_BLACK_MARKET_GOODS, while the refresh above sends C2S_BLACK_MARKET_REFRESH.
	/// Both have empty bodies.
	/// </summary>
	public static void C2SRefreshBlackItemsByTime()
	{
		Send(C2S_ActionEnumEnum.C2S_BLACK_MARKET_GOODS);
	}

	public static void SendC2SPromotionBuy(int id)
	{
		SendInt(C2S_ActionEnumEnum.C2S_SHOP_PROMOTION, id);
	}

	#endregion

	#region Aircraft carrier and planes

	public static void C2SBuyCV(int cvId)
	{
		SendInt(C2S_ActionEnumEnum.C2S_ADD_AIRCRAFTCARRIER, cvId);
	}

	public static void C2SGetCV(int cvId)
	{
		SendInt(C2S_ActionEnumEnum.C2S_AIRCRAFTCARRIER_DELIVER, cvId);
	}

	public static void C2SExchangeCV(int cvId)
	{
		SendInt(C2S_ActionEnumEnum.C2S_EXCHANGE_AIRCRAFTCARRIER, cvId);
	}

	/// <summary>
	/// Selling takes a produce id, while buying, delivering and exchanging take a cv id.
	/// </summary>
	public static void C2SSellCV(int produceId)
	{
		SendInt(C2S_ActionEnumEnum.C2S_DELETE_AIRCRAFTCARRIER, produceId);
	}

	public static void C2SCVColorQualityUp(int produceId)
	{
		SendInt(C2S_ActionEnumEnum.C2S_AIRCRAFTCARRIER_QUALITY_UP, produceId);
	}

	public static void C2SUpGradeCV(int num)
	{
		SendInt(C2S_ActionEnumEnum.C2S_UPGRADE_AIRCRAFTCARRIER, num);
	}

	public static void C2SGetPlane()
	{
		Send(C2S_ActionEnumEnum.C2S_GET_PLANE);
	}

	public static void C2SPlaneLevelUp(int produceId)
	{
		SendInt(C2S_ActionEnumEnum.C2S_BATTLE_PLANE_LEVEL_UP, produceId);
	}

	public static void C2SPlaneQualityUp(int produceId)
	{
		SendInt(C2S_ActionEnumEnum.C2S_BATTLE_PLANE_QUALITY_UP, produceId);
	}

	public static void C2SRemakePlane(int planeItemId)
	{
		SendInt(C2S_ActionEnumEnum.C2S_BATTLE_PLANE_REMAKE, planeItemId);
	}

	public static void C2SSendBreakAirItem(int airId)
	{
		SendInt(C2S_ActionEnumEnum.C2S_BATTLE_PLANE_RESOLVE, airId);
	}

	/// <summary>
	/// The material id is the key and the number to combine is the value.
	/// </summary>
	public static void C2SSendComBineAll(int materialId, int num)
	{
		SendIntKeyValue(C2S_ActionEnumEnum.C2S_PLANE_MATERIAL_COMBINE, materialId, num);
	}

	/// <summary>
	/// Makes the plane of a chip (PlaneMake id) in the aircraft factory queue.
	/// </summary>
	public static void C2SMakePlane(int chipId)
	{
		SendInt(C2S_ActionEnumEnum.C2S_BATTLE_PLANE_MAKE, chipId);
	}

	/// <summary>
	/// Puts a plane (its produce id) on a deck grid of a carrier (its produce id).
	/// </summary>
	public static void C2SArrangePlane(int cvProduceId, int gridId, int planeProduceId)
	{
		// Order matters: arg1 carrier, arg2 grid and arg3 plane. For example, C2SArrangePlane(7,
		// 2, 31) puts plane 31 on grid 2 of carrier 7.
		PBArg3 msg = new PBArg3();
		msg.arg1 = cvProduceId;
		msg.arg2 = gridId;
		msg.arg3 = planeProduceId;
		Send(C2S_ActionEnumEnum.C2S_ARRANGE_BATTLEPLANE, msg);
	}

	/// <summary>
	/// Takes the plane off a deck grid of a carrier.
	/// </summary>
	public static void C2SCancelArrangePlane(int cvProduceId, int gridId)
	{
		// Only carrier and grid are needed to clear a slot, so a key/value pair replaces the
		// three-arg message.
		SendIntKeyValue(C2S_ActionEnumEnum.C2S_ARRANGE_BATTLEPLANE_CANCEL, cvProduceId, gridId);
	}

	/// <summary>
	/// Spends a skill point of a carrier on one level of a skill.
	/// </summary>
	public static void C2SCVSkillUp(int cvProduceId, int skillId)
	{
		SendIntKeyValue(C2S_ActionEnumEnum.C2S_AIRCRAFTCARRIER_SKILL, cvProduceId, skillId);
	}

	#endregion

	#region Mail

	public static void MailGroupOpen(int groupId, long argId)
	{
		// The group id is an int key and the arg id is a long value.
		PBIntLongKeyValue msg = new PBIntLongKeyValue();
		msg.key = groupId;
		msg.value = argId;
		Send(C2S_ActionEnumEnum.C2S_MAIL, msg);
	}

	public static void C2SLoadMoreGroup(int groupId, long argId, int count)
	{
		// The group, the arg id to continue from, and how many to load go in one C2SMailLoadMore.
		C2SMailLoadMore msg = new C2SMailLoadMore();
		msg.groupId = groupId;
		msg.argId = argId;
		msg.count = count;
		Send(C2S_ActionEnumEnum.C2S_MAIL_LOAD_MORE, msg);
	}

	/// <summary>
	/// The compose panel's mail: its recipient, subject and body.
	/// </summary>
	public static void MailSend(string to, string title, string content)
	{
		C2SMailSend msg = new C2SMailSend();
		msg.to = to;
		msg.title = title;
		msg.content = content;
		Send(C2S_ActionEnumEnum.C2S_MAIL_SEND, msg);
	}

	public static void MailOpen(long mailId)
	{
		SendLong(C2S_ActionEnumEnum.C2S_MAIL_OPEN, mailId);
	}

	public static void MailDeleteOnce(int mailType, List<long> mailIds)
	{
		// Delete, multiple read and multiple reward share SendMailIds and differ only in code.
		SendMailIds(C2S_ActionEnumEnum.C2S_MAIL_DELETE, mailType, mailIds);
	}

	public static void MailAllOpen(int mailType, List<long> mailIds)
	{
		SendMailIds(C2S_ActionEnumEnum.C2S_MAIL_MULTIPLE_READ, mailType, mailIds);
	}

	public static void MailAllGetReward(int mailType, List<long> mailIds)
	{
		SendMailIds(C2S_ActionEnumEnum.C2S_MAIL_MULTIPLE_REWARD, mailType, mailIds);
	}

	public static void MailDeliverReward(long mailId)
	{
		SendLong(C2S_ActionEnumEnum.C2S_MAIL_DELIVER_REWARD, mailId);
	}

	public static void C2SShareMail(long roleId, long mailId)
	{
		// The role id is the key and the mail id is the value.
		SendLongKeyValue(C2S_ActionEnumEnum.C2S_MAIL_SHARE, roleId, mailId);
	}

	#endregion

	#region Chat

	/// <summary>
	/// Sends a chat message to a channel (ChatMgr.WORLD, ALLIANCE, ROOM or FRIEND); toId is the
	/// room or the friend talked to, 0 for the world and the alliance.
	/// </summary>
	public static void C2SChat(int type, long toId, string content)
	{
		PBChatMessage msg = new PBChatMessage();
		msg.type = type;
		// toId goes into chatToRole.
		msg.chatToRole = toId;
		msg.content = content;
		Send(C2S_ActionEnumEnum.C2S_CHAT, msg);
	}

	/// <summary>
	/// Takes a player off the player's block list (answered by S2C_FRIEND_UNBLOCK_RESP).
	/// </summary>
	public static void C2SFriendUnBlock(long roleId)
	{
		SendLong(C2S_ActionEnumEnum.C2S_FRIEND_UNBLOCK, roleId);
	}

	public static void C2SChatWorldInit()
	{
		Send(C2S_ActionEnumEnum.C2S_CHAT_WORLD_INIT);
	}

	public static void C2SChatAllianceRecord()
	{
		Send(C2S_ActionEnumEnum.C2S_CHAT_ALLIANCE_RECORD);
	}

	public static void C2SChatRoomInit()
	{
		Send(C2S_ActionEnumEnum.C2S_CHATROOM_INIT);
	}

	public static void C2STranslationText(int type, long chatId, string language)
	{
		// The channel type, chat id and target language go in one C2STranslateText.
		C2STranslateText msg = new C2STranslateText();
		msg.type = type;
		msg.chatId = chatId;
		msg.language = language;
		Send(C2S_ActionEnumEnum.C2S_TRANSLATE_TEXT, msg);
	}

	public static void C2SShareLand(int channel, string text, int landType, int x, int y)
	{
		// Channel, text, land type and the point's x and y go in one C2SShareLandInfo.
		C2SShareLandInfo msg = new C2SShareLandInfo();
		msg.channel = channel;
		msg.text = text;
		msg.landType = landType;
		msg.x = x;
		msg.y = y;
		Send(C2S_ActionEnumEnum.C2S_SHARE_LAND, msg);
	}

	#endregion

	#region Alliance

	/// <summary>
	/// Asks for another player's profile (answered by S2C_SHOW_OTHER_ATTRIBUTE).
	/// </summary>
	public static void C2SShowOtherAttribute(long roleId, long userId)
	{
		// The role id is the key and the user id is the value.
		SendLongKeyValue(C2S_ActionEnumEnum.C2S_SHOW_OTHER_ATTRIBUTE, roleId, userId);
	}

	public static void C2SGetAlliacnePartList(int part)
	{
		SendInt(C2S_ActionEnumEnum.C2S_ALLIANCE_PART_LIST, part);
	}

	public static void AllianceShowOtherInfo(long allianceId, int serverId)
	{
		// The alliance id is a long key and the server id is an int value.
		PBLongIntKeyValue msg = new PBLongIntKeyValue();
		msg.key = allianceId;
		msg.value = serverId;
		Send(C2S_ActionEnumEnum.C2S_ALLIANCE_SHOW_INFO, msg);
	}

	public static void C2SGetAllianceCVPTech()
	{
		Send(C2S_ActionEnumEnum.C2S_ALLIANCE_SCIENCE_INFO);
	}

	public static void C2SGetAllianceDonateRank()
	{
		Send(C2S_ActionEnumEnum.C2S_ALLIANCE_SCIENCE_RANK);
	}

	public static void C2SMarketHelpTime(long userId, long roleId)
	{
		// Here the user id is the key and the role id is the value, the reverse of
		// C2SShowOtherAttribute's order.
		SendLongKeyValue(C2S_ActionEnumEnum.C2S_RSSHELP_TIME, userId, roleId);
	}

	public static void HallOfWarAllianceMarches(int warCount)
	{
		SendInt(C2S_ActionEnumEnum.C2S_ALLIANCE_MARCHES, warCount);
	}

	#endregion

	#region World and marches

	public static void C2SMarch(WorldMarchEnum marchType, int x, int y, long targetRoleId, long targetUserId, int useFormation, int formationIndex, List<PBIntKeyValue> troops, int rallyTime = 0, int rallyId = -1, List<PBNeedResource> resources = null, int donateNum = 0)
	{
		C2SMarchInfo msg = new C2SMarchInfo();
		// The enum is cast to int for the wire. The optional parameters default to rallyTime 0,
		// rallyId -1 and donateNum 0.
		msg.marchType = (int)marchType;
		msg.x = x;
		msg.y = y;
		msg.targetRoleId = targetRoleId;
		msg.targetUserId = targetUserId;
		msg.useFormation = useFormation;
		msg.formationIndex = formationIndex;
		// Null troop or resource lists are skipped, so a march with no troops or resources still
		// sends.
		if (troops != null)
		{
			msg.troops.AddRange(troops);
		}
		msg.rallyTime = rallyTime;
		msg.rallyId = rallyId;
		if (resources != null)
		{
			msg.resources.AddRange(resources);
		}
		msg.donateNum = donateNum;
		Send(C2S_ActionEnumEnum.C2S_MARCH, msg);
	}

	public static void C2SMarchGoHome(int marchId)
	{
		SendInt(C2S_ActionEnumEnum.C2S_MARCH_GO_HOME, marchId);
	}

	public static void C2SMarchSpeedUp(int marchId, int itemId)
	{
		SendIntKeyValue(C2S_ActionEnumEnum.C2S_MARCH_SPEED_UP, marchId, itemId);
	}

	public static void C2SSETMARCHICON(string marchId, string symbol)
	{
		// The march id goes as a string key, with the symbol as the value.
		SendStringKeyValue(C2S_ActionEnumEnum.C2S_SET_MARCH_ICON, marchId, symbol);
	}

	public static void C2SWonderSendHome(int marchId)
	{
		SendInt(C2S_ActionEnumEnum.C2S_WONDER_SEND_HOME, marchId);
	}

	public static void EmbassyPlayerReinforces(int x, int y)
	{
		PBPoint msg = new PBPoint();
		msg.x = x;
		msg.y = y;
		Send(C2S_ActionEnumEnum.C2S_PLAYER_REINFORCES, msg);
	}

	public static void EmbassySendOneHome(int marchId)
	{
		SendInt(C2S_ActionEnumEnum.C2S_SEND_REINFORCE_HOME, marchId);
	}

	public static void C2SAddTracking(long trackRoleId, PBPoint point, string name, int countryId, string allianceName, string allianceTag)
	{
		// The request reuses the S2CTrackLocal message shape and sends it under C2S_TRACK_LOCAL.
		S2CTrackLocal msg = new S2CTrackLocal();
		msg.track_role_id = trackRoleId;
		msg.point = point;
		msg.name = name;
		msg.countryId = countryId;
		msg.allianceName = allianceName;
		msg.allianceTag = allianceTag;
		Send(C2S_ActionEnumEnum.C2S_TRACK_LOCAL, msg);
	}

	public static void C2SQuitWorld()
	{
		Send(C2S_ActionEnumEnum.C2S_QUIT_WORLD);
	}

	public static void GetKingID(int serverId)
	{
		SendInt(C2S_ActionEnumEnum.C2S_KING_ID, serverId);
	}

	public static void C2S_GET_WONDER_WAR_VIDEOS(int wonderId)
	{
		SendInt(C2S_ActionEnumEnum.C2S_GET_WONDER_WAR_VIDEOS, wonderId);
	}

	public static void C2SShowFight(int index)
	{
		SendInt(C2S_ActionEnumEnum.C2S_FIGHT_SCRIPT, index);
	}

	public static void C2S_WONDER_SEE_SCORE()
	{
		Send(C2S_ActionEnumEnum.C2S_WONDER_SEE_SCORE);
	}

	public static void C2S_Minwonder_see_Score(int wonderId)
	{
		SendInt(C2S_ActionEnumEnum.C2S_MINWONDER_SEE_SCORE, wonderId);
	}

	/// <summary>
	/// Asks for the buildings and marches around a land point of the world map.
	/// </summary>
	public static void C2SLoadWorldRsses(int x, int y)
	{
		PBPoint msg = new PBPoint();
		msg.x = x;
		msg.y = y;
		Send(C2S_ActionEnumEnum.C2S_LOAD_WORLD_RSSES, msg);
	}

	/// <summary>
	/// Asks for the full info of the city or resource on a land point.
	/// </summary>
	public static void C2SShowWorldRssInfo(int x, int y)
	{
		PBPoint msg = new PBPoint();
		msg.x = x;
		msg.y = y;
		Send(C2S_ActionEnumEnum.C2S_SHOW_WORLD_RSS_INFO, msg);
	}

	public static void C2SShowWonder(int x, int y)
	{
		PBPoint msg = new PBPoint();
		msg.x = x;
		msg.y = y;
		Send(C2S_ActionEnumEnum.C2S_SHOW_WONDER, msg);
	}

	/// <summary>
	/// Asks for the pirate camps around a land point.
	/// </summary>
	public static void C2SGetRangePirates(int x, int y)
	{
		PBPoint msg = new PBPoint();
		msg.x = x;
		msg.y = y;
		Send(C2S_ActionEnumEnum.C2S_GET_RANGE_PIRATES, msg);
	}

	/// <summary>
	/// Asks for the cooldowns of pirate camps (one answer a camp).
	/// </summary>
	public static void C2SPirateStateCDs(List<PBPoint> points)
	{
		// All points go in one message. The doc above says each camp is answered separately.
		C2SPirateStateCDs msg = new C2SPirateStateCDs();
		msg.points.AddRange(points);
		Send(C2S_ActionEnumEnum.C2S_GET_PIRATE_CD, msg);
	}

	/// <summary>
	/// Sets the pirate wanted in a slot of the pirate finder (key 1 for the first slot).
	/// </summary>
	public static void C2SWantedPirate(int key, int pirateId)
	{
		SendIntKeyValue(C2S_ActionEnumEnum.C2S_PIRATE_WANTED_UPDATE, key, pirateId);
	}

	public static void C2SWorldBossRanking(int worldBossId)
	{
		SendInt(C2S_ActionEnumEnum.C2S_WORLD_BOSS_RANKING, worldBossId);
	}

	public static void C2SWorldBossRecords()
	{
		Send(C2S_ActionEnumEnum.C2S_WORLD_BOSS_RECORDS);
	}

	/// <summary>
	/// Adds a bookmark of a land point (id 0) or renames the bookmark id.
	/// </summary>
	public static void C2SBookMarkSave(int id, int x, int y, string name, int type)
	{
		// The request uses the S2CBookMarkInfo message shape for both add and edit.
		S2CBookMarkInfo msg = new S2CBookMarkInfo();
		msg.id = id;
		msg.x = x;
		msg.y = y;
		msg.name = name;
		msg.type = type;
		// id 0 or below sends C2S_BOOKMARK_ADD and any positive id sends C2S_BOOKMARK_EDIT. For
		// example, id 0 adds a bookmark and id 7 edits bookmark 7.
		Send(id > 0 ? C2S_ActionEnumEnum.C2S_BOOKMARK_EDIT : C2S_ActionEnumEnum.C2S_BOOKMARK_ADD, msg);
	}

	#endregion

	#region Cross-server war

	/// <summary>
	/// Every cross-server request carries the zone as an int.
	/// </summary>
	public static void C2SJoinUniverseWar(int zone)
	{
		SendInt(C2S_ActionEnumEnum.C2S_JOIN_UNIVERSE_WAR, zone);
	}

	public static void C2SLeaveUniverseWar(int zone)
	{
		SendInt(C2S_ActionEnumEnum.C2S_LEAVE_UNIVERSE_WAR, zone);
	}

	public static void C2SUniverseRank(int zone, int page)
	{
		// The zone is the key and the page is the value.
		SendIntKeyValue(C2S_ActionEnumEnum.C2S_UNIVERSE_WAR_RANKING, zone, page);
	}

	public static void C2SUniverseRankRecord(int zone)
	{
		SendInt(C2S_ActionEnumEnum.C2S_UNIVERSE_WAR_RANKING_RECORD, zone);
	}

	public static void C2SUniverseRankShow(int zone)
	{
		SendInt(C2S_ActionEnumEnum.C2S_UNIVERSE_WAR_RANKING_SHOW, zone);
	}

	public static void C2SUniverseRankTop(int zone, string startTime)
	{
		// The start time goes as a string beside the zone.
		C2SUniverseWarTop msg = new C2SUniverseWarTop();
		msg.zone = zone;
		msg.startTime = startTime;
		Send(C2S_ActionEnumEnum.C2S_UNIVERSE_WAR_RANKING_TOP, msg);
	}

	#endregion

	#region Events, tasks and rewards

	/// <summary>
	/// Event info and event record take the event type, while the ranking takes an event id.
	/// </summary>
	public static void C2SEventInfo(int type)
	{
		SendInt(C2S_ActionEnumEnum.C2S_EVENT_INFO, type);
	}

	public static void C2SEventrecord(int type)
	{
		SendInt(C2S_ActionEnumEnum.C2S_EVENT_RECORD, type);
	}

	public static void C2SEventRank(int eventId)
	{
		SendInt(C2S_ActionEnumEnum.C2S_EVENT_RANKING, eventId);
	}

	public static void C2SActiveDailyBox(int boxId)
	{
		SendInt(C2S_ActionEnumEnum.C2S_ANIMATE_RECEIVE, boxId);
	}

	public static void GetTaskReward()
	{
		Send(C2S_ActionEnumEnum.C2S_EPIC_MISSION_REWARD);
	}

	public static void C2SGetLoginReward(int id)
	{
		SendInt(C2S_ActionEnumEnum.C2S_CONTINUE_REWARD_REWARD, id);
	}

	public static void C2SOnlineRewardEnd()
	{
		Send(C2S_ActionEnumEnum.C2S_ONLINE_REWARD_INFO);
	}

	public static void C2SOnlineRewardDeliver()
	{
		Send(C2S_ActionEnumEnum.C2S_ONLINE_REWARD_DELIVER);
	}

	#endregion

	#region Pay

	public static void SendC2SPayCheck(int payId)
	{
		// The pay id goes as a single int under C2S_CHARGE_CHECK.
		SendInt(C2S_ActionEnumEnum.C2S_CHARGE_CHECK, payId);
	}

	public static void C2SThroughArgs()
	{
		Send(C2S_ActionEnumEnum.C2S_CHARGE_THROUGH_CARGO);
	}

	public static void C2STestBuy(string goodsId, string throughArg)
	{
		// The goods id is the key and the through arg is the value of one string pair.
		SendStringKeyValue(C2S_ActionEnumEnum.C2S_TEST_BUY, goodsId, throughArg);
	}

	public static void C2SFullScreenGet()
	{
		Send(C2S_ActionEnumEnum.C2S_FULL_SCREEN_REWARD);
	}

	public static void C2SGetPayRewards()
	{
		Send(C2S_ActionEnumEnum.C2S_CHARGE_PAY_REWARD);
	}

	public static void C2SGetPromoteReward(int promotePayId, int id)
	{
		// The promote-pay id is the key and the reward id is the value.
		SendIntKeyValue(C2S_ActionEnumEnum.C2S_GET_PROMOTE_PAY_REWARD, promotePayId, id);
	}

	public static void C2SPayActivitySelfCostRank(int promotePayId)
	{
		SendInt(C2S_ActionEnumEnum.C2S_COST_PROMOTE_PAY_RANK, promotePayId);
	}

	public static void C2SPayActivityCostRankList(int promotePayId)
	{
		SendInt(C2S_ActionEnumEnum.C2S_COST_PROMOTE_PAY_RANKING, promotePayId);
	}

	public static void C2SBuyInvestPromote()
	{
		Send(C2S_ActionEnumEnum.C2S_BUY_INVEST_PROMOTE);
	}

	/// <summary>
	/// This marks a promote-pay entry read by sending its id.
	/// </summary>
	public static void C2SSetRead(int promotePayId)
	{
		SendInt(C2S_ActionEnumEnum.C2S_PROMOTE_PAY_READ, promotePayId);
	}

	#endregion
}
