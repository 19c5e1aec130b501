/*
 * Drives a pop-up window for one aircraft with three tabs: info, level upgrade and quality
 * upgrade. A caller hands over the aircraft's server item and table row through InitAirInfoState,
 * and InitAirInfo then routes by State to ClickAirBtn, ClickUpgradeBtn or ClickQualityBtn. Each of
 * those redraws the shared header (icon, stars, level, count, attack) through InitCommon and then
 * switches panels and radio buttons. While enabled, the window listens to two Game events, redraws
 * when the shown aircraft changes, and pops up the gain in count or attack over the previous draw.
 * A weak-guide finger is shown on the upgrade or quality tab when quest recommendations match and
 * the action check returns false.
 */
using UnityEngine;
using System.Collections.Generic;
public class AirInfoUI : ComponentBase
{
    public UILabel CheckLa;
    public UILabel UpLevelLa;
    public UILabel UpQualityLa;
    public UILabel Title;
    public GameObject AirInfoPanel;
    public GameObject UpgradePanel;
    public GameObject QualityPanel;
    public GameObject AirDesc;
    public GameObject AllBtnObj;
    public GameObject[] Buttons;
    public AirInfo Airinfo;
    public AirUpgrade Airupgrade;
    public AirQuality Airquality;
    public AirAddNums AddAttack;
    public AirAddNums AddAirNums; 

    
    public UITexture PlaneIcon;
    public UISprite QualitySpr;
    public UILabel PlaneLevel;
    public UILabel PlaneNumLabel;
    public UILabel PlaneNumLabel2;
    public string PlaneNumLabel2Str = null;
    
    
    public UILabel PlaneTypeLabel;
    public UILabel PlaneAtkLabel;
    public UILabel PlaneAtkRange;
    public UISlider PlaneAtkSlider;
    public UISlider AddPlaneAtkSlider;
    public UISprite PlaneAtkSliderSpr;
    public GameObject Effect;
    public GameObject UpLevelEffect;

    /// <summary>
    /// Pools of gain pop-ups. OnEnable adds the scene templates AddAttack and AddAirNums, and
    /// InitCommon adds clones when no pooled entry is inactive.
    /// </summary>
    List<AirAddNums> AddAttackList = new List<AirAddNums>();
    List<AirAddNums> AddAirNumsList = new List<AirAddNums>(); 



    /// <summary>
    /// Title label colours used by SetPlaneTitleInfo: white marks the selected tab, the other
    /// colour marks the unselected ones.
    /// </summary>
    Color _WhiteTitle = new Color(1, 1, 1,1);
    Color _GreenTitle = new Color((float)94/(float)255, (float)131/(float)255, (float)141 / (float)255, 1);
    /// <summary>
    /// Tab index: 0 info, 1 upgrade, 2 quality. InitAirInfo reads it to redraw the same tab,
    /// SetTypeBtn uses it to index Buttons, and JudgeWeakGuide uses it to pick a guide.
    /// </summary>
    private int State;
    private ExlRow AirRow;
    private net_pb.PBItem airItem;
    /// <summary>
    /// Attack and count from the previous InitCommon. A value of 0 means nothing has been drawn
    /// since InitAirInfoState reset them, so the first draw shows no gain pop-up.
    /// </summary>
    private int OldAttack;
    private int OldAirNum;
    Color Red = new Color((float)194 / 255, (float)14 / 255, (float)16 / 255, 1);
    bool isOnAC = false;//是否为驻防的飞机


    /// <summary>
    /// Translated tooltip title and body, cached by InitAirInfoState and shown by PressIcon.
    /// </summary>
    string PlaneTipName;
    string PlaneTipLabel;

    public CVSortSpColor InfoBgColor;
    public UISprite InfoBg;

    public CVSortSpColor UpLevelBgColor;
    public UISprite UpLevelBg;

    public CVSortSpColor QualityLevelBgColor;
    public UISprite QualityLevelBg;

