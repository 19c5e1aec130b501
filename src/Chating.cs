/*
 * Displays one chat row in an NGUI list and handles its taps. InitChating fills the row from a
 * PBChatMessage: title icon, flag, VIP tag, sender, elapsed time, avatar and text. For system
 * messages (display_type 1) it builds the text with getContent and reads a map target with
 * SetLand, while InitChating2 fills a simpler row from plain strings. The stored message msm is
 * read later by the click handlers, so InitChating must run before ClickChatMessage, ClickMailBtn,
 * ClickChating or OnClickTranslation. OnClickTranslation sends a request, and translationText
 * receives the reply through a game event subscribed while the row is enabled.
 */
using UnityEngine;
using System;
using net_pb;

public class Chating : MonoBehaviour
{
    public UISprite bg;
    public GameObject MessageAll;
    public GameObject PhotoAll;
    public UILabel Person;
    public UILabel times;
    public UILabel Message;
    public UITexture photo;
    public UITexture Titleicon;
    public UILabel Vip;
    public GameObject IconBg;
    public UIDragScrollView dragscrollview;
    public GameObject MailBtn;
    public GameObject GotoBtn;
    /// <summary>
    /// Message time copied from info.time; InitTime subtracts it from the server clock again to
    /// refresh the elapsed-time label.
    /// </summary>
    public long _time;

    public GameObject TranslationBtn;                       //翻译按钮
    public UITexture FlagIcon;
    [HideInInspector]
    public bool Used = true;                           //判断是否正在使用
    Vector3 movemessage1 = new Vector3(-72, 0, 0);
    Vector3 movemessage2 = new Vector3(269, 0, 0);
    Vector3 LeftDown = new Vector3(0, 0, -90);
    Vector3 RightDown = new Vector3(0, 0, 90);
    Vector3 ToLeft = new Vector3(-3, 15, 0);
    Vector3 MessageAllLeft = new Vector3(-64, 0, 0);
    Color BlueText = new Color(206f / 255f, 233f / 255f, 1f, 1f);
    Color GreenText = new Color(0f, 84f/255f, 14f/255f, 1f);
    /// <summary>
    /// setPosition applies SetPosition1, SetPosition2 and RightDown; ResetPosition applies
    /// movemessage2, ToLeft and LeftDown, placing PhotoAll at x 269 instead of -270 and turning
    /// IconBg by -90 instead of 90 degrees.
    /// </summary>
    Vector3 SetPosition1 = new Vector3(-270, 0, 0);
    Vector3 SetPosition2 = new Vector3(3, 15, 0);
    /// <summary>
    /// Map target filled by SetLand and reset to (0,0) on each InitChating; ClickGoto only
    /// navigates when both coordinates are nonzero.
    /// </summary>
    WorldUnit LandUnit = new WorldUnit();
    long RoleID;
    string vipdengji;
    PBChatMessage msm;

    private long curChatId = 0;             //当前消息Id
    private bool canTranslation = false;    //是否可以翻译
    private int cutChatType = 0;            //获取翻译内容方式

    /// <summary>
    /// Each enabled row subscribes, so every row receives every translation reply, and
    /// translationText filters them by curChatId.
    /// </summary>
    private void OnEnable()
    {
        Singleton<Game>.Instance.OnS2CTranslationTextEvent += translationText;
    }

    private void OnDisable()
    {
        Singleton<Game>.Instance.OnS2CTranslationTextEvent -= translationText;
    }

    //获取翻译内容
    private void translationText(S2CTranslateText translationText)
    {
        if (translationText.textType == 1 || translationText.textType == 2)  //聊天
        {
            // The loading indicator opened by OnClickTranslation is closed before the id check, so
            // it also closes when the reply belongs to another row.
            LittleLoading.Close();
            if (translationText.textId != curChatId)
            {
                return;
            }
            if (!string.IsNullOrEmpty(translationText.targetText))
            {
                // The translation replaces the shown text, and emotion codes must be converted
                // again because the label text changed.
                Message.text = translationText.targetText;
                //表情
                TransEmotion();
            }
            else
            {
                // An empty translation keeps the original text and only pushes message -127062.
                Singleton<MessageTotalMgr>.Instance.PushMessage(-127062, false);
            }
            
        }
    }

