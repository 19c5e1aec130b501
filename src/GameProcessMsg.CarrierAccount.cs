/*
 * Handles server-pushed messages about carriers, planes, accounts, avatars, translation, version
 * checks and server days. GameMessageProcess looks up a handler by message id in the _MsgHandles
 * table and calls it. Each handler decodes the protobuf body with DeSerializeProtocol into one
 * message type and passes it on to Game or Game.CVMgr. Several handlers first write the new value
 * into cached state on Game.Instance, such as ClientRoleInfo, so that state is current before the
 * Game notification runs.
 */
using ProtoBuf;
using UnityEngine;
using net_pb;


//I:下发消息  handler

//process message from server and reply message to server
public partial class GameProcessMsg : IGameProcess_bw
{

    private  void S2CCVInfo(MessageStruct message)
    {
        // A full carrier list arrives here and goes to the list initialiser; the add, delete and
        // update handlers below each carry a single carrier.
        var S2CRoleAirCraftCarrier = DeSerializeProtocol<net_pb.S2CRoleAirCraftCarrier>(message);
        Game.CVMgr.CVInfoListInit(S2CRoleAirCraftCarrier);
    }
    private void S2CCVInfoAdd(MessageStruct message)
    {
        var S2CAirCraftCarrier = DeSerializeProtocol<net_pb.S2CAirCraftCarrier>(message);
        // The carrier list is changed before S2CCVBuyAndUp is called, and both calls receive the
        // same decoded object; the update handler below follows the same order.
        Game.CVMgr.CVInfoListAdd(S2CAirCraftCarrier);
        Game.S2CCVBuyAndUp(S2CAirCraftCarrier);//I:航母购买
    }
    private void S2CCVInfoDelete(MessageStruct message)
    {
        var S2CAirCraftCarrier = DeSerializeProtocol<net_pb.S2CAirCraftCarrier>(message);
        Game.CVMgr.CVInfoListDelete(S2CAirCraftCarrier);
    }
    private void S2CCVInfoUpdate(MessageStruct message)
    {
        var S2CAirCraftCarrier = DeSerializeProtocol<net_pb.S2CAirCraftCarrier>(message);
        Game.CVMgr.CVInfoListUpdate(S2CAirCraftCarrier);
        Game.S2CCVBuyAndUp(S2CAirCraftCarrier);//I:航母升级
    }
    private void S2CCVPlaneUpdate(MessageStruct message)
    {
        var S2CBattlePlaneArrange= DeSerializeProtocol<net_pb.S2CBattlePlaneArrange>(message);
        Game.CVMgr.CVPlaneUpdate(S2CBattlePlaneArrange);
    }
    private void S2CGetPlane(MessageStruct message)
    {

        var S2CGetPlaneMessage = DeSerializeProtocol<net_pb.PBHavePlaneInfo>(message);
        // The plane UI and animation run only when the cached opt is nonzero and the incoming opt
        // is zero. For example, cached 2 and incoming 0 plays it, while cached 0 and incoming 0
        // does not.
        if (Game.Instance.ClientRoleInfo.planeInfo.opt != 0 && S2CGetPlaneMessage.opt == 0)
        {
            WorldUIMain.Instance.GetAplane();

            // The plane id comes from the cached plane info, which still holds the previous
            // message's values at this point.
            AirPlaneAnim.Intance.PlayMakedPlane(Game.Instance.ClientRoleInfo.planeInfo.info.plane_id);
           
            AirPlaneAnim.Intance.PutAirPlane();
        }


        // The cache is replaced only after the check above. If this ran first, the check would
        // compare the new opt with itself and the animation would never play.
        Game.Instance.ClientRoleInfo.planeInfo=S2CGetPlaneMessage;
        Game.S2CGetPlane(S2CGetPlaneMessage);
    }
    private void S2CAirChangedOnAC(MessageStruct message)
    {
        var S2CPlaneInfo = DeSerializeProtocol<net_pb.PBPlaneInfo>(message);
        Game.CVMgr.CAAirChanged(S2CPlaneInfo);
    }

    public void S2CCVExpUpdate(MessageStruct message)
    {
        // Experience is decoded as an int-long pair, whereas the level and skill-point handlers
        // below decode an int-int pair.
        var ActResults = DeSerializeProtocol<PBIntLongKeyValue>(message);
        Game.CVMgr.CVExpUpdate(ActResults);
    }
    