    //弱引导的手指
    public GameObject WeakGuideFinger;
    //手指的静态对象
    private static GameObject WeakGuideFingerObj;
    /// <summary>
    /// Callers must call this before the window can draw, because AirRow and airItem are
    /// dereferenced throughout. It resets the old count and attack so the first draw pops nothing,
    /// caches the tooltip texts, then draws the tab given by id. An id other than 0, 1 or 2 matches
    /// no case in InitAirInfo, so no tab is drawn.
    /// </summary>
    public void InitAirInfoState(net_pb.PBItem airItem, ExlRow AirRow, int id = 0,bool isOnAC=false)
    {
        if (AllBtnObj != null)
            AllBtnObj.SetActive(true);
        OldAirNum = 0;
        OldAttack = 0;
        this.isOnAC = isOnAC;
        this.airItem = airItem;
        this.AirRow = AirRow;
        this.State = id;
        PlaneTipName = ExlDataMgr.GetTranslation(AirRow.GetRowField(ExlField_AirPlane.PlaneName).ToString());
        PlaneTipLabel = ExlDataMgr.GetTranslation(AirRow.GetRowField(ExlField_AirPlane.EquipTip).ToString());
        Title.text = ExlDataMgr.GetTranslation(AirRow.GetRowField(ExlField_AirPlane.PlaneName).ToString());
        InitAirInfo();
    }
    /// <summary>
    /// Each enable subscribes to the two Game events, paired with the unsubscribes in OnDisable. It
    /// hides the finger through SetWeakGuide's default false, then stores this window's finger in
    /// the static field so the static HideWeakGuide can reach it.
    /// </summary>
    void OnEnable() {
        AddAttackList.Add(AddAttack);
        AddAirNumsList.Add(AddAirNums);
        SetWeakGuide();
        WeakGuideFingerObj = WeakGuideFinger;
        Game.Instance.AirItemAdd += AirItemAdd;
        Game.Instance.AirOnACChanged += AirOnACChanged;
        
        PlaySound();
    }
    void PlaySound() {
        // Plays a one-shot sound on enable. If the clip does not load, nothing is played.
        AudioClip clip = GameAssetCache.LoadAudioClip("Musics/gnmusic/TanChuang/Ms_TC_QingYing");
        if (clip != null) {
            BackSoundMgr.Instance.SoundRes.PlayOneShot(clip);
        }
    }


    void OnDisable() {
        Game.Instance.AirItemAdd -= AirItemAdd;
        Game.Instance.AirOnACChanged -= AirOnACChanged;
        
    }
    //增加飞机
    void AirItemAdd(net_pb.PBItem Equip)
    {
        if (Equip.item_id == airItem.item_id) {
            airItem = Equip;
            InitAirInfo();
        }
    }
    //飞机发生变化
    void AirOnACChanged(net_pb.PBPlaneInfo info) {
        if (info.produce_id==airItem.plane.produce_id)
        {
            airItem.plane = info;
            InitAirInfo();
            PlayClickEffect();
        }
    }

