/*
 * Drives the main aircraft carrier panel for one carrier, identified by the produce id and info id
 * that Init stores from a server carrier record. Init fills the skill-point label and dot, the
 * quality colours, the list entry, the description and two red dots. While the panel is enabled,
 * it listens to three game events. Carrier updates re-run Init only for the shown carrier, and
 * item or resource changes refresh the red dots. The button handlers open further windows keyed by
 * the stored ids, so Init must run before any button is used.
 */
using UnityEngine;
using net_pb;

public class CVMainCityPanel : ComponentBase
{
    public CVList CurCVlist;
    public UISprite CVPinZhiDi;
    public UISprite PinzhiTiao1;
    public UISprite PinzhiTiao2;
    public UILabel StrengthenBtnLabel;
    public GameObject RedPoint;
    public CVDesPanel CVDesObj;

    public UISprite LevelRedDot;
    public UISprite UpQuaRedDot;

    private int curCVProduceId = 0;
    private int curCVInfoId = 0;

    //static field
    private static CVMainCityPanel _instance;
    public static CVMainCityPanel Instance { get { return _instance; } }

    /// <summary>
    /// Each subscription here is removed in OnDisable, so a hidden panel doesn't react to carrier,
    /// item or resource updates.
    /// </summary>
    private void OnEnable()
    {
        Game.Instance.S2CCVInfoUpdateEvent += this.UpdateCV;
        Game.Instance.ItemUpdate += this.ItemS2CUpdate;
        Game.Instance.OnResourceUpdate += this.OnResourceUpdate;
    }

    private void OnDisable()
    {
        // The description is closed before unsubscribing, so it isn't left open when the panel is
        // re-enabled.
        HideDes();
        Game.Instance.S2CCVInfoUpdateEvent -= this.UpdateCV;
        Game.Instance.ItemUpdate -= this.ItemS2CUpdate;
        Game.Instance.OnResourceUpdate -= this.OnResourceUpdate;
    }

    void Start()
    {

    }

    #region Public

    /// <summary>
    /// Entry point that (re)binds the panel to a carrier; it is also re-called by UpdateCV with
    /// fresh server data.
    /// </summary>
    public void Init(net_pb.S2CAirCraftCarrier cvInfo)
    {
        if (CVMainCityPanel._instance == null)
        {
            CVMainCityPanel._instance = this;
        }

        // Instance is claimed before the null check, so even a null call registers the panel.
        if (cvInfo == null)
            return; 
        // The ids are stored before any table lookup, so UpdateCV and the buttons target this
        // carrier even when its CVData row is missing.
        curCVProduceId = cvInfo.produceId;
        curCVInfoId = cvInfo.infoId;
        StrengthenBtnLabel.text = ExlDataMgr.GetText(5011) + " " + cvInfo.skillPoint.ToString();
        // The skill-point dot is shown only for a positive count, so 0 or a negative value hides
        // it.
        RedPoint.SetActive(cvInfo.skillPoint > 0);
        ExlRow cvRow = ExlDataMgr.CVData.GetRowById(cvInfo.infoId);
        // Without a CVData row for infoId, only the label and dot above change, and the colours,
        // list, description and red dots keep their old state.
        if (cvRow != null)
        {
            SetLv(cvInfo.colorQuality);
            CurCVlist.Init(cvInfo, -1, 2);
            CVDesObj.Init(cvInfo);

            JudgeLevelRedDot();
            DisplayUpQualityRedDot(cvInfo);
        }
    }

    #endregion

    #region Private

    /// <summary>
    /// The loading overlay closes for every carrier update, but only an update whose produceId
    /// matches the shown carrier rebuilds the panel.
    /// </summary>
    private void UpdateCV(net_pb.S2CAirCraftCarrier info)
    {
        LittleLoading.Close();
        if (info.produceId == curCVProduceId)
        {
            this.Init(info);
        }
    }

