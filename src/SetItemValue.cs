/*
 * Runs one entry of a settings menu that is driven by a data row. Init takes the row, sets the
 * label and icon, and marks the row with ID 20 as the lottery row and the row with ID 10 as the
 * account-bind row. While enabled, the entry listens for language changes, role-data updates and
 * account bind or unbind events, and each one redraws its part: the text and icon, the lottery
 * count or the bind flag. A click plays the row's sound and opens the window chosen by the row ID.
 * SelectBuilding opens the panel for a city building and calls that panel's own init method.
 */
using System;
using System.Text;
using net_pb;
using UnityEngine;



public class SetItemValue : MonoBehaviour {

    public UILabel desc;
    public UITexture image;
    public GameObject NumAll;
    public UILabel NumLabel;
    public GameObject AccountBindFlagSpr;
    /// <summary>
    /// Set by Init. RefreshLanguage, OnClick and SelectAudio read it, and RefreshLanguage does
    /// nothing while it is null.
    /// </summary>
    private ExlRow row;
    private S2CBuildingInfo infoItem;
    /// <summary>
    /// Set only for the row with ID 20. RefreshNum hides the count badge unless this is true.
    /// </summary>
    private bool IsLottery = false;
    /// <summary>
    /// Reset by each Init and set only for the row with ID 10. RefreshIsBind always hides the flag
    /// when this is false.
    /// </summary>
    private bool isBind=false;

    /// <summary>
    /// Refreshes run before subscribing, so the entry shows current data even if no event fires
    /// while it is open.
    /// </summary>
    void OnEnable() {

        RefreshLanguage();
        RefreshNum();
        RefreshIsBind();
        Singleton<Game>.Instance.ChangeLanguageEvt += RefreshLanguage;
        Singleton<Game>.Instance.RoleDataUpdateTo += RefreshNum;
        Singleton<Game>.Instance.OnS2CAccountBindEvent += BindSuccess;
        Singleton<Game>.Instance.OnS2CAccountUnbindEvent += UnbindSuccess;
        Singleton<Game>.Instance.OnS2CAccountBindTypeEvent += BindTypeSuccess;
        Singleton<Game>.Instance.OnS2CAccountUnBindTypeEvent += UnBindTypeSuccess;
    }

    void OnDisable() {
        Singleton<Game>.Instance.ChangeLanguageEvt -= RefreshLanguage;
        Singleton<Game>.Instance.RoleDataUpdateTo -= RefreshNum;
        Singleton<Game>.Instance.OnS2CAccountBindEvent -= BindSuccess;
        Singleton<Game>.Instance.OnS2CAccountUnbindEvent -= UnbindSuccess;
        Singleton<Game>.Instance.OnS2CAccountBindTypeEvent -= BindTypeSuccess;
        Singleton<Game>.Instance.OnS2CAccountUnBindTypeEvent -= UnBindTypeSuccess;
    }

    void RefreshNum()
    {
        if (IsLottery == true)
        {
            // The count shows only when RoleData[107] is 1 and RoleData[110] is at least 1. The
            // label then shows RoleData[110].
            if (Singleton<Game>.Instance.RoleData[107] == 1 && Singleton<Game>.Instance.RoleData[110] >= 1)
            {
                this.NumAll.SetActive(true);
                this.NumLabel.text = Singleton<Game>.Instance.RoleData[110].ToString();
            }
            else
            {
                this.NumAll.SetActive(false);
            }
        }
        else
        {
            this.NumAll.SetActive(false);
        }
    }

    void RefreshLanguage() {
        if (row != null)
        {
            desc.text = ExlDataMgr.GetTranslation(row.GetRowField(ExlField_More.Name).ToString());
            // An Icon value of "0" picks a texture by language. The saved "SystemLanguage"
            // preference passed through Global.checkLanguage is used first, and
            // Application.systemLanguage only when that result is null or empty. The texture path
            // comes from ExlField_Language.
            if (row.GetRowField(ExlField_More.Icon).ToString() == "0")
            {
                string language = Global.checkLanguage(PlayerPrefs.GetString("SystemLanguage"));
                if (language == null || language == string.Empty)
                {
                    language = Global.checkLanguage(Application.systemLanguage.ToString());

                }
                else
                {
                    language = Global.checkLanguage(PlayerPrefs.GetString("SystemLanguage"));
                }
                string path = ExlField_Language.getResByLanguageName(language).ToString();
                image.mainTexture = GameAssetCache.LoadTexture(path);
            }
            else
            {
                image.mainTexture = GameAssetCache.LoadTexture(row.GetRowField(ExlField_More.Icon).ToString());
            }
        }
    }