    /// <summary>
    /// Colours the three panel backgrounds alike by quality. Each of 1 to 5 picks a fill colour
    /// plus pin and di colours for the CVSortSpColor components. Any other value leaves the
    /// previous colours in place. Cases 2 to 5 use the three-argument Color constructor, whose
    /// alpha is 1.
    /// </summary>
    void SetTitleBgColor(int quality) {
        switch(quality){
            case 1:
                {
                    InfoBg.color = new Color((float)141 /(float)255, (float)141 / (float)255, (float)141 / (float)255,1);
                    InfoBgColor.SetPinColor(new Color((float)99 / (float)255, (float)99 / (float)255, (float)99 / (float)255, 1));
                    InfoBgColor.SetDiColor(new Color((float)109 / (float)255, (float)109 / (float)255, (float)109 / (float)255, 1));

                    UpLevelBg.color = new Color((float)141 / (float)255, (float)141 / (float)255, (float)141 / (float)255,1);
                    UpLevelBgColor.SetPinColor(new Color((float)99 / (float)255, (float)99 / (float)255, (float)99 / (float)255, 1));
                    UpLevelBgColor.SetDiColor(new Color((float)109 / (float)255, (float)109 / (float)255, (float)109 / (float)255, 1));

                    QualityLevelBg.color = new Color((float)141 / (float)255, (float)141 / (float)255, (float)141 / (float)255,1);
                    QualityLevelBgColor.SetPinColor(new Color((float)99 / (float)255, (float)99 / (float)255, (float)99 / (float)255, 1));
                    QualityLevelBgColor.SetDiColor(new Color((float)109 / (float)255, (float)109 / (float)255, (float)109 / (float)255, 1));
                    break;
                }
            case 2:
                {
                    InfoBg.color = new Color((float)44/(float)255,(float)77/(float)255,(float)32/(float)255);
                    InfoBgColor.SetPinColor(new Color((float)109 / (float)255, (float)246 / (float)255, (float)60 / (float)255, 1));
                    InfoBgColor.SetDiColor(new Color((float)99 / (float)255, (float)219 / (float)255, (float)52 / (float)255, 1));

                    UpLevelBg.color = new Color((float)44 / (float)255, (float)77 / (float)255, (float)32 / (float)255);
                    UpLevelBgColor.SetPinColor(new Color((float)109 / (float)255, (float)246 / (float)255, (float)60 / (float)255, 1));
                    UpLevelBgColor.SetDiColor(new Color((float)99 / (float)255, (float)219 / (float)255, (float)52 / (float)255, 1));

                    QualityLevelBg.color = new Color((float)44 / (float)255, (float)77 / (float)255, (float)32 / (float)255);
                    QualityLevelBgColor.SetPinColor(new Color((float)109 / (float)255, (float)246 / (float)255, (float)60 / (float)255, 1));
                    QualityLevelBgColor.SetDiColor(new Color((float)99 / (float)255, (float)219 / (float)255, (float)52 / (float)255, 1));
                    break;
                }
            case 3:
                {
                    InfoBg.color = new Color((float)38/(float)255, (float)68/(float)255, (float)96/(float)255);
                    InfoBgColor.SetPinColor(new Color((float)105 / (float)255,(float)200 / (float)255, (float)246 / (float)255, 1));
                    InfoBgColor.SetDiColor(new Color((float)15 / (float)255, (float)146 / (float)255, (float)255 / (float)255, 1));

                    UpLevelBg.color = new Color((float)38 / (float)255, (float)68 / (float)255, (float)96 / (float)255);
                    UpLevelBgColor.SetPinColor(new Color((float)105 / (float)255,(float)200 / (float)255, (float)246 / (float)255, 1));
                    UpLevelBgColor.SetDiColor(new Color((float)15 / (float)255, (float)146 / (float)255, (float)255 / (float)255, 1));

                    QualityLevelBg.color = new Color((float)38 / (float)255, (float)68 / (float)255, (float)96 / (float)255);
                    QualityLevelBgColor.SetPinColor(new Color((float)105 / (float)255, (float)200 / (float)255, (float)246 / (float)255, 1));
                    QualityLevelBgColor.SetDiColor(new Color((float)15 / (float)255, (float)146 / (float)255, (float)255 / (float)255, 1));
                    break;
                }
            case 4:
                {
                    InfoBg.color = new Color((float)95/(float)255, (float)53/(float)255, (float)94/(float)255);
                    InfoBgColor.SetPinColor(new Color((float)243 / (float)255,(float)105 / (float)255, (float)246 / (float)255, 1));
                    InfoBgColor.SetDiColor(new Color((float)255 / (float)255, (float)68 / (float)255, (float)250 / (float)255, 1));

                    UpLevelBg.color = new Color((float)95 / (float)255, (float)53 / (float)255, (float)94 / (float)255);
                    UpLevelBgColor.SetPinColor(new Color((float)243 / (float)255, (float)105 / (float)255, (float)246 / (float)255, 1));
                    UpLevelBgColor.SetDiColor(new Color((float)255 / (float)255, (float)68 / (float)255, (float)250 / (float)255, 1));

                    QualityLevelBg.color = new Color((float)95 / (float)255, (float)53 / (float)255, (float)94 / (float)255);
                    QualityLevelBgColor.SetPinColor(new Color((float)243 / (float)255, (float)105 / (float)255, (float)246 / (float)255, 1));
                    QualityLevelBgColor.SetDiColor(new Color((float)255 / (float)255, (float)68 / (float)255, (float)250 / (float)255, 1));
                    break;
                }
            case 5:
                {
                    InfoBg.color = new Color((float)144/(float)255, (float)51/(float)255, (float)0/(float)255);
                    InfoBgColor.SetPinColor(new Color((float)255 / (float)255, (float)142 / (float)255, (float)0 / (float)255, 1));
                    InfoBgColor.SetDiColor(new Color((float)214 / (float)255, (float)66 / (float)255, (float)0 / (float)255, 1));

                    UpLevelBg.color = new Color((float)144/(float)255, (float)51/(float)255, (float)0/(float)255);
                    UpLevelBgColor.SetPinColor(new Color((float)255/(float)255, (float)142/(float)255, (float)0/(float)255, 1));
                    UpLevelBgColor.SetDiColor(new Color((float)214 / (float)255, (float)66/(float)255, (float)0/(float)255, 1));

                    QualityLevelBg.color = new Color((float)144/(float)255, (float)51/(float)255, (float)0/(float)255);
                    QualityLevelBgColor.SetPinColor(new Color((float)255/(float)255, (float)142/(float)255, (float)0/(float)255, 1));
                    QualityLevelBgColor.SetDiColor(new Color((float)214 / (float)255, (float)66/(float)255, (float)0/(float)255, 1));
                    break;
                }
        }
    }
    void InitAirInfo()
    {
        // Redraws whichever tab State names.
        switch (State)
        {
            case 0:
                ClickAirBtn();
                break;
            case 1:
                ClickUpgradeBtn();
                break;
            case 2:
                ClickQualityBtn();
                break;
        }
        // Outside the quality tab, if the adjusted quest recommends the airship-quality guide, the
        // world UI opens its weak guide. ClickQualityBtn hides it again.
        if (State != 2 && AjustQuest.Instance != null && AjustQuest.Instance.RecommonedID == (int)(FunctionIDManage.TanchuangWeakGuide.AirshipQuality))
        {
            WorldUIMain.Instance.OpenWeakGuide();
        }
        
    }