	public void InitChating(PBChatMessage info,int chatType=0) // type 0 聊天消息 1 邮件消息
	{
        cutChatType = chatType;
        // Buttons, text width, land target and anchors are reset first so a reused row keeps
        // nothing from its previous message; width 425 is later narrowed to 372 when a mail or
        // goto button is shown.
        Titleicon.gameObject.SetActive(false);
        MailBtn.SetActive(false);
        GotoBtn.SetActive(false);
        Message.width = 425;
        LandUnit.x = 0;
        LandUnit.y = 0;
        Person.leftAnchor.absolute = 100;
        Vip.leftAnchor.absolute = 38;
        msm = info;
        curChatId = info.chatId;        //聊天id
        if (info.titleId != 0)
        {
            // Linear scan of the Title table for the row whose TitleID matches; a match shows its
            // icon and shifts Vip to 73 and Person to 135, and with no match the defaults 38 and
            // 100 set above remain.
            for (int i = 0; i < ExlDataMgr.Title.GetRowCount(); i++)
            {
                ExlRow row = ExlDataMgr.Title.GetRowByIndex(i);
                if (row != null)
                {
                    if ((int)row.GetRowField(ExlField_Title.TitleID) == info.titleId)
                    {
                        string str = row.GetRowField(ExlField_Title.Res).ToString();
                        Titleicon.gameObject.SetActive(true);
                        Titleicon.mainTexture = GameAssetCache.LoadTexture(@str, true);
                        Vip.leftAnchor.absolute = 73;
                        Person.leftAnchor.absolute = 135;
                    }
                }
            }
        }
        else
        {
            Vip.leftAnchor.absolute = 40;
            Person.leftAnchor.absolute = 100;
        }
        string flagIcon = string.Empty;
        // A null, empty or "0" flag all fall back to the flag resource for "0".
        if (string.IsNullOrEmpty(info.country_flag) || info.country_flag.Equals("0"))
        {
            flagIcon = ExlField_Flag.GetRes("0");
        }
        else
        {
            flagIcon = ExlField_Flag.GetRes(info.country_flag);
        }
        FlagIcon.mainTexture = GameAssetCache.LoadTexture(flagIcon, true);
        vipdengji = string.Empty;
        // The VIP tag is shown only when vipActive is set and vip_level is nonzero; otherwise the
        // name takes the Vip anchor, e.g. moving from 135 to 73 when a title is shown.
        if (info.vipActive) 
        {
            if (info.vip_level == 0)
            {
                Vip.gameObject.SetActive(false);
                Person.leftAnchor.absolute = Vip.leftAnchor.absolute;
            }
            else
            {
                Vip.gameObject.SetActive(true);
                Vip.text = "[ffff9a]VIP" + info.vip_level;
            }
        }
        else
        {
            Vip.gameObject.SetActive(false);
            Person.leftAnchor.absolute = Vip.leftAnchor.absolute;
        }
		if (info.aliance_tag != string.Empty)
		{
			// A present alliance tag is prefixed in parentheses: tag T and name N give (T)N.
			Person.text = "(" + info.aliance_tag + ")" + info.role_name;
		}
		else
		{
			Person.text = info.role_name;
		}
		_time = info.time;
		name = _time.ToString ();
		// If GetServerTimeSeconds()/1000 is 1000 and _time is 880, TimeGone gets 120 and shows 2
		// with text 1813.
		long _more = (Game.GetServerTimeSeconds()/1000-_time);
        TimeGone(_more);
		Message.text = info.content;
        RoleID = info.role_id;
        // For the local player's own messages the avatar comes from the current ClientRoleInfo,
        // not from the message.
        if (info.role_id == Singleton<Game>.Instance.ClientRoleInfo.role_id)
        {
            photo.mainTexture = GameAssetCache.LoadTexture("Textures/HeadIcons/" + Singleton<Game>.Instance.ClientRoleInfo.avatar, true);
            Game.HeadImageDownAndLoadMgr.SetImage(photo, "Textures/HeadIcons/" + Singleton<Game>.Instance.ClientRoleInfo.avatar, Singleton<Game>.Instance.ClientRoleInfo.avatarCustom);
        }
        else
        {
            photo.mainTexture = GameAssetCache.LoadTexture("Textures/HeadIcons/" + info.avatar, true);
            Game.HeadImageDownAndLoadMgr.SetImage(photo, "Textures/HeadIcons/" + info.avatar, info.avatarCustom);
        }
        // A message with a mail id gets green text and the narrower 372 width, leaving room for
        // MailBtn.
        if (info.mail_id>0)
        {
            MailBtn.SetActive(true);
            Message.color = GreenText;
            Message.width = 372;
        }
        else
        {
            MailBtn.SetActive(false);
            Message.color = BlueText;
        }
        // System messages get white text from getContent, may get a GotoBtn from SetLand, and are
        // not translatable; setPosition reads canTranslation later.
        if (info.display_type == 1)
        {
            Message.color = Color.white;
            Message.text = getContent(msm);
            SetLand(msm);
            canTranslation = false;
        }
        else
        {
            canTranslation = true;
        }
        //表情
        TransEmotion();
	}

