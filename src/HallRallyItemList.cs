/*
 * Fills one row of an alliance troop list from server messages: a rally or embassy march, a
 * supported march, a garrison defender, a garrison's prepared ships, or a world-wonder march. Each
 * public Init method sets the name and rank icon through AllianceMember, sums ship counts into
 * TroopNum, and hands off to one of the two ShowGirdInfo overloads. Those overloads match ship
 * slots by the numbers written in the GridID labels and, when the carrier row exists in CVData,
 * expand the widget and fill the carrier and plane slots. Defender rows with a damaged carrier in
 * state 2 or 3 turn on an HP refill, driven once per second by Update through ResetBlood. Click
 * handlers send recall or go-home requests using the MarchId stored by the last Init call.
 */
using System.Collections.Generic             ;
using net_pb                                        ;
using UnityEngine                    ;

public class HallRallyItemList : MonoBehaviour {


	public UISprite OpenSprite;
	//军团Icon
	public UITexture RankIcon                ;
	public UILabel Name                ;
	public UILabel TroopNum                ;

	[HideInInspector]
	public int AllShipsNum                ;
	[HideInInspector]
	public int PrepareNum                ;
	[HideInInspector]
	public bool ContainAC                ;

	/// <summary>
	/// Its height switches between 286 (ships only) and 488 (carrier and planes shown), so the
	/// row's layout follows whether a carrier exists.
	/// </summary>
	public UIWidget Widget;
	//战舰
	//图标
	public UITexture[] GridIcon                ;

	//描述
	public ShiporAirDes[] ShipsDes                ;
	//背景
	public UISprite[] GridBG                ;

	//数量
	public UILabel[] GridNum                ;

	//格子ID
	public UILabel[] GridID                ;
	//母舰
	public GameObject BaseObj                        ;
	public UILabel AircraftMame                        ;
	public UITexture ACIcon                        ;
	public UISprite AircraftQuality                        ;
	public UISprite CVPinZhiDi                ;
	public UISprite CVPinZhiBgXiao1                ;
	public UISprite CVPinZhiBgXiao2                ;
	public UISlider BoodSider                ;
	public UISprite ForeGround                ;

	//舰载机信息
	//图标
	public UITexture[] planeIcon                ;

	//描述
	public ShiporAirDes[] planeDes                ;
	//图标下的外框
	public GameObject[] NoplaneIcon                ;

	//数量
	public UILabel[] planeNum                ;
	//图标外框的底图
	public UISprite[] QualityBg                ;

	//数量背景
	public GameObject[] NumBg                ;

	//品质图标
	public  UISprite[] Quality                    ;


	public CVBasicInfoUI BasicInfoUI                ;

	/// <summary>
	/// Taken from the march by InitEmbassyList, InitSupportedMarch or InitWorldWonderList and sent
	/// by every click handler, so a click before any of these sends the default 0.
	/// </summary>
	private int MarchId                ;
	private int MarchTypeId                ;
	private bool bol = true                ;
	/// <summary>
	/// Owner of the wonder; ClickWonderTroopsGoHome compares it with the local role to decide
	/// whether to confirm first.
	/// </summary>
	private long OccupyRoleId                ;



	//---------------------------自动回血
	private Color Green = new Color(69f / 255f, 247f / 255f, 46f / 255f)                ;
	/// <summary>
	/// Turned on only by the defender path of ShowGirdInfo, and turned off by ResetBlood when the
	/// bar reaches full.
	/// </summary>
	private bool isAutoAddBlood = false                ;
	//每次计时多少秒
	private float CountDown = 0f                ;
	/// <summary>
	/// Local copies of the carrier HP, so the bar can grow without a new server message.
	/// </summary>
	private int CurrentHP = 0                ;
	private int AllHP = 0                ;//集中制舰队最大血亮

	// Use this for initialization
	void Start () {
	}

	// Update is called once per frame
	void Update () {
		// Counts down with NGUI's RealTime delta and, when it reaches zero, reloads 1 second and
		// adds one refill step, giving about one step per second while enabled.
		if (isAutoAddBlood) {
						if (CountDown <= 0) {
								CountDown = 1;
								ResetBlood ();
						} else {
								CountDown -= RealTime.deltaTime;
						}
				}
	}