    /// <summary>
    /// Redraws the header shared by all tabs. It also clears the extra attack text and the count
    /// suffix string, so the tab handlers call it before appending their '+' suffixes.
    /// </summary>
    void InitCommon()
    {
        PlaneAtkLabel.text = string.Empty;
        PlaneNumLabel2Str = null;
        PlaneNumLabel2.gameObject.SetActive(false);
        PlaneIcon.mainTexture = GameAssetCache.LoadTexture(ExlField_AirPlane.GetRes((int)AirRow.GetRowField(ExlField_AirPlane.PlaneID)));
        //添加动画
		TweenPosition tween = PlaneIcon.gameObject.GetComponent<TweenPosition>();
		if(tween == null){
		  	tween = PlaneIcon.gameObject.AddComponent<TweenPosition>();
			tween.from = new Vector3(PlaneIcon.transform.localPosition.x, PlaneIcon.transform.localPosition.y + 10, PlaneIcon.transform.localPosition.z);
			tween.to = new Vector3(PlaneIcon.transform.localPosition.x, PlaneIcon.transform.localPosition.y - 10, PlaneIcon.transform.localPosition.z);
			tween.style = UITweener.Style.PingPong;
			tween.duration = 2.0f;
			// The curve is replaced by a straight line from 0.03125 at time 0 to 1.03125 at time
			// 1.
			Keyframe[] keys = new Keyframe[2];
			keys[0].time = 0;
			keys[0].value = 0.03125f;
			keys[1].time = 1;
			keys[1].value = 1.03125f;
			tween.animationCurve.keys = keys;
			tween.enabled = true;
		}
        int qulity = (int)AirRow.GetRowField(ExlField_AirPlane.PlaneQuality);
        SetTitleBgColor(qulity);
        QualitySpr.spriteName = Game.DockMgr.GetqualityIcon(qulity);
        // The quality icon name is set, but the sprite itself is hidden.
        QualitySpr.gameObject.SetActive(false);
        int PlaneStartNum = (int)AirRow.GetRowField(ExlField_AirPlane.PlaneStart);
        // Adds PlaneStart stars to this window at a fixed left-aligned position.
        PlaneStarsManager.AddPlanStars(PlaneStartNum, 28, gameObject, new Vector2(-239.7f, 201.73f), 1f, PlaneStarsManager.AlignType.Left);

        PlaneLevel.color = AirItemList.GetqualityLineIcon((int)AirRow.GetRowField(ExlField_AirPlane.PlaneQuality));
        PlaneLevel.text = " "+airItem.plane.level;
        // The aircraft count comes from the plane_id and current level.
        int NowNums = ExlField_AirPlane.GetAirPlaneNum(airItem.plane.plane_id,airItem.plane.level);
        // A count pop-up appears only when the count rose since this window's last draw. For
        // example, old 50 and now 60 shows +10. With OldAirNum 0 nothing pops.
        if (NowNums > OldAirNum&&OldAirNum!=0)
        {

            bool isWait = false;
            // Every inactive pop-up in the pool receives the gain. Only when none is inactive is a
            // clone made under the template's parent and added to the pool.
            foreach (var item in AddAirNumsList)
            {
                if (!item.gameObject.activeSelf)
                {
                    item.InitAirAddNums(NowNums - OldAirNum);
                    playEffect();
                    isWait = true;
                }
            }

            if (!isWait)
            {
                AirAddNums Add2 = NGUITools.AddChild(AddAirNums.transform.parent.gameObject, AddAirNums.gameObject).GetComponent<AirAddNums>();
                AddAirNumsList.Add(Add2);
                Add2.InitAirAddNums(NowNums - OldAirNum);
                playEffect();
            }
        }
        OldAirNum = NowNums;


        // For a garrisoned plane, Game.CVMgr supplies the count by produce_id. Both branches write
        // the same text, but only the else branch resets the colour to white. When the new count
        // exceeds a nonzero held count, the label keeps its previous colour.
        if (isOnAC)
        {
            int OldNumber = Game.CVMgr.GetCommondByAirId(airItem.plane.produce_id);
            if (isOnAC && NowNums > OldNumber && OldNumber != 0)
            {
             
                PlaneNumLabel.text =  GameCoinUtil.ToQianFenHaoString(NowNums);
            }
            else
            {
                PlaneNumLabel.text = GameCoinUtil.ToQianFenHaoString(NowNums);
                PlaneNumLabel.color = Color.white;
            }
        }
        else
        {
            PlaneNumLabel.text = GameCoinUtil.ToQianFenHaoString(NowNums);
            PlaneNumLabel.color = Color.white;
        }
        PlaneTypeLabel.text = ExlDataMgr.GetTranslation(AirRow.GetRowField(ExlField_AirPlane.PlaneTypeName).ToString());

        int MaxNums = (int)AirRow.GetRowField(ExlField_AirPlane.MaxNum);//攻防最大值
        // Attack comes from the table's PlaneID and the current level. It is compared with
        // OldAttack below, just as the count was.
        int NowAttack = ExlField_AirPlane.GetAirPlaneAttack((int)AirRow.GetRowField(ExlField_AirPlane.PlaneID), airItem.plane.level);

        if (NowAttack > OldAttack && OldAttack > 0)
        {

            bool isWait=false;
            foreach (var item in AddAttackList)
            {
                if (!item.gameObject.activeSelf)
                {
                    item.InitAirAddNums(NowAttack - OldAttack);
                    playEffect();
                    isWait = true;
                }
            }

            if (!isWait)
            {
                AirAddNums Add2 = NGUITools.AddChild(AddAttack.transform.parent.gameObject, AddAttack.gameObject).GetComponent<AirAddNums>();
                AddAttackList.Add(Add2);
                Add2.InitAirAddNums(NowAttack - OldAttack);
                playEffect();
            }
            

        }


        OldAttack = NowAttack;

        // RangeStr counts the attack type's Enemy_Eff entries other than 11, so "3,5,11" gives
        // "2". A lone "-1" or a list of only 11 leaves it empty. int.Parse throws on any entry
        // that is not an integer.
        string RangeStr = string.Empty;
        int AttackType = (int)AirRow.GetRowField(ExlField_AirPlane.AttackWay);
        string Enemystr = ExlDataMgr.AttackType.GetRowById(AttackType).GetRowField(ExlField_AttackType.Enemy_Eff).ToString();
        string[] Enemys = Enemystr.Split(',');
        if (Enemys.Length < 2 && int.Parse(Enemys[0]) == -1)
        {
        }
        else
        {
            int count = 0;
            for (int i = 0; i < Enemys.Length; i++)
            {
                if (int.Parse(Enemys[i]) != 11)
                {
                    count++;
                }
            }
            if (count > 0)
                RangeStr = count.ToString();

        }
        
        PlaneAtkLabel.text = GameCoinUtil.ToQianFenHaoString(NowAttack);
        // The slider fill is attack over MaxNum, so 300 of 1000 gives 0.3. Because this is float
        // division, a MaxNum of 0 does not throw.
        PlaneAtkSlider.value = (float)NowAttack / (float)MaxNums;
        PlaneAtkRange.text = RangeStr;
        // The next-step bonus slider is hidden on every redraw.
        AddPlaneAtkSlider.gameObject.SetActive(false);
        SetAttackColor(qulity);

    }
    void playEffect()
    {
        // Turning the object off and then on replays it even if it is already showing.
        // PlayClickEffect does the same with Effect.
        UpLevelEffect.SetActive(false);
        UpLevelEffect.SetActive(true);
    }
    void PlayClickEffect()
    {
        
        Effect.SetActive(false);
        Effect.SetActive(true);
    }
    void SetAttackColor(int quality)
    {
       
    }