    private void TransEmotion()
    {
        Game.ExpressionMgr.TransformWithEmotion(Message);
    }

    /// <summary>
    /// Builds system text from the Chatroom template chosen by display_content[0], filled from
    /// display_param. The first parameter is split on '|' and its segments decide how placeholders
    /// are built; an empty display_param list, or a plane row that is not found, gives an empty
    /// string.
    /// </summary>
    public static string getContent(PBChatMessage msm)
    {
        string str = string.Empty;
        if (msm.display_param.Count >= 1)
        {
            string[] display_params = msm.display_param[0].Split('|');
            if (msm.display_content != null && msm.display_content.Count > 0 && msm.display_content[0] == 32)
            {
                System.Collections.Generic.List<string> display = new System.Collections.Generic.List<string>();
                // Without '|' in the first parameter, the first three parameters are passed
                // unchanged, so this path expects at least three of them.
                if (display_params.Length == 1)
                {
                    display.Add(msm.display_param[0]);
                    display.Add(msm.display_param[1]);
                    display.Add(msm.display_param[2]);
                }
                else
                {
                    // With '|', the first segment picks the first placeholder: 1 and 4 give fixed
                    // texts, 2 a building name, 3 a land name, and others the raw parameter; the
                    // second and third placeholders stay display_param[1] and [2].
                    switch (int.Parse(display_params[0]))
                    {
                        case 1:
                            display.Add(ExlDataMgr.GetText(3966));
                            display.Add(msm.display_param[1]);
                            display.Add(msm.display_param[2]);
                            break;
                        case 2:
                            // For a first parameter "2|5|3" this yields the name of building type
                            // 5, a space, text 2147, then 3.
                            display.Add(ExlField_WorldBuilding.GetBuildingNameByType(int.Parse(display_params[1])) + " " + ExlDataMgr.GetText(2147) + int.Parse(display_params[2]));
                            display.Add(msm.display_param[1]);
                            display.Add(msm.display_param[2]);
                            break;
                        case 3:
                            int _land_id = int.Parse(display_params[1]);
                            // Land ids of 35 or more are logged and replaced by 1 before the
                            // WorldLand lookup.
                            if (_land_id >= 35)
                            {
                                GameDebug.Log("超了"+_land_id,"MyDebug=");
                                _land_id = 1;
                            }
                            display.Add(ExlDataMgr.GetTranslation(ExlDataMgr.WorldLand.GetField(_land_id, ExlField_WorldLand.LandName).ToString()));
                            display.Add(msm.display_param[1]);
                            display.Add(msm.display_param[2]);
                            break;
                        case 4:
                            display.Add(ExlDataMgr.GetText(3965));
                            display.Add(msm.display_param[1]);
                            display.Add(msm.display_param[2]);
                            break;
						default:
							display.Add(msm.display_param[0]);
							display.Add(msm.display_param[1]);
							display.Add(msm.display_param[2]);
							break;
                    }
                }
                str = string.Format(ExlField_Chatroom.GetText(msm.display_content[0]), display.ToArray());
            }
            else if (msm.display_content != null && msm.display_content.Count>0 && msm.display_content[0] >=33 && msm.display_content[0] <=37)
            {
                if (msm.display_param.Count >= 1)
                {
                    int planeId = int.Parse(msm.display_param[0]);
                    ExlRow row = ExlDataMgr.AirPlane.GetRowById(planeId);
                    if (row != null)
                    {
                        string planeType = ExlDataMgr.GetTranslation(row.GetRowField(ExlField_AirPlane.PlaneTypeName).ToString());
                        string planeName = ExlDataMgr.GetTranslation(row.GetRowField(ExlField_AirPlane.PlaneName).ToString());
                        str = string.Format(ExlField_Chatroom.GetText(msm.display_content[0]), planeType, planeName);
                    }
                }
            }
            else if ((display_params.Length <= 1) && msm.display_content.Count > 0)
            {
                // These six templates take an alliance gift id, either from the only parameter or
                // from the second of two, and show the gift name; with three or more parameters
                // str stays empty.
                if (msm.display_content[0] == 15 || msm.display_content[0] == 16 || msm.display_content[0] == 17
                    || msm.display_content[0] == 29 || msm.display_content[0] == 30 || msm.display_content[0] == 31)
                {
                    if (msm.display_param.Count == 1)
                    {
                        string s_val = string.IsNullOrEmpty(msm.display_param[0]) ? string.Empty : msm.display_param[0];
                        s_val = ExlField_AllianceGift.GetGiftName(int.Parse(s_val));
                        str = string.Format(ExlField_Chatroom.GetText(msm.display_content[0]), s_val); 
                    }
                    else if (msm.display_param.Count == 2)
                    {
                        string s_val = string.IsNullOrEmpty(msm.display_param[1]) ? string.Empty : msm.display_param[1];
                        s_val = ExlField_AllianceGift.GetGiftName(int.Parse(s_val));
                        str = string.Format(ExlField_Chatroom.GetText(msm.display_content[0]), msm.display_param[0], s_val); 
                    }
                }
                else
                {
                    // Other templates receive every parameter unchanged through FString.Format.
                    str = FString.Format(ExlField_Chatroom.GetText(msm.display_content[0]), msm.display_param.ToArray());
                }
            }
            else if (msm.display_content.Count > 0)
            {
                str = string.Format(ExlField_Chatroom.GetText(msm.display_content[0]), ExlField_PirateData.GetPirateFactionByID(int.Parse(display_params[1])) + "[-]"); //加[-]是因为如果我翻译里的海商名带[]号,加上这颜色会被识别
            }
        }
        return str;
    }