    /// <summary>
    /// Quality levels 1 to 5 each set a palette on the base sprite, on its CVSortSpColor component
    /// and on both bars; any other value leaves the current colours as they are.
    /// </summary>
    private void SetLv(int lv)
    {
        if (lv == 1)
        {
            CVPinZhiDi.color = new Color(186f / 255f, 186f / 255f, 186f / 255f, 1f);
            CVPinZhiDi.GetComponent<CVSortSpColor>().SetPinColor(Color.white);
            CVPinZhiDi.GetComponent<CVSortSpColor>().SetDiColor(new Color(1f, 1f, 1f, 174f / 255f));
            PinzhiTiao1.color = Color.white;
            PinzhiTiao2.color = Color.white;
        }
        else if (lv == 2)
        {
            CVPinZhiDi.color = new Color(44f / 255f, 77 / 255f, 32f / 255f);
            CVPinZhiDi.GetComponent<CVSortSpColor>().SetPinColor(new Color(109 / 255f, 246 / 255f, 60 / 255f));
            CVPinZhiDi.GetComponent<CVSortSpColor>().SetDiColor(new Color(99 / 255f, 219 / 255f, 52 / 255f));
            PinzhiTiao1.color = new Color(58 / 255f, 255f / 255f, 87f / 255f);
            PinzhiTiao2.color = new Color(58 / 255f, 255 / 255f, 87 / 255f);
        }
        else if (lv == 3)
        {
            CVPinZhiDi.color = new Color(38f / 255f, 68f / 255f, 96f / 255f);
            CVPinZhiDi.GetComponent<CVSortSpColor>().SetPinColor(new Color(105f / 255f, 200f / 255f, 246f / 255f));
            CVPinZhiDi.GetComponent<CVSortSpColor>().SetDiColor(new Color(15f / 255f, 146f / 255f, 1f));
            PinzhiTiao1.color = new Color(96f / 255f, 222f / 255f, 1f);
            PinzhiTiao2.color = new Color(96f / 255f, 222 / 255f, 1f);
        }
        else if (lv == 4)
        {
            CVPinZhiDi.color = new Color(95f / 255f, 53f / 255f, 94f / 255f);
            CVPinZhiDi.GetComponent<CVSortSpColor>().SetPinColor(new Color(243f / 255f, 105f / 255f, 246f / 255f));
            CVPinZhiDi.GetComponent<CVSortSpColor>().SetDiColor(new Color(1f, 68f / 255f, 250f / 255f));
            PinzhiTiao1.color = new Color(255f / 255f, 0f / 255f, 237f / 255f);
            PinzhiTiao2.color = new Color(255 / 255f, 0 / 255f, 237 / 255f);
        }
        else if (lv == 5)
        {
            CVPinZhiDi.color = new Color(144f / 255f, 51f / 255f, 0f);
            CVPinZhiDi.GetComponent<CVSortSpColor>().SetPinColor(new Color(1f, 142f / 255f, 0f));
            CVPinZhiDi.GetComponent<CVSortSpColor>().SetDiColor(new Color(214f / 255f, 66f / 255f, 0f));
            PinzhiTiao1.color = new Color(1f, 181f / 255f, 49f / 255f);
            PinzhiTiao2.color = new Color(1f, 181f / 255f, 49f / 255f);
        }
    }

    public void ShowDes()
    {
        if (CVDesObj != null)
        {
            CVDesObj.SetDesActive(true);
        }
    }

    public void HideDes()
    {
        if (CVDesObj != null)
        {
            CVDesObj.SetDesActive(false);
        }
    }

    #endregion

    public void OnClickCloseBtn()
    {
        HideDes();
        WorldUIMain.Instance.CloseWindowsBase(null);
    }

    /// <summary>
    /// The skill tree is built from the stored ids, which stay 0 until Init has stored a carrier.
    /// </summary>
    public void OnClickStrengthBtn()
    {
        ComponentBase skillPanel = WorldUIMain.Instance.OpenWindowsBase("Prefabs/Base/CVSkillPanel", false);

        (skillPanel as CVSkillPanel).InitCVSkillTree(curCVProduceId, curCVInfoId);
    }