	/// <summary>
	/// InitCommon runs before State changes, and SetTypeBtn runs after so it selects the new tab.
	/// Buttons must hold at least three entries. The first argument of ChangeRadioButton is 0 for
	/// the selected tab and 1 for the others.
	/// </summary>
	public void ClickAirBtn()
	{
        SetWeakGuide();
        SetPlaneTitleInfo(1);
	    InitCommon ();
	    State = 0;
        SetTypeBtn();
	    AirInfoPanel.SetActive (true);
	    UpgradePanel.SetActive (false);
	    QualityPanel.SetActive (false);
	    AirDesc.SetActive (true);
        Game.Instance.ChangeRadioButton(0, Buttons[0], 172);
        Game.Instance.ChangeRadioButton(1, Buttons[1], 171);
        Game.Instance.ChangeRadioButton(1, Buttons[2], 170);
	    Airinfo.Init (airItem, airItem.plane, AirRow, false);
           
	}

	public void ClickUpgradeBtn()
	{
        SetWeakGuide();
        SetPlaneTitleInfo(2);
        // Both effects are switched off before the redraw, so a gain pop-up in InitCommon restarts
        // UpLevelEffect from off.
        Effect.SetActive(false);
        UpLevelEffect.SetActive(false);
		InitCommon ();
		State = 1;
        SetTypeBtn();
		AirInfoPanel.SetActive (false);
		UpgradePanel.SetActive (true);
		QualityPanel.SetActive (false);
		AirDesc.SetActive (true);
        Game.Instance.ChangeRadioButton(1, Buttons[0], 171);
        Game.Instance.ChangeRadioButton(0, Buttons[1], 172);
        Game.Instance.ChangeRadioButton(1, Buttons[2], 170);
		Airupgrade.InitAirUpgrade (airItem, AirRow);
        // Unity's Invoke finds SendToGuide by name 0.1 seconds later, so renaming that method
        // stops Game.C2CGuide from running, with no compile error.
        Invoke("SendToGuide", 0.1f);
        // Unless the level equals GetLevelMax(0), the labels show the next-level gain. For
        // example, attack 1200 now and 1500 at the next level shows 1200 followed by
        // "[3DDB29]+300", which NGUI colours, with each number passed through ToQianFenHaoString.
        // The count gets a similar suffix, appended to the text InitCommon has just rewritten.
        if (airItem.plane.level != ExlField_AirPlane.GetLevelMax(0))
        {
            int MaxNums = (int)AirRow.GetRowField(ExlField_AirPlane.MaxNum);//攻防最大值

            // These locals hide the OldAttack and NowAttack fields, so the field values used for
            // gain pop-ups stay unchanged.
            int OldAttack = ExlField_AirPlane.GetAirPlaneAttack((int)AirRow.GetRowField(ExlField_AirPlane.PlaneID), airItem.plane.level);


            int NowAttack = ExlField_AirPlane.GetAirPlaneAttack((int)AirRow.GetRowField(ExlField_AirPlane.PlaneID), airItem.plane.level + 1);
            PlaneAtkLabel.text = GameCoinUtil.ToQianFenHaoString(OldAttack) + "[3DDB29]+" + GameCoinUtil.ToQianFenHaoString(NowAttack - OldAttack);
            if (AddPlaneAtkSlider.gameObject.activeSelf)
            {
                AddPlaneAtkSlider.gameObject.SetActive(false);
                AddPlaneAtkSlider.value = (float)NowAttack / (float)MaxNums;
            }

            int OldNums = ExlField_AirPlane.GetAirPlaneNum(airItem.plane.plane_id, airItem.plane.level);
            int NowNums = ExlField_AirPlane.GetAirPlaneNum(airItem.plane.plane_id, airItem.plane.level+1);

            if (PlaneNumLabel2.gameObject.activeSelf)
            {
                PlaneNumLabel2.gameObject.SetActive(false);
            }
            
            PlaneNumLabel2Str = "[3DDB29]+" + GameCoinUtil.ToQianFenHaoString(NowNums - OldNums);

            PlaneNumLabel.text += PlaneNumLabel2Str;
        }
        else {
            PlaneNumLabel2.gameObject.SetActive(false);
        }
        JudgeWeakGuide();
        
	}

