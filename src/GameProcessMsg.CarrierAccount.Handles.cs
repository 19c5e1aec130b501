/// <summary>
/// The S2C codes whose handlers are in GameProcessMsg.CarrierAccount.cs.
/// </summary>
public partial class GameProcessMsg
{
	/// <summary>
	/// Fills _MsgHandles with the handlers for carrier, version, serial, account, server list,
	/// translation, flag and avatar replies, keyed by S2C code. Each entry is set by index, so the
	/// table keeps one handler per code, and a handler's name need not match its code: several
	/// codes below share a handler, which must then accept each of those messages.
	/// </summary>
	partial void InitCarrierAccountHandles()
	{
		// S2C_CND_VERSION and S2C_VERSION_UPDATE both go to S2CUpdateGD, so that handler must
		// accept the body of either message.
		_MsgHandles[S2C_ActionEnumEnum.S2C_CND_VERSION] = new GameProcessHandler(S2CUpdateGD);
		_MsgHandles[S2C_ActionEnumEnum.S2C_NEXT_TALKING_TIME_CHANGE] = new GameProcessHandler(RoleInfoGagUpdate);
		_MsgHandles[S2C_ActionEnumEnum.S2C_ROLE_AIRCRAFTCARRIER] = new GameProcessHandler(S2CCVInfo);
		_MsgHandles[S2C_ActionEnumEnum.S2C_AIRCRAFTCARRIER_UPDATE] = new GameProcessHandler(S2CCVInfoUpdate);
		_MsgHandles[S2C_ActionEnumEnum.S2C_ADD_AIRCRAFTCARRIER_RESP] = new GameProcessHandler(S2CCVInfoAdd);
		_MsgHandles[S2C_ActionEnumEnum.S2C_DELETE_AIRCRAFTCARRIER_RESP] = new GameProcessHandler(S2CCVInfoDelete);
		// Arranging a plane and cancelling that arrangement both go to S2CCVPlaneUpdate, so it
		// must read the reply body of either request.
		_MsgHandles[S2C_ActionEnumEnum.S2C_ARRANGE_BATTLEPLANE_RESP] = new GameProcessHandler(S2CCVPlaneUpdate);
		_MsgHandles[S2C_ActionEnumEnum.S2C_ARRANGE_BATTLEPLANE_CANCEL_RESP] = new GameProcessHandler(S2CCVPlaneUpdate);
		_MsgHandles[S2C_ActionEnumEnum.S2C_AIRCRAFTCARRIER_EXP_RESP] = new GameProcessHandler(S2CCVExpUpdate);
		_MsgHandles[S2C_ActionEnumEnum.S2C_AIRCRAFTCARRIER_LEVEL_RESP] = new GameProcessHandler(S2CCVLevelUpdate);
		_MsgHandles[S2C_ActionEnumEnum.S2C_AIRCRAFTCARRIER_SKILL_POINT_RESP] = new GameProcessHandler(S2CCVPointUpdate);
		_MsgHandles[S2C_ActionEnumEnum.S2C_AIRCRAFTCARRIER_SKILL_RESP] = new GameProcessHandler(S2CCVSkillUpdate);
		_MsgHandles[S2C_ActionEnumEnum.S2C_AIRCRAFTCARRIER_STATE_UPDATE] = new GameProcessHandler(S2CCVStateUpdate);
		_MsgHandles[S2C_ActionEnumEnum.S2C_RESET_AIRCRAFTCARRIER_RESP] = new GameProcessHandler(S2CCVResetSkill);
		_MsgHandles[S2C_ActionEnumEnum.S2C_AIRCRAFTCARRIER_DELIVER] = new GameProcessHandler(S2CCVReveice);
		_MsgHandles[S2C_ActionEnumEnum.S2C_BUY_UP_TIME_UPDATE] = new GameProcessHandler(S2CCVBuyAndUpTime);
		// The first list and later updates of this kind both go to S2CGetPlane, so it runs for the
		// initial message and for every update that follows.
		_MsgHandles[S2C_ActionEnumEnum.S2C_AIRCRAFTCARRIER_UP_INIT] = new GameProcessHandler(S2CGetPlane);
		_MsgHandles[S2C_ActionEnumEnum.S2C_AIRCRAFTCARRIER_UP_UPDATE] = new GameProcessHandler(S2CGetPlane);
		_MsgHandles[S2C_ActionEnumEnum.S2C_AIRCRAFT_SHOW_BUYS] = new GameProcessHandler(CVShowBuyInit);
		_MsgHandles[S2C_ActionEnumEnum.S2C_UPDATE_AIRCRAFT_SHOW_BUY] = new GameProcessHandler(CVShowBuyUpdate);
		_MsgHandles[S2C_ActionEnumEnum.S2C_PLANE_AIRCRAFTCARRIER_REFRESH] = new GameProcessHandler(S2CAirChangedOnAC);
		_MsgHandles[S2C_ActionEnumEnum.S2C_SERVER_OPEN_DAYS] = new GameProcessHandler(S2CGameStartDays);
		_MsgHandles[S2C_ActionEnumEnum.S2C_VERSION_UPDATE] = new GameProcessHandler(S2CUpdateGD);
		_MsgHandles[S2C_ActionEnumEnum.S2C_VERSION_CLOSE_ACTIVE] = new GameProcessHandler(GetVersionHideOrShow);
		_MsgHandles[S2C_ActionEnumEnum.S2C_USE_SERIAL] = new GameProcessHandler(S2CUseExchange);
		// A serial used through mail has its own handler, MarkingMessageResult, and does not pass
		// through S2CUseExchange.
		_MsgHandles[S2C_ActionEnumEnum.S2C_USE_SERIAL_BY_MAIL] = new GameProcessHandler(MarkingMessageResult);
		// Binding, unbinding and switching an account, and binding or unbinding an account type,
		// each have a handler of their own.
		_MsgHandles[S2C_ActionEnumEnum.S2C_ACCOUNT_BIND] = new GameProcessHandler(S2CAccountBind);
		_MsgHandles[S2C_ActionEnumEnum.S2C_ACCOUNT_UNBIND] = new GameProcessHandler(S2CAccountUnbind);
		_MsgHandles[S2C_ActionEnumEnum.S2C_ACCOUNT_CHANGE] = new GameProcessHandler(S2CAccountSwitch);
		_MsgHandles[S2C_ActionEnumEnum.S2C_ACCOUNT_NAME] = new GameProcessHandler(s2cAccountName);
		_MsgHandles[S2C_ActionEnumEnum.S2C_ACCOUNT_TYPE_BIND] = new GameProcessHandler(s2cAccountTypeBind);
		_MsgHandles[S2C_ActionEnumEnum.S2C_ACCOUNT_TYPE_UNBIND] = new GameProcessHandler(s2cAccountTypeUnbind);
		_MsgHandles[S2C_ActionEnumEnum.S2C_GET_SERVERS] = new GameProcessHandler(S2CGetServerList);
		_MsgHandles[S2C_ActionEnumEnum.S2C_TRANSLATE_TEXT] = new GameProcessHandler(s2cTranslationText);
		_MsgHandles[S2C_ActionEnumEnum.S2C_CHANGE_COUNTRY_FLAG] = new GameProcessHandler(s2cChangeCountryFlag);
		// A reset avatar and an upload notice both go to s2cChangePhoto, so it must take either
		// message.
		_MsgHandles[S2C_ActionEnumEnum.S2C_AVATAR_RESET] = new GameProcessHandler(s2cChangePhoto);
		// The upload authorization has its own handler; the notice of a finished upload is the
		// S2C_AVATAR_UPLOAD_NOTICE entry below.
		_MsgHandles[S2C_ActionEnumEnum.S2C_AVATAR_UPLOAD_AUTH] = new GameProcessHandler(s2cGetPhotoAuth);
		_MsgHandles[S2C_ActionEnumEnum.S2C_AVATAR_UPLOAD_NOTICE] = new GameProcessHandler(s2cChangePhoto);
		_MsgHandles[S2C_ActionEnumEnum.S2C_ROLE_AVATAR] = new GameProcessHandler(s2cGetUploadPhoto);
	}
}