    /// <summary>
    /// All four bind and unbind handlers just redraw the flag. The bindType argument is not used.
    /// </summary>
    void UnbindSuccess() {

        RefreshIsBind();
    }

    void BindSuccess() {

        RefreshIsBind();
    }

    void BindTypeSuccess(int bindType) {

        RefreshIsBind();
    }

    void UnBindTypeSuccess(int bindType) {

        RefreshIsBind();
    }

    public void Init(ExlRow row)
    {
        this.isBind= false;
        this.row = row;
        // ID 20 turns on the lottery badge and ID 10 the bind flag, and each redraws at once.
        // Other rows leave both off.
        if ((int)row.GetRowField(ExlField_More.ID) == 20)
        {
            this.IsLottery = true;
            RefreshNum();
        }
        else if ((int)row.GetRowField(ExlField_More.ID) == 10)
        {
            this.isBind = true;
            RefreshIsBind();
        }
        desc.text = ExlDataMgr.GetTranslation(row.GetRowField(ExlField_More.Name).ToString());
        // The gold-coin icon gets a fixed 56×56 size and offset. The language icon chosen when
        // Icon is "0" is sized 54×36.
        if (row.GetRowField(ExlField_More.Icon).ToString() == "Textures/CommonIcons/ANicom-jinbi")
        {
            this.image.transform.localPosition = new Vector3(-5, 5, 0);
            this.image.width = 56;
            this.image.height = 56;
        }
        if (row.GetRowField(ExlField_More.Icon).ToString() == "0")
        {
            string language = Global.checkLanguage(PlayerPrefs.GetString("SystemLanguage"));
            if (language == null || language == string.Empty)
            {
                language = Global.checkLanguage(Application.systemLanguage.ToString());
            }
            else
            {
                language =Global.checkLanguage(PlayerPrefs.GetString("SystemLanguage"));
            }
            string path = ExlField_Language.getResByLanguageName(language).ToString();
            image.mainTexture = GameAssetCache.LoadTexture(path);
            image.width = 54;
            image.height = 36;
        }
        else
        {
            image.mainTexture = GameAssetCache.LoadTexture(row.GetRowField(ExlField_More.Icon).ToString());
        }
    }