    /// <summary>
    /// Returns false only for display_type 1 messages with at least one parameter and a template
    /// code above 38; every other message is shown.
    /// </summary>
    public static bool IfShowMessage(PBChatMessage msm)
    {
        if (msm.display_type == 1)
        {
            string str = string.Empty;
            if (msm.display_param.Count >= 1)
            {
                string[] display_params = msm.display_param[0].Split('|');
                if (msm.display_content != null && msm.display_content.Count > 0 && msm.display_content[0] > 38)
                {
                    return false;
                }
            }
        }
        return true;
    }
	/// <summary>
	/// For template 32 with at least three parameters, reads the target from display_param[1] and
	/// [2], shows GotoBtn and narrows the text; other messages keep the (0,0) target.
	/// </summary>
	void SetLand(PBChatMessage msm)
    {
        if (msm.display_param.Count >= 1)
        {
            string[] display_params = msm.display_param[0].Split('|');
            if (msm.display_content != null && msm.display_content.Count > 0 && msm.display_content[0] == 32 && msm.display_param.Count >= 3)
            {
                LandUnit.x = int.Parse(msm.display_param[1]);
                LandUnit.y = int.Parse(msm.display_param[2]);
                GotoBtn.SetActive(true);
                Message.width = 372;
            }
        }
    }

    /// <summary>
    /// Requests sharing of the attached mail, using the sender's role id and the message's mail id.
    /// </summary>
    public void ClickMailBtn()
    {
        GameSendMsg.C2SShareMail(msm.role_id,msm.mail_id);
    }

    public void ClickGoto()
    {
        // In the cross-server state only a notice is pushed and no navigation happens.
        if (Game.CrossServerMgr.IsCrossServer)
        {
            Game.CrossServerMgr.PushMessage();
            return;
        }
        if (LandUnit.x != 0 && LandUnit.y != 0)
        {
            // Open panels are closed, and the world scene is entered if needed, before moving to
            // the target.
            WorldUIMain.Instance.CloseAllUIPanel();
            if (!WorldUIMain.Instance.isInWorld)
            {
                WorldUIMain.Instance.OnSceneChange(null, true);
            }
            WorldUIMain.Instance.GotoPositionByUnit(LandUnit.x, LandUnit.y);
        }
    }

