/*
 * Drives a model that shows either a carrier (type 1) or a ship, together with the countdown for a
 * gold purchase or upgrade attached to it. SetRes picks the model resource and the collider state.
 * SetGoldCV decides whether the gold offer is shown, takes the remaining time from Game.CVMgr or
 * from the caller, builds a CityBuildingText label and may queue a popup. Update then counts that
 * time down once per real second into the label and the WorldUIMainCVBuy button. Carrier updates
 * arrive through a Game.Instance event, subscribed from Start until OnDestroy, and refresh the
 * repair effect child.
 */
using System;
using UnityEngine;
using net_pb;

public class CityOutControl : MonoBehaviour
{
    /// <summary>
    /// Id last passed to SetRes; SetGoldCV and GoldCv use it to look up the buy way and as the
    /// offer id.
    /// </summary>
    public int ResCVInfoID;
	/// <summary>
	/// Sets the res.
    /// 设置航空拿cv类型（相应的建筑标签）
	/// </summary>
	/// <param name="type">Type. 1.航空母舰 2，护卫舰</param>
	/// <param name="id">Identifier.cvInfoid与ShipInfoId</param>
    public void SetRes(int type, int id, S2CAirCraftCarrier cvInfo = null)
    {

        // Type 1 is scaled up by 1.25 and made clickable through its BoxCollider; other types stay
        // at unit scale with the collider off. Calling without cvInfo clears curCVinfo, after
        // which RefreshRepairEffect does nothing.
        if (type == 1)
        {
            this.gameObject.transform.localScale = new Vector3(1.25f, 1.25f, 1.25f);
            this.gameObject.GetComponent<BoxCollider>().enabled = true;
            this.curCVinfo = cvInfo;
            RefreshRepairEffect();
        }
        else {
            this.gameObject.transform.localScale = new Vector3(1, 1, 1);
            this.gameObject.GetComponent<BoxCollider>().enabled = false;
        }

        ResCVInfoID = id;

		// An existing but inactive resource is left alone: the id is stored, but the model is not
		// swapped.
		if (_ResourceMgr != null && !_ResourceMgr.gameObject.activeSelf) return;

        resId = GetResId(type, id);

        // The first call creates the resource on this object and sorts it at render queue 2000;
        // later calls only swap the resource id.
        if (_ResourceMgr == null)
        {
            _ResourceMgr = ResourceAddMgr.AddRes(this.gameObject, resId);
            UISortBehavior usbh = _ResourceMgr.gameObject.AddComponent<UISortBehavior>();
            usbh.RenderQueue = 2000;
            _ResourceMgr.IsSortRender = true;
        }
        else
        {
            _ResourceMgr.SetRes(resId, 0);
        }

    }
    void Start() {

        // Paired with the removal in OnDestroy, so a destroyed object is no longer called by the
        // event.
        Game.Instance.S2CCVInfoUpdateEvent += this.UpdateCV;
    }

    void OnDestroy() {
        Game.Instance.S2CCVInfoUpdateEvent -= this.UpdateCV;
    }

    public net_pb.S2CAirCraftCarrier curCVinfo;//当前耐久
    CityCVRepairAndUpgrade Effect;

    void UpdateCV(net_pb.S2CAirCraftCarrier info)
    {

        // Ignored until a carrier is assigned. The data is replaced only when the produceId
        // matches, but the effect is refreshed on every update.
        if (curCVinfo == null) return;
        if (info.produceId == curCVinfo.produceId)
        {
            curCVinfo = info;
        }
        RefreshRepairEffect();
    }
    void RefreshRepairEffect()
    {
        if (curCVinfo == null) return;
        // The effect prefab is instantiated as a child once and reused; each refresh
        // re-initialises it with the current data.
        if (Effect == null)
        {
            UnityEngine.Object obj = GameAssetCache.LoadPrefab("Prefabs/CityPrefab/CityCVRepairAndUpgrade");
            GameObject cityCVRepairAndUpgrade = NGUITools.AddChild(this.gameObject, obj as GameObject);
            Effect = cityCVRepairAndUpgrade.GetComponent<CityCVRepairAndUpgrade>();
        }
        if (Effect != null)
        {
            Effect.InitCityCVRepairAndUpgrade(curCVinfo);
        }
    }
    private void ChangeBuyAndUpCVFun(net_pb.S2CAirCraftCarrier info)
    {
        if (info != null)
        {
            int BuyWay = ExlField_CVData.GetCvBuyWay(info.infoId);
            // Only buy ways 3 and 4 go on to ChangeBuyAndUpFun, the same pair that SetGoldCV
            // accepts.
            if (BuyWay == 3 || BuyWay == 4)
            {
                //购买和升级是否需要cv变航母的页面刷新
                ChangeBuyAndUpFun();
            }
        }
    }
    private void ChangeBuyAndUpFun()
    {
        // With no buy time left and no upgrade time either, this object and the buy button are
        // hidden. Otherwise the model is set to the CV image of the rows with buy way 3; when
        // several rows match, the last one wins.
        if (Game.CVMgr.GoldCvStrctInfoC.GoldBuyTime <= 0)
        {
            if (Game.CVMgr.GoldCvStrctInfoC.GoldUpGradeTime <= 0)
            {
                this.gameObject.SetActive(false);
                if (WorldUIMainCVBuy.Instance != null)
                {
                    WorldUIMainCVBuy.Instance.SetBtnActive(false);
                }
            }
            else
            {
                int rowcount = ExlDataMgr.CVData.GetRowCount();
                for (int i = 0; i < rowcount; ++i)
                {
                    ExlRow exlrow = ExlDataMgr.CVData.GetRowByIndex(i);
                    if (exlrow != null)
                    {
                        if ((int)exlrow.GetRowField(ExlField_CVData.BuyWay) == 3)
                        {
                            SetRes(1, (int)exlrow.GetRowField(ExlField_CVData.CVImageID));
                        }
                    }

                }
            }
        }
    }

  