    //切换账号及解绑账号相关的逻辑处理
    void RefreshIsBind() {

        // Only the bind row can show the flag. It shows when both FaceBookIsBind and TwitterIsBind
        // equal "0".
        if (isBind == false) {
            AccountBindFlagSpr.SetActive(false);
            return;
        }
        if (Singleton<Game>.Instance.FaceBookIsBind.Equals("0") && Singleton<Game>.Instance.TwitterIsBind.Equals("0"))
        {
            AccountBindFlagSpr.SetActive(true);
        }
        else
        {
            AccountBindFlagSpr.SetActive(false);
        }
    }
    void OnClick()
    {
        // The row's sound plays before the switch. An ID with no case shows a single-button
        // message with text 3302.
        SelectAudio(row);
        switch ((int)row.GetRowField(ExlField_More.ID))
        {
            case 1:
                {
                    // IsAllianceToAttr is cleared before the attribute panel opens.
                    Singleton<Game>.Instance.IsAllianceToAttr = false;
                    WorldUIMain.Instance.OpenCommonUIPanelBase("Prefabs/RoleAttrbutePrefab/RoleAttrbute", 0);
                }
                break;

            case 2:
                {
                    // IsOpenRank is set before the ranking panel opens, then its RankingUI is
                    // initialised.
                    Game.RankingMgr.IsOpenRank = true;
                    ComponentBase rankObj = WorldUIMain.Instance.OpenCommonUIPanelBase("Prefabs/Ranking/RankingPanel", 0);
                    rankObj.GetComponent<RankingUI>().Init();
                }
                break;

            case 9:
                {
                    WorldUIMain.Instance.OpenWindowsBase("Prefabs/PlayerAddAllianceSearchPanel/PlayerAddAllianceSearchPanel");
                }
                break;

            case 10:
                {

                   // The opened window is cast to AccountUIPanel and started with Init(0).
                   ComponentBase c= WorldUIMain.Instance.OpenWindowsBase("Prefabs/Account/AccountUIPanel");
                    AccountUIPanel account= (AccountUIPanel)c; 
                    account.Init(0);

                }
                break;

            case 11:
                {
                    ComponentBase c= WorldUIMain.Instance.OpenWindowsBase("Prefabs/Chat/ChatBlockManage");
                    ChatBlockManage manage= (ChatBlockManage)c;
                    manage.Init();
                }
                break;

            case 12:
                {
                    WorldUIMain.Instance.OpenWindowsBase("Prefabs/PushNotificationPrefab/PushNotificationPanel");
                }
                break;
            case 13:
                {
                    WorldUIMain.Instance.OpenWindowsBase("Prefabs/MusicVolumeControl/MusicVolumeControlPanel");
                }
                break;
            case 14:
                {
                    WorldUIMain.Instance.OpenWindowsBase("Prefabs/More/BattleVolumeControlPanel");
                }
                break;
            case 15:
                {
                    WorldUIMain.Instance.OpenWindowsBase("Prefabs/More/ReconfirmControlPanel");
                }
                break;
            case 16:
                {
                    WorldUIMain.Instance.OpenCommonUIPanelBase("Prefabs/Language/Language", 0);
                }
                break;
            case 17:
                {
                    WorldUIMain.Instance.OpenWindowsBase("Prefabs/ExchangeCode/ExchangeCodeUI");
                }
                break;

            case 18:
                {
                    // Customer service is given the user ID twice, then the role ID, city name,
                    // server ID and the alliance name from AlliancesMgr.
                    Singleton<PluginMgr>.Instance.CustomerOnEnterCustomerService(Singleton<Game>.Instance._UserID.ToString(),
                        Singleton<Game>.Instance._UserID.ToString(),
                        Singleton<Game>.Instance.ClientRoleInfo.role_id.ToString(),
                        Singleton<Game>.Instance.ClientRoleInfo.city_name,
                        Singleton<Game>.Instance.ClientRoleInfo.serverId.ToString(),
                        Game.AlliancesMgr.AllianceInfo.name
                        );
                }
                break;

            case 19:
                {
                    WorldUIMain.Instance.OpenCommonUIPanelBase("Prefabs/SwitchServer/SwitchServerPanel",0);
                }
                break;

            case 20:
                {
                    OpenLottery();
                }
                break;

            default:
                {
                    MessageCase messageCase = new MessageCase();
                    messageCase.ShowSingleBtn(ExlDataMgr.GetText(3302), null);
                }
                break;
        }
    }

    void OpenLottery(){
        // When RoleData[107] is 0, the lottery stays closed. If the CVBase level is below the
        // second argument of game config 64, message -20012 shows with that level. Otherwise
        // message -20014 shows. Any other value opens LotteryUI and calls InitLottery.
        if(Singleton<Game>.Instance.RoleData[107] == 0){
            int needCvLv = int.Parse(ExlField_GameConfig.GetArg2(64));
            if (Game.CityMgr.BuildLevel(BuildingType.CVBase) < needCvLv)
            {
                Singleton<MessageTotalMgr>.Instance.PushMessage(-20012, false, 34, 1, needCvLv);
            }
            else {
                Singleton<MessageTotalMgr>.Instance.PushMessage(-20014, false);
            }
        }else {
            ComponentBase obj = WorldUIMain.Instance.OpenCommonUIPanelBase("Prefabs/Lottery/LotteryUI", 0);
            if (obj != null)
            {
                LotteryUI lottert = (LotteryUI)obj;
                lottert.InitLottery();
            }
        }
    }