	/// <summary>
	/// The quality tab needs AircraftFactory at level 6 or more. Below that, a message is pushed
	/// and the method returns with State unchanged, so SetTypeBtn re-selects the current tab's
	/// button. The world weak guide is hidden on every click, before this check.
	/// </summary>
	public void ClickQualityBtn()
	{
        SetWeakGuide();
        WorldUIMain.Instance.HideWeakGuide();
        int LV = Game.CityMgr.BuildLevel(BuildingType.AircraftFactory);
        if (LV < 6)
        {
            Singleton<MessageTotalMgr>.Instance.PushMessage(MessageDefine.AirQuilyDisableLevel, false);
            SetTypeBtn();
            return;
        }
        SetPlaneTitleInfo(3);
        InitCommon ();
		State = 2;
        SetTypeBtn();
		AirInfoPanel.SetActive (false);
		UpgradePanel.SetActive (false);
		QualityPanel.SetActive (true);
        Game.Instance.ChangeRadioButton(1, Buttons[0], 171);
        Game.Instance.ChangeRadioButton(1, Buttons[1], 170);
        Game.Instance.ChangeRadioButton(0, Buttons[2], 172);
		Airquality.InitAirQuality (airItem, AirRow,isOnAC);
        int quality = (int)AirRow.GetRowField(ExlField_AirPlane.PlaneQuality);
        int NexID = (int)AirRow.GetRowField(ExlField_AirPlane.NextID);
        ExlRow NerxItem = ExlDataMgr.AirPlane.GetRowById(NexID);
        // Suffixes for attack and count are shown only when the row named by NextID exists.
        // Otherwise the labels keep InitCommon's plain values.
        if (NerxItem != null)
        {
            int OldAttack = ExlField_AirPlane.GetAirPlaneAttack((int)AirRow.GetRowField(ExlField_AirPlane.PlaneID), airItem.plane.level);


            int NowAttack = ExlField_AirPlane.GetAirPlaneAttack((int)AirRow.GetRowField(ExlField_AirPlane.PlaneID+1), airItem.plane.level);
            PlaneAtkLabel.text = GameCoinUtil.ToQianFenHaoString(OldAttack) + "[3DDB29]+" + GameCoinUtil.ToQianFenHaoString(NowAttack - OldAttack);

            int OldNums = ExlField_AirPlane.GetAirPlaneNum(airItem.plane.plane_id, airItem.plane.level);
            int NowNums = ExlField_AirPlane.GetAirPlaneNum(airItem.plane.plane_id+1, airItem.plane.level);

            PlaneNumLabel2Str = "[3DDB29]+" + GameCoinUtil.ToQianFenHaoString(NowNums - OldNums);
            PlaneNumLabel.text += PlaneNumLabel2Str;

            int MaxNums = (int)AirRow.GetRowField(ExlField_AirPlane.MaxNum);//攻防最大值
            
            if (AddPlaneAtkSlider.gameObject.activeSelf)
            {
                AddPlaneAtkSlider.gameObject.SetActive(false);
                AddPlaneAtkSlider.value = (float)NowAttack / (float)MaxNums;
            }

        }
        JudgeWeakGuide();
	}
    /// <summary>
    /// Press and release pair for the icon tooltip. The text comes from the strings cached in
    /// InitAirInfoState.
    /// </summary>
    public void PressIcon()
    {
        DesTipMgr.OnenTip(PlaneTipName, PlaneTipLabel, gameObject, new Vector3(0, -26, 0));
    }
    public void RelaseIcon()
    {
        DesTipMgr.CloseTip();
    }
    /// <summary>
    /// Opens a table-text tooltip above the count. ClickAirNumsUp closes it.
    /// </summary>
    public void ClickAirNumsDown()
    {
        DesTipMgr.OnenTip(string.Empty, ExlDataMgr.GetText(3280), gameObject, new Vector3( -50, 120, 0),false,true);
    }
    public void ClickAirNumsUp()
    {
        DesTipMgr.CloseTip();
    }
    public void ClickClose()
    {
        // Closes through the world UI's window manager rather than by deactivating this object.
        WorldUIMain.Instance.CloseWindowsBase(null);
    }
    public void SendToGuide() {
        Game.C2CGuide();
    }
    /// <summary>
    /// 1, 2 and 3 select the info, upgrade and quality titles. Any other value leaves the colours
    /// as they were.
    /// </summary>
    void SetPlaneTitleInfo(int TitleColor) {
     switch(TitleColor){
         case 1:
           {
             CheckLa.color = _WhiteTitle;
             UpLevelLa.color = _GreenTitle;
             UpQualityLa.color = _GreenTitle;
             break;
           }
         case 2:
           {
             CheckLa.color = _GreenTitle;
             UpLevelLa.color = _WhiteTitle;
             UpQualityLa.color = _GreenTitle;
             break;
           }
         case 3:
           {
             CheckLa.color = _GreenTitle;
             UpLevelLa.color = _GreenTitle;
             UpQualityLa.color = _WhiteTitle;
             break;
           }
     }
    }
    /// <summary>
    /// Shows the finger only when State, the adjusted quest's RecommonedID and QuestMgr's
    /// recommended quest all name the same guide, and the matching check returns false. Each check
    /// is read fresh on every call.
    /// </summary>
    public void JudgeWeakGuide() {
        if (AjustQuest.Instance != null)
        {

            if (State == 1 && AjustQuest.Instance.RecommonedID == (int)(FunctionIDManage.TanchuangWeakGuide.AirshipUp) && Game.QuestMgr.GetRecommonedQuestId() == (int)(FunctionIDManage.TanchuangWeakGuide.AirshipUp))
            {
                if (airItem != null && !AirUpgrade.CanUpgraade(airItem, false, false))
                {
                    SetWeakGuide(true);
                    if (WeakGuideFinger != null) {
                        // The finger sits under the item slot that GetNeedItemIndex reports. Slots
                        // are 140 apart, so index 0 gives x -140, 1 gives 0 and 2 gives 140, all
                        // at y -130.
                        WeakGuideFinger.transform.localPosition = new Vector3(AirUpgrade.GetNeedItemIndex(airItem) * 140 - 140, -130);
                    }
                    
                }
            }
            if (State == 2 && AjustQuest.Instance.RecommonedID == (int)(FunctionIDManage.TanchuangWeakGuide.AirshipQuality) && Game.QuestMgr.GetRecommonedQuestId() == (int)(FunctionIDManage.TanchuangWeakGuide.AirshipQuality))
            {
                if (airItem != null && !AirQuality.CanQualityUp(airItem, false,true))
                {
                    if (WeakGuideFinger != null)
                    {
                        WeakGuideFinger.transform.localPosition = new Vector3(0, -136);
                    }
                    SetWeakGuide(true);
                }
            }
        }
    }

    /// <summary>
    /// Static, so other code can hide the finger of the most recently enabled window without a
    /// reference to it. The field is not cleared on disable.
    /// </summary>
    public static void HideWeakGuide()
    {
        if (WeakGuideFingerObj != null) {
            WeakGuideFingerObj.SetActive(false);
        }
    }
    /// <summary>
    /// With no argument this hides the finger. Callers pass true to show it.
    /// </summary>
    public void SetWeakGuide(bool temp=false) {
        if (WeakGuideFinger != null) {
            WeakGuideFinger.SetActive(temp);
        }
        
    }
    /// <summary>
    /// Hides the tab button row. The next InitAirInfoState shows it again.
    /// </summary>
    public void SetInfoShow() {
        if (AllBtnObj != null)
            AllBtnObj.SetActive(false);
    }
    /// <summary>
    /// Only the button at index State is set on, and the others are not touched here. A State
    /// outside the array sets none.
    /// </summary>
    void SetTypeBtn() {
        for (int i = 0; i < Buttons.Length; i++)
        {
            if (i == State)
            {
                Buttons[State].GetComponent<UIRadioButton>().Set(true);
            }
        }
    }
}