	void ResetBlood()
	{
		// Adds a fixed amount read from game config argument 73 each tick; for example, with a
		// step of 50, CurrentHP 900 and AllHP 1000, two ticks reach 1000.
		CurrentHP += int.Parse (ExlField_GameConfig.GetArg1 (73));
		BoodSider.value = (float)CurrentHP / (float)AllHP;
		// At a ratio of 1 or more, the refill stops and the bar foreground switches to the
		// full-bar sprite; the bar keeps whatever value was last set.
		if(BoodSider.value >= 1)
		{
			isAutoAddBlood = false;
			ForeGround.spriteName = "MT-hangmuxuetiao_lv";
		}
	}



	/// <summary>
	/// 按钮单击事件
	/// </summary>
	//召回
	void ClickSendHomeBtn() {
		// Recall request for the march stored by the last Init call.
		GameSendMsg.EmbassySendOneHome (MarchId)                ;
	}

	void AllianceMember(long roleId)
	{
		// Linear search of the local alliance's members; when no member matches, Name and RankIcon
		// keep their previous content.
		foreach (PBAllianceMember AllianceMember in Game.AlliancesMgr.AllianceInfo.members) {
			if (AllianceMember.role_id == roleId) {
				// Shows the alliance tag in parentheses before the member name.
				Name.text = "(" + Game.AlliancesMgr.AllianceInfo.tag + ") " + AllianceMember.role_name;
				AllianceUI.SelectRankIcon(RankIcon,AllianceMember.rank)                ;

				break;
			}
		}
	}

	/// <summary>
	/// 根据征召军队初始化列表显示
	/// </summary>
	/// <param name="march">行军信息</param>
	public void InitEmbassyList(PBMarchInfo march,List<PBIntKeyValue> mCount,int index = 0,S2CAllianceMarches marches =null){
		MarchId = march.marchId;
		// Sets a rank icon from the march first, so a role not found by AllianceMember still shows
		// a rank.
		AllianceUI.SelectRankIcon(RankIcon,march.originAllianceRank)                ;

		this.AllianceMember(march.roleId);

		int allShipNum =0                ;
		// Sums troop values over all grid entries to get the row total.
		foreach (PBIntKeyValue kv in march.troop) {
			allShipNum += kv.value;
		}
		// Marches without a carrier (id 0 or less) show the total as an addition with a leading "+
		// ".
		if(march.airCraftId <= 0)
		{
			TroopNum.text ="+ " +GameCoinUtil.ToQianFenHaoString(allShipNum);
		}else
		{
			TroopNum.text = GameCoinUtil.ToQianFenHaoString(allShipNum)                ;
		}
		AllShipsNum = allShipNum;
		// The count list mCount is passed through; the march overload of ShowGirdInfo reads the
		// counts from march.troop.
		ShowGirdInfo(march, mCount)                ;
	}

	/// <summary>
	/// 初始化 驻防
	/// </summary>
	/// <param name="Defencer">Defencer.</param>
	public void InitDefender(S2CDefendWarshipFormation Defencer)
	{

		this.AllianceMember (Defencer.roleId);
		int allShipNum =0                ;
		// Garrison totals come from the formation's per-grid ship counts, not from a key/value
		// troop list.
		foreach (S2CGridWarShip kv in Defencer.defendWarShipFormation.ship) {
			allShipNum += kv.num;
		}
		TroopNum.text = GameCoinUtil.ToQianFenHaoString(allShipNum);
		AllShipsNum =allShipNum;
		ShowGirdInfo (Defencer);

	}

	public void InitPrepare(S2CDefendWarshipFormation Defencer)
	{
		
		this.AllianceMember (Defencer.roleId);
		int allShipNum =0                ;
		foreach (PBIntKeyValue kv in Defencer.prepare) {
			allShipNum += kv.value;
		}
		// Prepared ships are shown as an addition in green, matching the green grid counts set by
		// the prepare branch of ShowGirdInfo.
		TroopNum.text ="+ " +GameCoinUtil.ToQianFenHaoString(allShipNum);
		TroopNum.color = Green;
		PrepareNum = allShipNum;
		ShowGirdInfo (Defencer,true);
	}