    private string timeRes = "00:00:00";
    void OnClickCV()
    {
        if (curCVinfo==null)
        {
            return;
        }
        object Obj = WorldUIMain.Instance.OpenWindowsBase("Prefabs/Base/CVMainCityPanel");
        CVMainCityPanel cvmcp = Obj as CVMainCityPanel;
        if (cvmcp != null)
        {
           
            cvmcp.Init(curCVinfo);
        }
    }


    /// <summary>
    /// Type 1 reads the CV table and type 2 the ship table; any other type gives 0.
    /// </summary>
    private int GetResId(int type, int id)
    {
        int resid = 0;
        if (type == 1)
        {
            resid = ExlField_CVData.GetSquareResId(id);
        }
        if (type == 2)
        {
            resid = ExlField_Ship.GetSquareResId(id);
        }
        return resid;
    }

	public void SetResActive (bool isactive){
		if (_ResourceMgr != null)
		{
			_ResourceMgr.SetActive(EResourceState.E_Normal,isactive);
		}
	}



	bool _IsUpGrard=false;
	ResourceMgr _ResourceMgr;
	int resId=0;
	private float  buyEndTime=0;
	bool updateBool=false;
    float ResTime;
    public void GoldCv()
    {
        // Does nothing unless SetGoldCV last accepted the offer. The remaining time is passed on
        // as whole seconds.
        if (!_IsShow)
        {
            return;

        }
        object Obj = WorldUIMain.Instance.OpenWindowsBase("Prefabs/Base/CvGoldBuyItem");
        CvGoldBuyItem cvmcp = Obj as CvGoldBuyItem;
        if (cvmcp != null)
        {
            cvmcp.CvGoldInit(ResCVInfoID, _IsUpGrard, isNewBuyCV, (int)ResTime);
        }
    }

