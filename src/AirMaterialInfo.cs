/*
 * Combines one aircraft material into the material given by its CombineID. Init shows both
 * materials and caps the choosable count at half the owned count. The add, cut and slider controls
 * set ChooseNum, which drives the cost labels, the slider and the OK button. ClickOK sends the
 * combine request, stores the result id in shared static fields and arms ClickDown. The next item
 * update plays the animation, and timed calls later close the window and have the parent panel
 * play its effect.
 */
using UnityEngine;
using net_pb;

public class AirMaterialInfo : ComponentBase {

    public UILabel titie;
    public UITexture Icon;
    public UITexture nextIcon;
    public UILabel Quality1;
    public UILabel Quality2;
    public UISprite[] QualityKT;
    public UISprite QualityStr;
    public UISprite NextQualityStr;
    public UISlider ChooseSlider;
    public UILabel ChooseNumLabel;
    public UILabel Num1;
    public UILabel Num2;
    public UIButton OKBtn;
    public UILabel OKBtnLabel;

    public GameObject Back;
    public GameObject Front;
    public GameObject AnimationBack;
    public GameObject LineEffect;

    private int MaterialID;
    /// <summary>
    /// The number of combines chosen. It is reset to 1 on enable, and SetNum keeps it within 0 to
    /// AllCanChoose.
    /// </summary>
    private int ChooseNum;
    /// <summary>
    /// The owned count divided by two with integer division. For example, 7 owned gives 3, and 1
    /// owned gives 0.
    /// </summary>
    private int AllCanChoose;
    /// <summary>
    /// Set by ClickOK and cleared by the next ItemUpdate, so only an update that follows a confirm
    /// starts the animation.
    /// </summary>
    private bool ClickDown;

    private AirPlaneUI AirPlaneUIPanel;

    private string _materiaName;
    private string _materiaNextName;
    private int _Itemnum;
    private int _nextId;

    private string qualitysprname;
    private string nextqualitysprname;


    private Color ColorS = new Color(0.84705883f, 0.58431375f, 0.16862746f, 1f);
    private Color ColorA = new Color(0.7882353f, 0.05882353f, 0.85490197f, 1f);
    private Color ColorB = new Color(0.05882353f, 0.5294118f, 0.85490197f, 1f);
    private Color ColorC = new Color(0f, 0.7882353f, 0.07450981f, 1f);
    private Color ColorD = Color.gray;

    void Awake()
    {
	}

    void OnEnable()
    {
        ChooseNum = 1;
        ClickDown = false;
        // PlayAnimation runs on every item update while the window is enabled; ClickDown decides
        // whether it does anything.
        Game.Instance.ItemUpdate += new Game.OnS2CItemUpdate(PlayAnimation);
    }

    void OnDisable()
    {
        Game.Instance.ItemUpdate -= new Game.OnS2CItemUpdate(PlayAnimation);
        Back.SetActive(true);
        // Restoring these views here means they show again the next time the window opens, even if
        // it closed mid-animation.
        Front.SetActive(true);
    }



    public void Init(AirPlaneUI panel, ExlRow AirMat_Row,int itemid,int itemnum)
    {
        AirPlaneUIPanel = panel;
        MaterialID = itemid;
        _Itemnum = itemnum;
        AllCanChoose = itemnum / 2;

        Icon.mainTexture = GameAssetCache.LoadTexture(ExlField_Material.GetRes((int)AirMat_Row.GetRowField(ExlField_Material.ID)));
        // The next icon starts as the current material's icon and is replaced below only if the
        // CombineID row exists.
        nextIcon.mainTexture = GameAssetCache.LoadTexture(ExlField_Material.GetRes((int)AirMat_Row.GetRowField(ExlField_Material.ID)));

        titie.text =  ExlDataMgr.GetTranslation(AirMat_Row.GetRowField(ExlField_Material.Name).ToString());

        ExlRow qrow = ExlDataMgr.Item.GetRowById(itemid);
        if (qrow != null)
        {
            // If the item has no row, this field is not cleared and keeps the value from an
            // earlier Init.
            qualitysprname = GetItemBgName((int)qrow.GetRowField(ExlField_Item.ItemQuality));
        }
    
        _materiaName = titie.text;
        _nextId = 0;
        // CombineID is used as both a Material row id and an Item row id: the name and icon come
        // from the first table, and the quality frame from the second.
        _nextId = (int)AirMat_Row.GetRowField(ExlField_Material.CombineID);
        ExlRow AirMater_Row = ExlDataMgr.Material.GetRowById(_nextId);
        if (AirMater_Row != null)
        {
            nextIcon.mainTexture = GameAssetCache.LoadTexture(ExlField_Material.GetRes((int)AirMater_Row.GetRowField(ExlField_Material.ID)));
            _materiaNextName = ExlDataMgr.GetTranslation(AirMater_Row.GetRowField(ExlField_Material.Name).ToString());
        }

        ExlRow qrow2 = ExlDataMgr.Item.GetRowById(_nextId);
        if (qrow2 != null)
        {
            nextqualitysprname = GetItemBgName((int)qrow2.GetRowField(ExlField_Item.ItemQuality));
        }

        SetItemInfo();

        SetNum();
    }