    /// <summary>
    /// Fills a row from plain strings; title, buttons, avatar and msm are left as an earlier
    /// InitChating set them.
    /// </summary>
    public void InitChating2(string system,int jointime, string content)
    {
        Person.text = system;
        Message.text = content;
        //表情
        TransEmotion();
        long _more = (Game.GetServerTimeSeconds() / 1000 - jointime);
        TimeGone(_more);
        Vip.text = string.Empty;
        Person.leftAnchor.absolute = 0;
    }

    public void InitTime()
    {
        long _more = (Game.GetServerTimeSeconds() / 1000 - _time);
        TimeGone(_more);
    }

    /// <summary>
    /// Picks a unit: under 60 seconds, under 3600 minutes, under 86400 hours, otherwise days, using
    /// integer division. Each unit has one text for values above 1 and another for 1 or less, so
    /// 7200 becomes 2 with text 1815 and 90 becomes 1 with text 1814.
    /// </summary>
    void TimeGone(long timego)
    {
        if (timego < 60)
        {
            if (timego > 1)
            {
                times.text = string.Format(ExlDataMgr.GetText(1811), timego);
            }
            else if (timego == 1)
            {
                times.text = string.Format(ExlDataMgr.GetText(1812), timego);
            }
            else
            {
                // Zero or negative values show 0 with text 1812.
                times.text = string.Format(ExlDataMgr.GetText(1812), 0);
            }
        }
        else if (timego < 3600)
        {
            timego = timego / 60;
            if (timego > 1)
            {
                times.text = string.Format(ExlDataMgr.GetText(1813), timego);
            }
            else
            {
                times.text = string.Format(ExlDataMgr.GetText(1814), timego);
            }
        }
        else if (timego < 86400)
        {
            timego = timego / 3600;
            if (timego > 1)
            {
                times.text = string.Format(ExlDataMgr.GetText(1815), timego);
            }
            else
            {
                times.text = string.Format(ExlDataMgr.GetText(1816), timego);
            }
        }
        else
        {
            timego = timego / 86400;
            if (timego > 1)
            {
                times.text = string.Format(ExlDataMgr.GetText(1817), timego);
            }
            else
            {
                times.text = string.Format(ExlDataMgr.GetText(1818), timego);
            }
        }
    }

    public void ClickChating()
    {
        // RoleID is set only by InitChating; taps on the local player's own messages do nothing,
        // and others open the sender's profile window.
        if (RoleID >= 0)
        {
            if (msm.role_id == Singleton<Game>.Instance.ClientRoleInfo.role_id)
            {
                return;
            }
            var obj = WorldUIMain.Instance.OpenWindowsBase("Prefabs/RoleAttrbutePrefab/RoleOtherAttrbute");
            if (obj == null)
            {
                return;
            }
            RoleOtherAttrbute roleOtherAttrbute = obj as RoleOtherAttrbute;
            roleOtherAttrbute.InitOtherAttrbute(msm.role_id, msm.userId);
        }
    }

    public void ResetPosition()
    {
        // Counterpart of setPosition, and it always hides TranslationBtn.
        PhotoAll.transform.localPosition = movemessage2;
        IconBg.transform.localEulerAngles = LeftDown;
        IconBg.transform.localPosition = ToLeft;
        TranslationBtn.SetActive(false);
    }

    public void setPosition()
    {
        PhotoAll.transform.localPosition = SetPosition1;
        IconBg.transform.localEulerAngles = RightDown;
        IconBg.transform.localPosition = SetPosition2;
        // The translate button appears only in this layout and only for messages InitChating
        // marked translatable.
        if (canTranslation)
        {
            TranslationBtn.SetActive(true);
        }
        else
        {
            TranslationBtn.SetActive(false);
        }
    }

    public void ClickChatMessage()
    {
        // A tap on a system message triggers whichever of MailBtn or GotoBtn is active, checking
        // mail first; any other message opens the shared copy menu at this row.
        if (msm.display_type == 1)
        {
            if (MailBtn.activeSelf)
            {
                ClickMailBtn();
            }
            else if (GotoBtn.activeSelf)
            {
                ClickGoto();
            }
        }
        else
        {
            ChatingManage.Init(msm, gameObject);
        }
    }

    /// <summary>
    /// 翻译
    /// </summary>
    public void OnClickTranslation()
    {
        // The loading indicator stays until translationText closes it; the request carries the
        // chat type given to InitChating, curChatId and the message language.
        LittleLoading.Open(20f);
        GameSendMsg.C2STranslationText(cutChatType, curChatId, msm.lanuage);
    }
}