	/// <summary>
	/// 初始化支援列表
	/// </summary>
	/// <param name="march">March.</param>
	public void InitSupportedMarch(PBMarchInfo march)
	{
		MarchId = march.marchId;
		AllianceUI.SelectRankIcon(RankIcon,march.originAllianceRank)                ;
		this.AllianceMember(march.roleId);
		int allShipNum =0                ;
		foreach (PBIntKeyValue kv in march.troop) {
			allShipNum += kv.value;
		}
		if(march.airCraftId <= 0)
		{
			TroopNum.text ="+ " +GameCoinUtil.ToQianFenHaoString(allShipNum);
		}else
		{
			TroopNum.text = GameCoinUtil.ToQianFenHaoString(allShipNum)                ;
		}
		AllShipsNum = allShipNum;
		// Same steps as InitEmbassyList, except that no count list is passed.
		ShowGirdInfo(march, null)                ;
	}

	//世界奇观召回
	void ClickWonderTroopsSendHome()
	{
		// Shows the loading indicator before sending the wonder recall.
		LittleLoading.Open (10);
		GameSendMsg.C2SWonderSendHome (MarchId);
	}

	//世界奇观返回按钮
	void ClickWonderTroopsGoHome()
	{
		// The confirmation dialog appears only when the local player owns the wonder; everyone
		// else goes home at once.
		if (OccupyRoleId == Game.Instance.ClientRoleInfo.role_id) {
			MessageCase messageCase = new MessageCase ();
			GameObject toplayer = NGUITools.FindCameraForLayer(LayerMask.NameToLayer("MyUI")).gameObject;
			if(toplayer != null)
			{
				// The go-home request is sent only from the dialog's confirm callback, so
				// cancelling sends nothing.
				messageCase.Show(ExlDataMgr.GetText(1578),toplayer, delegate(object obj) {
					LittleLoading.Open (10);
					GameSendMsg.C2SMarchGoHome (MarchId);
				}, null);
			}
		} else {
			LittleLoading.Open (10);
			//返回按钮
			GameSendMsg.C2SMarchGoHome (MarchId);

		}

	}

	/// <summary>
	/// 世界奇观列表初始化
	/// </summary>
	/// <param name="march">March.</param>
	/// <param name="occupyRoleId">Occupy role identifier.</param>
	public void InitWorldWonderList(PBMarchInfo march,long occupyRoleId)
	{
		// Sets only identifiers and the name; no ship grid or carrier data is filled for wonder
		// rows.
		MarchTypeId = 1;
		OccupyRoleId = occupyRoleId;
		MarchId = march.marchId;
		this.AllianceMember(march.roleId);


	}

	public void EmbassyListFinish()
	{
		bol = !bol;
	}