    /// <summary>
    /// Finds the city's record for the building type. A record at level 1 with state 2 shows
    /// message 3303. Otherwise the panel path comes from MoreUI.cityBuildingDict, all panels are
    /// closed, the new one is opened, and it is cast to the type's panel class and initialised.
    /// With no record, message 3304 shows the translated building name.
    /// </summary>
    void SelectBuilding(BuildingType type)
    {
        string url = null;
        ComponentBase comp = null;
        MessageCase messageBox = new MessageCase();
        infoItem = HasBuildInfo(type);
        if (infoItem != null)
        {
            if (infoItem.level == 1 && infoItem.state == 2)
            {
                messageBox.ShowSingleBtn(string.Format(ExlDataMgr.GetText(3303), type.ToString(), GetTextsByType(type)), null);
                return;
            }
            // A type that is not in the dictionary leaves url null, so nothing opens.
            MoreUI.cityBuildingDict.TryGetValue((BuildingType)infoItem.type, out url);
            if (!string.IsNullOrEmpty(url))
            {
                WorldUIMain.Instance.CloseAllUIPanel();
                comp = WorldUIMain.Instance.OpenCommonUIPanelBase(url, 0);
                if (comp == null)
                    return;
                // Types without a case still get their panel opened, but no init call.
                switch ((BuildingType)infoItem.type)
                {
                    case BuildingType.Mine:
                    case BuildingType.Quarry:
                    case BuildingType.Loggingcamp:
                    case BuildingType.Farm:
                    case BuildingType.Villa:
                        {
                            ResourceBuildingMgr mgr = (ResourceBuildingMgr)comp;
                            mgr.Init(infoItem);
                        }
                            break;

                    case BuildingType.Radar:
                        {
                            WatchTowerMain mgr = (WatchTowerMain)comp;
                            mgr.Init(infoItem);
                        }
                            break;

                    case BuildingType.Barracks:
                        {
                            DockyardUI mgr = (DockyardUI)comp;
                            mgr.Init(infoItem);
                        }
                            break;

                    case BuildingType.WarshipLab:
                        {
                            WarshipAcademyUI mgr = (WarshipAcademyUI)comp;
                            mgr.Init(infoItem);
                        }
                            break;

                    case BuildingType.ImprovedLab:
                        {
                            StrengthenAcademyUI mgr = (StrengthenAcademyUI)comp;
                            mgr.Init(infoItem);
                        }
                            break;

                    case BuildingType.Dock:
                        {
                            DockUI mgr = (DockUI)comp;
                            mgr.Init(infoItem);
                        }
                            break;

                    case BuildingType.Storehouse:
                        {
                            StoreHouseUI mgr = (StoreHouseUI)comp;
                            mgr.InitStoreHouse(infoItem);
                        }
                            break;

                    case BuildingType.Marketplace:
                        {
                            MarketplaceUI mgr = (MarketplaceUI)comp;
                            mgr.InitMarketplace(infoItem);
                        }
                            break;

                    case BuildingType.HallofWar:
                        {
                            HallOfWarUI mgr = (HallOfWarUI)comp;
                            mgr.InitHallWarUI(infoItem);
                        }
                            break;

                    case BuildingType.CVBase:
                        {
                            CVBaseUI mgr = (CVBaseUI)comp;
                            mgr.InitStrongholdUI(infoItem);
                        }
                            break;
                }
            }
        }
        else
        {
            messageBox.ShowSingleBtn(string.Format(ExlDataMgr.GetText(3304), ExlDataMgr.GetTranslation(ExlDataMgr.Building.GetField((int)type, ExlField_Building.BuildingName).ToString()), GetTextsByType(type), null), null);
        }
    }

    S2CBuildingInfo HasBuildInfo(BuildingType type)
    {
        // Returns the first building whose type matches, or null when the city has none.
        foreach (S2CBuildingInfo info in Game.CityMgr.MainCityInfo.building_info)
        {
            if ((int)type == info.type)
            {
                return info;
            }
        }
        return null;
    }

    string GetTextsByType(BuildingType type)
    {
        // Only Barracks, Dock and ImprovedLab have extra text. Every other type gets an empty
        // string.
        switch (type)
        {
            case BuildingType.Barracks:
                return ExlDataMgr.GetText(3305);
            case BuildingType.Dock:
                return ExlDataMgr.GetText(3306);
            case BuildingType.ImprovedLab:
                return ExlDataMgr.GetText(3307);
        }
        return string.Empty;
    }

    void SelectAudio(ExlRow info) {
        if (info != null) {
            // Field 4 of the row holds the clip path. Nothing plays when the clip fails to load or
            // the row is null.
            AudioClip clip1 = GameAssetCache.LoadAudioClip(info.FieldList[4].ToString());
            if(clip1!=null)
                BackSoundMgr.Instance.SoundRes.PlayOneShot(clip1);
        }
    }


}
