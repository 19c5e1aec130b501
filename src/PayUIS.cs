/*
 * Builds the top-up store screen: a table of purchase entries taken from the Pay data rows and,
 * when two or more charge activities exist, a row of indicator dots above it. Enabling runs Init
 * for the activity area, then starts a build in which Update adds one Pay row per frame while the
 * table stays hidden, and finally lays the table out and shows it. Entries and dots are pooled:
 * they are deactivated rather than destroyed and reused on the next build.
 * PayGetChargeActivityResp re-anchors the list panel after each stage.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using net_pb;
using System;

public class PayUIS : ComponentBase
{
    public GameObject PayUIPrefab;

    public UITable ItemParents;
    public UIScrollView ItemParentsView;
    public PayAcvitityList pal;
    public GameObject PayListPrefabs;
    public UILabel textLabel;
    private GameObject ItemListPrefab;
    private UIPanel PayListUIPanel;
    private IList buyItemList;
    
    List<GameObject> itemList = new List<GameObject>();
    public bool isShowLabel = true;

    const int AddGoldItemFps = 2;
    bool AddGoldItemWorking = false;

    /// <summary>
    /// Next Pay row for InitItem to handle; it advances by one per call whether or not that row
    /// produced an entry.
    /// </summary>
    int AddGoldItemIndex = 0;
    /// <summary>
    /// Entry pool sized to the Pay row count on first use; null slots mark room for new instances.
    /// </summary>
    private payInfo[] _PayInfoList = null;
    
    private static PayUIS _Instance;
    private GameObject changeSpritePre;

    List<GameObject> total = new List<GameObject>();
    static int _ActivityCount = 0;

    public static PayUIS Instance
    {
        get { return _Instance; }
    }

    /// <summary>
    /// Subscribes before rebuilding, so a month-reward message that arrives during the build reruns
    /// Init; OnDisable removes the same handler.
    /// </summary>
    void OnEnable()
    {
        Singleton<Game>.Instance.OnS2CMonthRewardEvt += S2CMonthRewardUpdate;

        Init();
        BeginInitItem();
    }

    void OnDisable()
    {
        Singleton<Game>.Instance.OnS2CMonthRewardEvt -= S2CMonthRewardUpdate;
    }

    private void S2CMonthRewardUpdate()
    {
        Init();
    }

    void Awake()
    {
        _Instance = this;

        transform.GetComponentInChildren<CommonUITitleSmall>().Init(ExlDataMgr.GetText(2904), ExlField_StrategyId.GetUIToStrategyId("AllianceMainUI"), true);
    }

    void Start()
    {
    }
    
    void Update()
    {
        // Adds at most one entry per frame. With N Pay rows, BeginInitItem handles row 0 and
        // Update handles the rest over N-1 frames. With no rows, the first frame finishes at once,
        // showing the table and queuing its repositioning.
        if (AddGoldItemWorking)
        {
            InitItem();
            if (AddGoldItemIndex >= ExlDataMgr.Pay.GetRowCount())
            {
                PayGetChargeActivityResp();
                if (!ItemParents.gameObject.activeSelf)
                {
                    ItemParents.gameObject.SetActive(true);
                }
                ItemParents.RepositionLate();
                ItemParentsView.RepositionLate();
                AddGoldItemWorking = false;
            }
        }
    }

    /// <summary>
    /// Hides the table and deactivates all pooled entries before resetting the index, so the last
    /// build's entries are free for reuse and no partial list is shown.
    /// </summary>
    private void BeginInitItem()
    {
        PayGetChargeActivityResp();
        if (ItemParents.gameObject.activeSelf)
        {
            ItemParents.gameObject.SetActive(false);
        }

        AddGoldItemWorking = true;
        AddGoldItemIndex = 0;

        SetPayInfoAllActive(false);

        InitItem();
    }

    /// <summary>
    /// Clears both activity lists and hides every existing dot, then lets pal recount activities.
    /// With two or more activities each one gets a dot, and the first dot gets a different texture
    /// from the others.
    /// </summary>
    public void Init()
    {
        //移除子集
        if (pal.Activity_change_List != null)
        {
            pal.Activity_change_List.Clear();
        }
        //清除原数据
        if (pal.Activity_exl_List != null && pal.Activity_exl_List.Count > 0)
        {
            pal.Activity_exl_List.Clear();
        }
        pal.uiCenterOnChild.Recenter();
        UnActiveChildren(pal.Activity_changeList.transform);
        pal.GetActivityCount();

        if (pal.Activity_exl_List.Count > 1)
        {
            for (int i = 0; i < pal.Activity_exl_List.Count; i++)
            {
                GameObject obj = GetFreePayChange();
                if (i == 0)
                {
                    obj.GetComponent<UITexture>().mainTexture = (UnityEngine.Texture)GameAssetCache.LoadTexture("Textures/Pay/TY-qiehuanxiaodian-lan", true, true, true, true, true);
                }
                else
                {
                    obj.GetComponent<UITexture>().mainTexture = (UnityEngine.Texture)GameAssetCache.LoadTexture("Textures/Pay/TY-qiehuanxiaodian-hui", true, true, true, true, true);
                }
                pal.Activity_change_List.Add(obj);
            }
            if (pal.Activity_changeList != null)
            {
                pal.Activity_changeList.GetComponent<UIGrid>().Reposition();
            }

        }
        pal.InitPayAcvitityList();
        PayGetChargeActivityResp();
    }

    /// <summary>
    /// Reactivates and returns the first inactive pooled dot, otherwise instantiates one under the
    /// switch list. Since Init hides all dots first, three activities reuse the first three dots.
    /// </summary>
    GameObject GetFreePayChange()
    {
        if (changeSpritePre == null)
        {
            changeSpritePre = (GameObject)GameAssetCache.LoadPrefab("Prefabs/Pay/Pay_change", false, true, true);
        }
        for (int i = 0; i < total.Count; i++)
        {
            if (total[i] != null && !total[i].gameObject.activeSelf)
            {
                total[i].gameObject.SetActive(true);
                return total[i].gameObject;
            }
        }

        GameObject obj = NGUITools.AddChild(pal.Activity_changeList, changeSpritePre);
        total.Add(obj);
        return obj;
    }

    private void UnActiveChildren(Transform parent)
    {
        if (parent != null && parent.childCount > 0)
        {
            for (int i = 0; i < parent.childCount; i++)
            {
                parent.GetChild(i).gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// The top offset is -585 when any activity exists, making room for the activity area, and -110
    /// otherwise; the label goes 15 above it, at -570 or -95.
    /// </summary>
    public void PayGetChargeActivityResp()
    {
        if (PayListUIPanel == null)
        {
            PayListUIPanel = PayListPrefabs.GetComponent<UIPanel>();
        }
        if(!textLabel.gameObject.activeSelf)
        {
            textLabel.gameObject.SetActive(true);
        }
        int temp = 0;
        if (pal.Activity_exl_List.Count != 0)
        {
            temp = -585; // 给显示切页显示面板 
        }
        else
        {
            temp = -110;
        }
        textLabel.transform.localPosition = new Vector3(textLabel.transform.localPosition.x, temp + 15, textLabel.transform.localPosition.z);
        PayListUIPanel.topAnchor.absolute = temp;
        _ActivityCount = pal.Activity_exl_List.Count;

        // Resetting and then updating the anchors applies the new offset right away.
        PayListUIPanel.ResetAnchors();
        PayListUIPanel.UpdateAnchors();

        ItemParents.RepositionLate();
        ItemParentsView.RepositionLate();
    }

    /// <summary>
    /// Handles the one Pay row at AddGoldItemIndex and creates an entry only when its DealType
    /// equals the client channel. Outside test-buy mode, with store products loaded, the row's
    /// Goods_ID must also equal some product id as a string; otherwise the channel check alone
    /// decides. With channel 2, a row of DealType 2 passes and one of DealType 3 is skipped.
    /// </summary>
    void InitItem()
    {
        if (AddGoldItemIndex >= ExlDataMgr.Pay.GetRowCount())
        {
            return;
        }
        int deviceDealType = -1;
        deviceDealType = GamePlayerConfig.ClientChannel;
        GameDebug.Log("===========PayUIS============Deviece dealType=== " + deviceDealType + ",,  PayMgr.payItemList==" + PayMgr.payItemList.Count,"MyDebug=");
        if (!SdkforWin.isTestBuy && PayMgr.payItemList != null && PayMgr.payItemList.Count > 0)
        {
            {
                ExlRow line = ExlDataMgr.Pay.GetRowByIndex(AddGoldItemIndex);
                if (line != null && (int)line.GetRowField(ExlField_Pay.DealType) == deviceDealType)
                {
                    for (int ii = 0; ii < PayMgr.payItemList.Count; ii++)
                    {
                        string mProductId = PayMgr.payItemList[ii].GetProductID();
                        GameDebug.Log("===PayMgr.payItemList[ii].GetProductID===="+mProductId +",,,line.GetRowField(ExlField_Pay.Goods_ID)=="+ line.GetRowField(ExlField_Pay.Goods_ID),"MyDebug=");
                        if (mProductId == line.GetRowField(ExlField_Pay.Goods_ID).ToString())
                        {
                            CreatMyItemList((int)line.GetRowField(ExlField_Pay.PayID));
                            // Takes the first match only, so a row yields at most one entry.
                            break;
                        }
                    }
                }
            }
        }
        else
        {
            ExlRow line = ExlDataMgr.Pay.GetRowByIndex(AddGoldItemIndex);
            if (line != null && (int)line.GetRowField(ExlField_Pay.DealType) == deviceDealType)
            {
                CreatMyItemList((int)line.GetRowField(ExlField_Pay.PayID));
            }
        }
        AddGoldItemIndex = AddGoldItemIndex + 1;
        if (PayListUIPanel==null)
        {
            PayListUIPanel = PayListPrefabs.GetComponent<UIPanel>();
        }
        PayListUIPanel.ResetAnchors();
        PayListUIPanel.UpdateAnchors();
    }
    
    void SetPayInfoAllActive(bool active)
    {
        if (_PayInfoList == null)
        {
            return;
        }
        for (int i = 0; i < _PayInfoList.Length; i++)
        {
            if (_PayInfoList[i] != null && _PayInfoList[i].gameObject.activeSelf != active)
            {
                _PayInfoList[i].gameObject.SetActive(active);
            }
        }
    }

    /// <summary>
    /// Reactivates an inactive pooled entry if there is one; otherwise it instantiates the payList
    /// prefab under the table and records it in the first null slot. With no null slot the entry is
    /// returned but not recorded, so later calls cannot reuse it.
    /// </summary>
    payInfo GetFreePayInfo()
    {
        if (_PayInfoList == null)
        {
            _PayInfoList = new payInfo[ExlDataMgr.Pay.GetRowCount()];
        }
        int nullIndex = -1;
        for (int i = 0; i < _PayInfoList.Length; i++)
        {
            if (_PayInfoList[i] == null)
            {
                if (nullIndex < 0)
                {
                    nullIndex = i;
                }
            }
            else if (!_PayInfoList[i].gameObject.activeSelf)
            {
                _PayInfoList[i].gameObject.SetActive(true);
                return _PayInfoList[i];
            }
        }
        if (ItemListPrefab == null)
        {
            ItemListPrefab = (GameObject)GameAssetCache.LoadPrefab("Prefabs/Pay/payList", false, true, true);
        }

        GameObject obj = NGUITools.AddChild(ItemParents.gameObject, ItemListPrefab);
        payInfo info = obj.GetComponent<payInfo>();
        if (nullIndex >= 0)
        {
            _PayInfoList[nullIndex] = info;
        }
        return info;
    }

    /// <summary>
    /// Names are zero-padded to four digits so that name order follows number order: PayId 25 gives
    /// Pay0025, rows with limit 1 become Pay1000, and an entry whose button is disabled after
    /// InitItemList becomes Pay9999.
    /// </summary>
    void CreatMyItemList(int PayId)
    {
        payInfo payItem = GetFreePayInfo();
        if (payItem == null)
        {
            return;
        }
        if (ExlField_Pay.GetLimit(PayId) == 1)
        {
            payItem.gameObject.name = "Pay" + string.Format("{0:d4}", 1000);
        }
        else
        {
            payItem.gameObject.name = "Pay" + string.Format("{0:d4}", PayId);
        }
        payItem.DragScrollView.scrollView = ItemParentsView;
        GameDebug.Log("=======PayUIS InitItemList=======","MyDebug=");
		payItem.InitItemList(PayId);
        if (!payItem.button.isEnabled)
        {
            payItem.gameObject.name = "Pay" + string.Format("{0:d4}", 9999);
        }
    }

    public void BtnPayInformation()
    {
        WorldUIMain.Instance.OpenUIWindowBase("Prefabs/Pay/Pay_Information", 0);
    }

    public void Btn_PayToPopuForWindow()
    {
        WorldUIMain.Instance.OpenUIWindowBase("Prefabs/Pay/PayPopupPayUI", 0);
    }
}