	/// <summary>
	/// 征召中队伍显示
	/// </summary>
	/// <param name="march">March.</param>
	/// <param name="mCount">M count.</param>
	void ShowGirdInfo(PBMarchInfo march,List<PBIntKeyValue> mCount = null){



		// Each ship slot's key is the number in its GridID label, parsed with int.Parse, so that
		// text must be numeric.
		for (int i = 0; i < GridID.Length; i++) {

			// A slot gets the name, icon and background of the ship whose key matches it; a slot
			// with no match keeps its earlier content.
			foreach (PBIntKeyValue shipKv in march.ship) {
				if(int.Parse(GridID [i].text) == shipKv.key )
				{
					ShipsDes [i].des = ExlField_Ship.GetShipName(shipKv.value);
					string text = ExlField_Ship.GetShipIcon(shipKv.value);
					GridIcon [i].mainTexture = GameAssetCache.LoadTexture(text,true,true,true,true,true);

					SetShipBg(shipKv.value,GridBG[i]);
				}
			}

			// Each non-matching troop entry writes "0" and a match writes its value and stops, so
			// the slot ends with its own count or 0; with an empty troop list the label is left
			// untouched.
			foreach(PBIntKeyValue mkv in march.troop)
			{
				GridNum[i].text =0.ToString();
				if(int.Parse(GridID [i].text) == mkv.key){
					GridNum[i].text = mkv.value.ToString();
					break;
				}
			}
		}
		//母舰
		ExlRow cVAirFleet = ExlDataMgr.CVData.GetRowById(march.airCraftId);
		// Collapse to the ships-only layout first; it expands again only if the carrier row
		// exists.
		BaseObj.SetActive(false);
		Widget.height = 286;
		if(cVAirFleet != null){

			// Bar ratio from the march HP, for example 750 of 1000 gives 0.75; no refill is
			// started on this path.
			BoodSider.value =(float)march.currentHp / (float)march.maxHp;
			for (int i = 0; i < GridID.Length; i++) {
				// With a carrier present, counts and the total turn white, overriding the green
				// used for prepared ships.
				GridNum [i].color = Color.white;
			}
			TroopNum.color = Color.white;
			BaseObj.SetActive(true);
			ContainAC = true;
			Widget.height = 488;
			AircraftMame.text = ExlDataMgr.GetTranslation(cVAirFleet.GetRowField(ExlField_CVData.CVName).ToString())  + " " +ExlDataMgr.GetText(2000051) + march.level;
			if(BasicInfoUI!=null){
				BasicInfoUI.SetStarByQualityOld((int)cVAirFleet.GetRowField(ExlField_CVData.CVQuality));
			}
			AircraftMame.color = Game.DockMgr.GetQualityColor(march.colorQuality);
			string text1 = cVAirFleet.GetRowField(ExlField_CVData.BodyRes).ToString();
			ACIcon.mainTexture = GameAssetCache.LoadTexture(text1,true,true,true,true,true);
			
			
			int quality = (int)march.colorQuality;
			// The quality sprite name is set but the sprite stays hidden; the quality is shown
			// through SetQualityColor instead.
			AircraftQuality.gameObject.SetActive(false);
			AircraftQuality.spriteName = Game.DockMgr.GetqualityIcon(quality);
			SetQualityColor(quality);
			// Each plane's gridId is 1-based: gridId 1 fills index 0 of every plane array, so
			// gridIds must stay within those arrays.
			foreach(PBIntPlaneInfo info in march.plane)
			{
				int pId = info.info.plane_id;
				ExlRow airPlaneInfo = ExlDataMgr.AirPlane.GetRowById(pId) ;
				if(airPlaneInfo != null){
					NumBg[info.gridId - 1].SetActive(true);
					planeNum[info.gridId - 1].gameObject.SetActive(true);
					Quality[info.gridId - 1].gameObject.SetActive(true);
					
					planeIcon [info.gridId - 1].mainTexture = GameAssetCache.LoadTexture(ExlField_AirPlane.GetRes((int)airPlaneInfo.GetRowField(ExlField_AirPlane.PlaneID)),true,true,true,true,true);
					planeIcon [info.gridId - 1].MakePixelPerfect();
					// Pixel-perfect sizing first, then a uniform 0.45 scale, so every plane icon
					// shrinks from its native size.
					planeIcon[info.gridId - 1].gameObject.transform.localScale = new Vector3(0.45f,0.45f,0.45f);
					
					planeDes [info.gridId - 1].des = ExlDataMgr.GetTranslation(airPlaneInfo.GetRowField(ExlField_AirPlane.PlaneName).ToString()) ;
					int quality1 = (int)airPlaneInfo.GetRowField(ExlField_AirPlane.PlaneQuality);
					QualityBg[info.gridId - 1].color = AirItemList.GetqualityLineIcon(quality1);
					Quality[info.gridId - 1].spriteName = Game.DockMgr.GetqualityIcon(quality1);
					NoplaneIcon[info.gridId - 1].SetActive(false);
					
					planeNum[info.gridId - 1].text = ExlDataMgr.GetText(2000173) + info.info.level;
				}else{
					NoplaneIcon[info.gridId - 1].SetActive(true);
					NumBg[info.gridId - 1].SetActive(false);
					QualityBg[info.gridId - 1].gameObject.SetActive(false);
					planeNum[info.gridId - 1].gameObject.SetActive(false);
					Quality[info.gridId - 1].gameObject.SetActive(false);
					
					QualityBg[info.gridId - 1].color = Color.white;
				}
			}
		}

	}