    /// <summary>
    /// Callers pass the quality value (1 to 5) from an Item row, and the method returns the
    /// matching frame sprite. Any other value gives null.
    /// </summary>
    private string GetItemBgName(int itemId)
    {
        string qualitysprname = null;

        switch (itemId)
        {
            case 1: qualitysprname = "FJ-tongyong_bai";
                break;
            case 2: qualitysprname = "FJ-tongyong_lv";
                break;
            case 3: qualitysprname = "FJ-tongyong_lan";
                break;
            case 4: qualitysprname = "FJ-tongyong_zi";
                break;
            case 5: qualitysprname = "FJ-tongyong_jin";
                break;
        }

        return qualitysprname;
    }

    private void SetItemInfo()
    {
        // Applies the frames and names gathered in Init. QualityKT must hold at least two sprites.
        QualityKT[0].spriteName = qualitysprname;
        QualityKT[1].spriteName = nextqualitysprname;
        Quality1.text = _materiaName;
        Quality2.text = _materiaNextName;
    }


    void ShowQualitySpr(int qualityId = 1)
    {
        string quality = null;
        string quality2 = null;
        string qualitysprname = null;
        string qualitysprname2 = null;
        string qualityStr = null;
        string qualityStr2 = null;
        switch(qualityId)
        {
            case 1:
                qualitysprname = "FJ-baisejiao_01";
                qualitysprname2 = "FJ-lvsejiao_01";
                quality = "D";
                quality2 = "C";
                qualityStr = "FJ-tongyong_bai";
                qualityStr2 = "FJ-tongyong_lv";
                break;
            case 2:
                qualitysprname = "FJ-lvsejiao_01";
                qualitysprname2 = "FJ-lansejiao_01";
                quality = "C";
                quality2 = "B";
                qualityStr = "FJ-tongyong_lv";
                qualityStr2 = "FJ-tongyong_lan";
                break;
            case 3:
                qualitysprname = "FJ-lansejiao_01";
                qualitysprname2 = "FJ-zisejiao_01";
                quality = "B";
                quality2 = "A";
                qualityStr = "FJ-tongyong_lan";
                qualityStr2 = "FJ-tongyong_zi";
                break;
            case 4:
                qualitysprname = "FJ-zisejiao_01";
                qualitysprname2 = "FJ-jinsejiao_01";
                quality = "A";
                quality2 = "S";
                qualityStr = "FJ-tongyong_zi";
                qualityStr2 = "FJ-tongyong_jin";
                break;
        }

        QualityKT[0].spriteName = qualityStr;
        QualityKT[1].spriteName = qualityStr2;
        Quality1.text = _materiaName;
        Quality2.text = _materiaNextName;
    }

    /// <summary>
    /// Maps quality 1 to 5 to the D-to-S colours, and anything else to white.
    /// </summary>
    Color SetColor(int quality)
    {
        switch (quality)
        {
            case 1:
                return ColorD;
            case 2:
                return ColorC;
            case 3:
                return ColorB;
            case 4:
                return ColorA;
            case 5:
                return ColorS;
            default:
                return Color.white;
        }
    }




    public void CloseWindow()
    {
		WorldUIMain.Instance.CloseUIWindow(UIEliIndex.Eli_Index_0);
    }