    void CheckTime() { 
    GameDebug.Log("-- cityoutcontrol CheckTime===="+Game.CVMgr.GoldCvStrctInfoC.GoldBuyTime +",currtime=="+Game.GetServerTimeSeconds()/1000,"MyDebug=");
    // Upgrade time is checked second, so it wins when both times are positive. When neither is
    // positive, ResTime and _IsUpGrard keep their earlier values.
    if(Game.CVMgr.GoldCvStrctInfoC.GoldBuyTime>0) {
        ResTime = Mathf.Abs(Game.CVMgr.GoldCvStrctInfoC.GoldBuyTime);
    _IsUpGrard = false;
    }
   if(Game.CVMgr.GoldCvStrctInfoC.GoldUpGradeTime>0) {
       _IsUpGrard = true;
       ResTime = Mathf.Abs(Game.CVMgr.GoldCvStrctInfoC.GoldUpGradeTime);
    }
    }
	bool _IsShow=false;
    bool isNewBuyCV = false;
	public void SetGoldCV (bool IsShow=false,int time=0, bool _isNewBuyCv = false,int cvInfoId=0){
        isNewBuyCV = _isNewBuyCv;
		// A show request is kept only when the current ResCVInfoID has buy way 3 or 4, so SetRes
		// must have set the id beforehand.
		if(IsShow)
        {
            int BuyWay = ExlField_CVData.GetCvBuyWay(ResCVInfoID);
            if (BuyWay == 3 || BuyWay == 4)
            {
                IsShow = true;
            }
            else {
                IsShow = false;
            }
        }

        _IsShow = IsShow;
        GameDebug.Log("-- cityoutcontrol SetGoldCV===_isNewBuyCv=" + _isNewBuyCv, "MyDebug=");
        // A new purchase uses the time the caller passes in; otherwise the times stored in
        // Game.CVMgr set ResTime and the upgrade flag.
        if (!_isNewBuyCv)
        {
            CheckTime();
        }
        else {
            ResTime = time;
        }
        if (IsShow) {
            // Reloads the carrier model without data and starts the countdown that Update runs.
            SetRes(1, ResCVInfoID);
            updateBool = true;
            // The label is built once from its prefab and is hidden again on every call.
            if (CityBt == null)
            {
                UnityEngine.Object obj = GameAssetCache.LoadPrefab("Prefabs/CityPrefab/CityBuildingText");
                GameObject BtObj = (GameObject)obj;
                CityBt = NGUITools.AddChild(this.gameObject, BtObj).GetComponent<CityBuildingText>();
                if (CityBt.gameObject.activeSelf)
                {
                    CityBt.gameObject.SetActive(false);
                }
            }
            else {
                if (CityBt.gameObject.activeSelf)
                {
                    CityBt.gameObject.SetActive(false);
                }
            }
            if (CityBt != null)
            {
                
                // The label is shown again only when the caller names this object's id; the
                // default cvInfoId of 0 leaves it hidden.
                if (!CityBt.gameObject.activeSelf&&ResCVInfoID == cvInfoId)
                {
                    CityBt.gameObject.SetActive(true);
                }
                CityBt.gameObject.transform.localPosition = new Vector3(-6f, 18f, 0);
                CityBt.GoldBuyCvInterface();
                // The new-buy icon is set only at the moment the level text is first activated.
                if (!CityBt.LvText.gameObject.activeSelf) {
                    CityBt.LvText.gameObject.SetActive(true);
                    CityBt.SetNewBuyIcon(isNewBuyCV);
                }
              
                if (_IsUpGrard)
                {
                    CityBt.BuildingStateIcon.spriteName = "DL-shengpinzhi_01";
                }
                else {

                CityBt.SetHotIcon(true);
                }
                // Turns off the collider that SetRes has just enabled.
                this.gameObject.GetComponent<BoxCollider>().enabled = false;
                // The popup is queued only outside the guide, with popup control open, and not
                // again while Game.CVMgr.IsPopWindow stays true. The offer state is copied into
                // Game.CVMgr first.
                if (!UIGuideMgr.gettype() && !Game.CVMgr.IsPopWindow && Game.PopupControlMgr.IsOpen)
                {
                    Game.CVMgr.IsPopWindow = true;
                    Game.CVMgr.nowID = ResCVInfoID;
                    Game.CVMgr.isUPdate = _IsUpGrard;
                    Game.CVMgr.isNewBuy = isNewBuyCV;
                    Game.CVMgr.resTime = ResTime;
                    Game.PopupControlMgr.SetPopInfo(new object[] { 5 });
                }
            }
        }
        else {
            // Hiding stops the countdown and hides the label, the collider, the button and the buy
            // entry, checking each reference for null first.
            updateBool = false;
            if (CityBt != null) {
                if (CityBt.gameObject.activeSelf){
                         CityBt.gameObject.SetActive(false);}
            }
            if (CvBoxCollider != null) {CvBoxCollider.enabled = false; }
            if (BtCtMes != null) { if (BtCtMes.gameObject.activeSelf) { BtCtMes.gameObject.SetActive(false); } }
            if (BtMes != null) { BtMes.functionName = string.Empty; }
            if (WorldUIMainCVBuy.Instance != null) {
                WorldUIMainCVBuy.Instance.SetBtnActive(false);
            }
        }
    }
	CityBuildingText CityBt;
	BoxCollider  CvBoxCollider;
	UIButtonMessage BtMes;
	UIButtonMessage BtCtMes;

    public bool ShowThis = true;
	 
	// Update is called once per frame
    private float delayCuredTime = 1;//CheckUFrequency每秒更新频率
    /// <summary>
    /// Starts at 0, so the first tick happens on the first Update after the countdown starts.
    /// </summary>
    private float nextCuredTime = 0;
	void Update () {
	
    if (updateBool) {
        // Uses realtimeSinceStartup, so the count ignores time scale; one tick happens per
        // delayCuredTime seconds.
        if(UnityEngine.Time.realtimeSinceStartup > nextCuredTime)
        {
            nextCuredTime = UnityEngine.Time.realtimeSinceStartup + delayCuredTime;

            // Each tick takes one second off: ResTime 3661 becomes 3660 and is formatted by
            // ToDayHourMinuteSecondString. At 0 or below, the text is fixed at 00:00:00 and
            // counting stops.
            ResTime--;
            if (ResTime <= 0)
            {
                timeRes = "00:00:00";
                updateBool = false;
                if (WorldUIMainCVBuy.Instance != null) { WorldUIMainCVBuy.Instance.SetBtnActive(false); }
            }
            else {
                timeRes = DateTimeExtend.ToDayHourMinuteSecondString((int)ResTime);
            }
            // Needs CityBt, which SetGoldCV creates before it enables the countdown.
            CityBt.LvText.text = timeRes;
            if (WorldUIMainCVBuy.Instance != null)
            {
                WorldUIMainCVBuy.Instance.SetBtnActive(true, (int)ResTime, ResCVInfoID, _IsUpGrard, isNewBuyCV);
            }
        }
        // Once the time has run out, the model's normal-state resource is hidden as well.
        if (ResTime <= 0)
        {
            SetResActive(false);
            updateBool = false;
        }
    }
	}

	public float CureTime = -1;


}