    public void OnClickUpgrade()
    {
        ItemBox itemBox = ItemBox.HeroExp;
        // If the item window fails to open, the click does nothing. It is opened with the same
        // HeroExp box that JudgeLevelRedDot checks.
        ComponentBase item = WorldUIMain.Instance.OpenUIWindowBase("Prefabs/Items/ItemCommon", 0);
        if (item == null)
            return;
        (item as ItemCommon).InitBaseLevelUI(Game.CVMgr.GetCVInfoByProduceId(curCVProduceId), (int)itemBox);
    }

    /// <summary>
    /// The level dot shows when the player holds any item in the HeroExp box. It doesn't depend on
    /// the carrier itself.
    /// </summary>
    private void JudgeLevelRedDot()
    {
        if (LevelRedDot == null)
            return;
        if (Game.ItemsMgr.ContainsItemByBoxId((int)ItemBox.HeroExp))
        {
            LevelRedDot.gameObject.SetActive(true);
        }
        else
        {
            LevelRedDot.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// The itemId is ignored, so any item change rechecks both red dots.
    /// </summary>
    private void ItemS2CUpdate(int itemId)
    {
        JudgeLevelRedDot();
        DisplayUpQualityRedDot(Game.CVMgr.GetCVInfoByProduceId(curCVProduceId));
    }

    /// <summary>
    /// Upgrading quality passes two gates in order: the carrier must be below its maximum quality,
    /// and the CVBase building must reach the level in config arg 154. Each failed gate pushes its
    /// own message and returns.
    /// </summary>
    public void OnClickUpQua()
    {
        S2CAirCraftCarrier info = Game.CVMgr.GetCVInfoByProduceId(curCVProduceId);
        if (Game.CVMgr.JudgeQualityMaxLevel(info.infoId, info.colorQuality))
        {
            Singleton<MessageTotalMgr>.Instance.PushMessage(MessageTotalMgr.MessageStatus.CVUpQuaofMaximumLevel, false);
            return;
        }
        else
        {
            // For example, if arg 154 parses to 5 and CVBase is level 4, the message is pushed
            // with 5 and no window opens. A non-numeric arg makes int.Parse throw.
            int buildLimitLevel = int.Parse(ExlField_GameConfig.GetArg1(154));
            if (Game.CityMgr.BuildLevel(BuildingType.CVBase) < buildLimitLevel)
            {
                Singleton<MessageTotalMgr>.Instance.PushMessage(MessageTotalMgr.MessageStatus.CVUpQuaBuildLimitLevel, false, new object[] { buildLimitLevel });
                return;
            }
        } 
        ComponentBase classUI = WorldUIMain.Instance.OpenWindowsBase("Prefabs/Base/CVBaseClassUIPrefab", false);
        classUI.InitUI(Game.CVMgr.GetCVInfoByProduceId(curCVProduceId));
    }

    /// <summary>
    /// SetActive is called only when the dot's state differs from JudgeCanUpQua's answer, so
    /// repeated refreshes leave an unchanged dot alone.
    /// </summary>
    private void DisplayUpQualityRedDot(net_pb.S2CAirCraftCarrier info)
    {
        if (Game.CVMgr.JudgeCanUpQua(info))
        {
            if (!UpQuaRedDot.gameObject.activeSelf)
            {
                UpQuaRedDot.gameObject.SetActive(true);
            }
        }
        else
        {
            if (UpQuaRedDot.gameObject.activeSelf)
            {
                UpQuaRedDot.gameObject.SetActive(false);
            }       
        }
    }

    private void OnResourceUpdate(int type)
    {
        Debug.Log(type + " : " + Singleton<Game>.Instance.ClientRoleInfo.uranium);
        // Only type 1 refreshes the quality dot, and other resource types are only logged.
        if (type == 1)////1铀矿 2丰饶
        {
            DisplayUpQualityRedDot(Game.CVMgr.GetCVInfoByProduceId(curCVProduceId));
        }
    }
}