    public void S2CCVLevelUpdate(MessageStruct message)
    {
        var ActResults = DeSerializeProtocol<PBIntKeyValue>(message);
        Game.CVMgr.CVLevelUpdate(ActResults);
    }
    public void S2CCVPointUpdate(MessageStruct message)
    {
        var ActResults = DeSerializeProtocol<PBIntKeyValue>(message);
        Game.CVMgr.CVSkillPointUpdate(ActResults);
    }
    public void S2CCVSkillUpdate(MessageStruct message)
    {
        var ActResults = DeSerializeProtocol<PBArg3>(message);
        Game.CVMgr.CVSkillUpdate(ActResults);
    }
    public void S2CCVStateUpdate(MessageStruct message)
    {
        var ActResults = DeSerializeProtocol<S2CAirCraftCarrierState>(message);
        Game.CVMgr.CVStateUpdate(ActResults);
    }
    public void S2CCVResetSkill(MessageStruct message)
    {
        var ActResults = DeSerializeProtocol<PBInt>(message);
        // Only the integer inside the wrapper is passed on.
        Game.CVMgr.CVResetSkill(ActResults.value);
    }

    public void S2CCVReveice(MessageStruct message)
    {
        var info = DeSerializeProtocol<PBIntKeyValue>(message);
        Game.CVMgr.CVReceiveUpdate(info);
    }
    public void S2CCVBuyAndUpTime(MessageStruct message)
    {
        var info = DeSerializeProtocol<S2CQualityInfo>(message);
        Game.CVMgr.SetBuyAndUpTime(info);
    }
    public void CVShowBuyInit(MessageStruct message)
    {
        var info = DeSerializeProtocol<S2CAirCraftShowBuys>(message);
        Game.CVMgr.CVShowBuyInit(info.airCraftShowBuys);//I:初始化航母购买的信息
    }
    public void CVShowBuyUpdate(MessageStruct message)
    {
        var info = DeSerializeProtocol<S2CAirCraftShowBuy>(message);
        Game.CVMgr.CVShowBuyUpdate(info);
    }

    public void S2CUseExchange(MessageStruct message)
    {
     var obj = DeSerializeProtocol<net_pb.PBRewardList>(message);
     Game.S2CUseExchange(obj.reward);
    }
    public void MarkingMessageResult(MessageStruct message)
    {
        // The message body is never read; the reply only marks a local flag. With channel A, fpid
        // B and code 5, for example, the key is MakeCode_A_B_5 and the stored value is 1.
        PlayerPrefs.SetInt("MakeCode_"+Game.Channel+"_"+Game.Fpid+"_"+Game.MarkingMsgCode,1);
    }

    public void S2CGetServerList(MessageStruct message)
    {
        var info = DeSerializeProtocol<S2CServerList>(message);
        Game.S2CGetServerList(info);
    }

    public void RoleInfoGagUpdate(MessageStruct message)
    {
        var info = DeSerializeProtocol<PBInt>(message);
        Game.Instance.RoleInfoGagUpdate(info.value);

    }

    public void S2CAccountBind(MessageStruct message)
    {
     // The bind state is kept as the string "1" here and "0" on unbind, and it is set before the
     // Game callback runs.
     Game.Instance.FaceBookIsBind = "1";
     Game.S2CAccountBind();

    }
    public void S2CAccountUnbind(MessageStruct message)
    {
     Game.Instance.FaceBookIsBind = "0";
     Game.S2CAccountUnbind();
    }
    public void S2CAccountSwitch(MessageStruct message)
    {
     var info = DeSerializeProtocol<S2CAccountChange>(message);
     Game.S2CAccountSwitch(info);
    }

    public void s2cAccountName(MessageStruct message)
    {
     var info = DeSerializeProtocol<S2CAccountName>(message);
     Game.Instance.AccountBindName = info.name;
     Game.S2CAccountBindName();
    }
    public void s2cAccountTypeBind(MessageStruct message)
    {
     var info = DeSerializeProtocol<S2CAccountTypeInfo>(message);
     Game.S2CAccountBindType(info.type);
    }
    public void s2cAccountTypeUnbind(MessageStruct message)
    {
     var info = DeSerializeProtocol<S2CAccountTypeInfo>(message);
     Game.S2CAccountUnBindType(info.type);
    }

    public void s2cTranslationText(MessageStruct message)
    {
     var info = DeSerializeProtocol<S2CTranslateText>(message);  
     Game.S2CTranslationText(info);
    }

    public void s2cChangeCountryFlag(MessageStruct message)
    {
     // The loading indicator is closed before the body is decoded.
     LittleLoading.Close();
     var info = DeSerializeProtocol<S2CChangeCountryFlag>(message);
     // The cached role flag is updated before the Game notification, which also receives the new
     // flag.
     Game.Instance.ClientRoleInfo.countryFlag = info.nowCountryFlag;
     Game.s2cChangeCountryFlag(info.nowCountryFlag);
    }