	void ShowGirdInfo(S2CDefendWarshipFormation Defencer,bool Isprepare = false)
	{

		// The prepare branch takes ship identity from the formation but counts from
		// Defencer.prepare keyed by grid id, and returns before the carrier section, so prepare
		// rows never expand.
		if (Isprepare) {
			BaseObj.SetActive(false);
			Widget.height = 286;
			for (int i = 0; i < GridID.Length; i++) {
				GridNum[i].text = 0.ToString();
				// A prepared grid slot with no prepare entry still shows a green 0.
				GridNum[i].color = Green;
				foreach (S2CGridWarShip shipKv in Defencer.defendWarShipFormation.ship) {
					if(int.Parse(GridID [i].text) == shipKv.gridId )
					{
						
						

						ShipsDes [i].des = ExlField_Ship.GetShipName(shipKv.warShipId);

						string textPath = ExlField_Ship.GetShipIcon(shipKv.warShipId);
						GridIcon [i].mainTexture = GameAssetCache.LoadTexture(textPath,true,true,true,true,true);
						
						SetShipBg(shipKv.warShipId,GridBG[i]);
						foreach(PBIntKeyValue mKv in Defencer.prepare)
						{
							if(mKv.key == shipKv.gridId)
							{
								GridNum [i].text = mKv.value.ToString();
								break;
							}
						}
					}
				}
			}
			return;
		}

		for (int i = 0; i < GridID.Length; i++) {
			GridNum[i].text = 0.ToString();
			foreach (S2CGridWarShip shipKv in Defencer.defendWarShipFormation.ship) {
				if(int.Parse(GridID [i].text) == shipKv.gridId )
				{
					

					
					ShipsDes [i].des = ExlField_Ship.GetShipName(shipKv.warShipId);
					string textPath = ExlField_Ship.GetShipIcon(shipKv.warShipId);
					GridIcon [i].mainTexture = GameAssetCache.LoadTexture(textPath,true,true,true,true,true);
					
					SetShipBg(shipKv.warShipId,GridBG[i]);
					// Garrison counts come straight from the formation, and slots without a ship
					// show 0.
					GridNum[i].text = shipKv.num.ToString();
				}
			}
		}

		// State 3 switches the bar foreground to another sprite; ResetBlood later switches it to
		// the full-bar sprite.
		if (Defencer.defendWarShipFormation.state == 3) {
			ForeGround.spriteName = "MT-hangmuxuetiao";
		}
		//母舰
		ExlRow cVAirFleet = ExlDataMgr.CVData.GetRowById(Defencer.aircraftCarrier.infoId);
		BaseObj.SetActive(false);
		Widget.height = 286;
		if (cVAirFleet != null) {
			//母舰血量条
			BoodSider.value = (float)Defencer.aircraftCarrier.currentHp / (float)Defencer.aircraftCarrier.maxHp;
			// Refill starts only while the carrier is below full HP and the formation state is 2
			// or 3; the local HP copies are seeded from the message.
			if(BoodSider.value <1)
			{
				if(Defencer.defendWarShipFormation.state == 2 || Defencer.defendWarShipFormation.state == 3)
				{
					isAutoAddBlood = true;
					CurrentHP = Defencer.aircraftCarrier.currentHp;
					AllHP = Defencer.aircraftCarrier.maxHp;
				}
			}
			for (int i = 0; i < GridID.Length; i++) {
				GridNum [i].color = Color.white;
			}
			TroopNum.color = Color.white;
			BaseObj.SetActive (true);
			ContainAC = true;
			Widget.height = 488;

			AircraftMame.text = ExlDataMgr.GetTranslation(cVAirFleet.GetRowField (ExlField_CVData.CVName).ToString()) + " " + ExlDataMgr.GetText (2000051) + Defencer.aircraftCarrier.level;
			AircraftMame.color = Game.DockMgr.GetQualityColor (Defencer.aircraftCarrier.colorQuality);
			string text = cVAirFleet.GetRowField (ExlField_CVData.BodyRes).ToString ();
			ACIcon.mainTexture = GameAssetCache.LoadTexture (text,true,true,true,true,true);
			if(BasicInfoUI!=null){
				BasicInfoUI.SetStarByQualityOld((int)cVAirFleet.GetRowField(ExlField_CVData.CVQuality));
			}
			
			int quality = Defencer.aircraftCarrier.colorQuality;
			AircraftQuality.gameObject.SetActive (false);
			AircraftQuality.spriteName = Game.DockMgr.GetqualityIcon (quality);
			SetQualityColor(quality);
			// Same plane slot filling as the march overload, but from battlePlane; this branch
			// leaves QualityBg active when the plane row is missing.
			foreach (PBIntPlaneInfo info in Defencer.aircraftCarrier.battlePlane) {
				int pId = info.info.plane_id;
				ExlRow airPlaneInfo = ExlDataMgr.AirPlane.GetRowById (pId);
				if (airPlaneInfo != null) {
					NumBg [info.gridId - 1].SetActive (true);
					planeNum [info.gridId - 1].gameObject.SetActive (true);
					Quality [info.gridId - 1].gameObject.SetActive (true);

					planeIcon [info.gridId - 1].mainTexture = GameAssetCache.LoadTexture (ExlField_AirPlane.GetRes ((int)airPlaneInfo.GetRowField (ExlField_AirPlane.PlaneID)),true,true,true,true,true);
					planeIcon[info.gridId - 1].MakePixelPerfect();
					planeIcon[info.gridId - 1].gameObject.transform.localScale = new Vector3(0.45f,0.45f,0.45f);

					planeDes [info.gridId - 1].des = ExlDataMgr.GetTranslation(airPlaneInfo.GetRowField (ExlField_AirPlane.PlaneName).ToString ());

					int quality1 =(int)airPlaneInfo.GetRowField (ExlField_AirPlane.PlaneQuality);
					QualityBg[info.gridId - 1].color = AirItemList.GetqualityLineIcon(quality1);
					Quality [info.gridId - 1].spriteName = Game.DockMgr.GetqualityIcon (quality1);
					NoplaneIcon [info.gridId - 1].SetActive (false);

					planeNum [info.gridId - 1].text = ExlDataMgr.GetText(2000173) + info.info.level;
				} else {
					NoplaneIcon [info.gridId - 1].SetActive (true);
					NumBg[info.gridId - 1].SetActive(false);
					planeNum[info.gridId - 1].gameObject.SetActive(false);
					Quality[info.gridId - 1].gameObject.SetActive(false);
					QualityBg[info.gridId - 1].color = Color.white;
				}
			}
		}

	}