	/// <summary>
	/// The last step of the confirm sequence, run by Invoke two seconds after the update. It
	/// re-enables effects, closes the window at index 1, has the parent panel play its effect and
	/// restores the views.
	/// </summary>
	public void CloseWindowImediately()
	{
		Game.C2CShowEffect(true);
        WorldUIMain.Instance.CloseUIWindow(UIEliIndex.Eli_Index_1);
        AirPlaneUIPanel.PlayEffect();

        Back.SetActive(true);
		Front.SetActive(true);
		AnimationBack.SetActive(false);
		LineEffect.SetActive(true);
	}


	public void ClickOK()
    {
        GameSendMsg.C2SSendComBineAll(MaterialID, ChooseNum);
		// The result id is stored in static fields that the material list cells compare when
		// deciding which cell to highlight.
		AirMaterialList.MateraiID = _nextId;
		AirPlaneUI.CB.AirCombleId = _nextId;
        ClickDown = true;
    }

	void PlayAnimation(int id)
	{
		if(ClickDown)
		{
			ClickDown = false;
			Back.SetActive(false);
			Front.SetActive(false);
			AnimationBack.SetActive(true);
			
			// Invoke finds methods by name, so renaming SetLineFalse or CloseWindowImediately
			// would silently stop these steps.
			Invoke("SetLineFalse", 1f);
			Invoke("CloseWindowImediately", 2f);
		}
	}

	void SetLineFalse()
	{
		LineEffect.SetActive(false);
	}

    public void ClickAddBtn()
    {
        ChooseNum ++;
        SetNum();
    }

    public void ClickCutBtn()
    {
        ChooseNum --;
        SetNum();
    }

    void SetNum()
    {
        // The floor is applied before the cap, so when AllCanChoose is 0 the count ends at 0,
        // which disables OK.
        if(ChooseNum <= 0)
        {
            ChooseNum = 0;
        }
        if(ChooseNum > AllCanChoose)
        {
            ChooseNum = AllCanChoose;
        }
        ChooseNumLabel.text = GameCoinUtil.ToQianFenHaoString(ChooseNum);
        // Game config row 55 supplies two per-combine multipliers. For example, with Arg1 = 3,
        // choosing 4 combines shows x12.
        ExlRow GameConfigRow = ExlDataMgr.GameConfig.GetRowById(55);
        // With exactly one item owned, the labels show x1 and x0 and the slider is pinned at 0.
        if (_Itemnum == 1)
        {
            Num1.text = "x" + _Itemnum.ToString(); ;
            Num2.text = "x" + 0;
            ChooseSlider.value = 0;
        }
        else
        {
            Num1.text = "x" + ChooseNum * int.Parse(GameConfigRow.GetRowField(ExlField_GameConfig.Arg1).ToString());
            Num2.text = "x" + ChooseNum * int.Parse(GameConfigRow.GetRowField(ExlField_GameConfig.Arg2).ToString());
            // The slider shows the chosen fraction of the maximum, so 2 of 4 gives 0.5.
            ChooseSlider.value = (float)ChooseNum/(float)AllCanChoose;
        }

        SetBtn();
    }

    public void SliderChange()
    {
        // The reverse of SetNum's mapping: a slider value of 0.5 with a maximum of 4 gives 2.
        ChooseNum = Mathf.RoundToInt(ChooseSlider.value * AllCanChoose);

        ChooseNumLabel.text = GameCoinUtil.ToQianFenHaoString(ChooseNum);
        ExlRow GameConfigRow = ExlDataMgr.GameConfig.GetRowById(55);

        if (_Itemnum == 1)
        {
            Num1.text = "x" + _Itemnum.ToString(); ;
            Num2.text = "x" + 0;
            ChooseSlider.value = 0;
        }
        else
        {
            Num1.text = "x" + ChooseNum * int.Parse(GameConfigRow.GetRowField(ExlField_GameConfig.Arg1).ToString());
            Num2.text = "x" + ChooseNum * int.Parse(GameConfigRow.GetRowField(ExlField_GameConfig.Arg2).ToString());
        }
        
        SetBtn();
    }

    void SetBtn()
    {
        // OK is usable only when the count is positive.
        if(ChooseNum == 0)
        {
            OKBtn.isEnabled = false;
            OKBtnLabel.color = Color.gray;
        }
        else
        {
            OKBtn.isEnabled = true;
            OKBtnLabel.color = Color.white;
        }
    }

}