    private void s2cGetPhotoAuth(MessageStruct message)
    {
     var info = DeSerializeProtocol<net_pb.S2CAvatarUploadAuth>(message);
     Game.Instance.UploadPhotoAuth = info.uploadAuth;
     Game.S2CGetUploadAuth(info.uploadAuth);

    }

    private void s2cChangePhoto(MessageStruct message)
    {

     var info = DeSerializeProtocol<net_pb.S2CRoleAvatarInfo>(message);
     // The avatar and its cooldown are copied together into the cached role info before the change
     // notification runs.
     Game.Instance.ClientRoleInfo.avatarCustom = info.avatarCustom;
     Game.Instance.ClientRoleInfo.avatarCustomCD = info.avatarCustomCD;
     Game.S2CChangePhoto();

    }

    private void s2cGetUploadPhoto(MessageStruct message)
    {
     var info = DeSerializeProtocol<net_pb.S2CRoleAvatar>(message);
     Game.S2CGetUploadPhoto(info);   
    }

   
    private void GetVersionHideOrShow(MessageStruct message)
    {
        var info = DeSerializeProtocol<net_pb.PBInts>(message);
        Game.HideOrShowMgr.InitHideList(info.ids);

    }


    private void S2CUpdateGD(MessageStruct message)
    {
        // When both loader flags equal 1, the message is ignored without decoding the body.
        if (GameDataLoaderConfig.ResLoaderFlag == 1 && GameDataLoaderConfig.DataLoaderFlag == 1)
        {
            return;
        }
        var serverObj = DeSerializeProtocol<S2CCDNVersion>(message);
        GameDebug.Log("local must version : " + Game.CheckVersionMgr.MustUpdateVersion, "MyDebug=");
        GameDebug.Log("local can version : " + Game.CheckVersionMgr.NeedUpdateVersion, "MyDebug=");
        GameDebug.Log("server must version : " + serverObj.mustVersion, "MyDebug=");
        GameDebug.Log("server can version : " + serverObj.canVersion, "MyDebug=");
        // Nothing happens only when both the must-update version and the can-update version match
        // exactly. For example, local 3/4 against server 3/5 goes on to the update.
        if (Game.CheckVersionMgr.MustUpdateVersion == serverObj.mustVersion && Game.CheckVersionMgr.NeedUpdateVersion == serverObj.canVersion)
        {
            return;
        }

        // The current version is checked against the server object first, and the hot update
        // starts after that.
        Game.CheckVersionMgr.CheckCurrentVerson(serverObj);
        Game.CheckVersionMgr.HotUpdateGD(); //热更
    }
    /// <summary>
    /// 游戏开服天数
    /// </summary>
    private void S2CGameStartDays(MessageStruct message)
    {
        var info = DeSerializeProtocol<net_pb.PBInt>(message);
        // The day count is stored before the callback, so Game.Instance holds the new value when
        // the callback runs.
        Game.Instance.GameStartDays = info.value;
        Game.OnS2CGameStartDays();
    }
    #region Process Tcp Msg

    /// <summary>
    /// Returns null when the table is missing or the id is past its end. For example, a table of
    /// length 100 gives null for id 100.
    /// </summary>
    public GameProcessHandler GetMessageHandler(int msgID)
    {
        if (_MsgHandles != null && msgID < _MsgHandles.Length)
        {
            return _MsgHandles[msgID];
        }
        return null;
    }
    /// <summary>
    /// This explicit interface member can be called only through IGameProcess_bw. A null body, or
    /// an id with no handler, is logged and dropped, so no handler runs.
    /// </summary>
    void IGameProcess_bw.GameMessageProcess(MessageStruct msg)
    {
        if (msg.MessageBody != null)
        {
            GameProcessHandler handler = this.GetMessageHandler(msg.MessageId);
            if (handler != null)
            {
                handler(msg);
            }
            else
            {
                Debug.Log("process msg  handler is null .... " + msg.MessageId);
            }
        }
        else
        {
            Debug.Log("process msg is null ....");
        }
    }
    #endregion
    private T DeSerializeProtocol<T>(MessageStruct msgStruct)
    {
        // The stream is rewound because the deserializer reads from the current position. A body
        // whose position was left at its end would otherwise decode from nothing. This requires
        // MessageBody to be a seekable stream.
        msgStruct.MessageBody.Position = 0;
        return Serializer.Deserialize<T>(msgStruct.MessageBody);
    }
}