	void SetShipBg(int ShipId,UISprite sprite)
	{
		// The background is chosen by ship id modulo 3: for example, 300 gives 0, 301 gives 1 and
		// 302 gives 2. A negative id gives a negative remainder and falls to the last case.
		if(ShipId%3 == 0)
		{
			sprite.spriteName = "TY-zhanjianzhanshidi_lan";
		}else if(ShipId%3 == 1)
		{
			sprite.spriteName = "TY-zhanjianzhanshidi_hong";
		}else
		{
			sprite.spriteName = "TY-zhanjianzhanshidi_lv";
		}

	}

	/// <summary>
	/// 设置dialog  设置品质，如果品质为白色设置 成暗灰色
	/// </summary>
	/// <param name="quality">Quality.</param>
	void  SetQualityColor(int quality){
		// Qualities 1 to 5 each set the base and both small backgrounds; any other value leaves
		// their colors unchanged.
		if(quality == 1){
			//设置成暗灰色 
			CVPinZhiDi.color = new  Color((float)186/255,(float)186/255,(float)186/255,1f)                ;
			CVPinZhiBgXiao1.color = Color.white                ;
			CVPinZhiBgXiao2.color = Color.white                ;
		}else if(quality == 2){
			//绿色 
			CVPinZhiDi.color =  new Color(0.172549f ,0.3019608f,0.1254902f);
			CVPinZhiBgXiao1.color = new Color(34f / 255f, 140f / 255f, 0 / 255f);
			CVPinZhiBgXiao2.color = new Color(34f / 255f, 140f / 255f, 0 / 255f);
		}
		else if(quality == 3){
			//蓝色 
			CVPinZhiDi.color = new  Color(0.1490196f,0.2666667f,0.3764706f);
			CVPinZhiBgXiao1.color = new Color(44f / 255f, 128f / 255f, 204f / 255f);
			CVPinZhiBgXiao2.color = new Color(44f / 255f, 128f / 255f, 204f / 255f);
		}
		else if(quality == 4){
			//紫色 
			CVPinZhiDi.color =  new Color(0.3725490f,0.2078431f,0.3686274f);
			CVPinZhiBgXiao1.color =new Color(255f / 255f, 0f, 237f / 255f);
			CVPinZhiBgXiao2.color = new Color(255f / 255f, 0f, 237f / 255f);
		}
		else if(quality == 5){
			CVPinZhiDi.color = new Color(84f / 255f, 63f / 255f, 25f / 255f);
			CVPinZhiBgXiao1.color = new Color(1f,0.4941176f,0.03529412f);
			CVPinZhiBgXiao2.color = new Color(1f,0.4941176f,0.03529412f);
		}
	}

	public void OnClickOpenSprite()
	{
		// Flips between two arrow sprites on each click; a sprite with any other name switches to
		// the first one.
		if (OpenSprite.spriteName == "TY-ANxiala_xia") {
			OpenSprite.spriteName = "TY-ANxiala_shang";
		} else {
			OpenSprite.spriteName = "TY-ANxiala_xia";
		}
	}
}
