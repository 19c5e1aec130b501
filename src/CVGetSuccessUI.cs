/*
 * Shows a popup for a newly obtained CV. Init fills in the name, quality sprite and color, stars
 * and head images from a data row, and OnEnable starts a fade-and-scale-in. When that scale tween
 * finishes it calls PlayClose by name. PlayClose either hands off to the guide or schedules a
 * five-second-delayed fade-out that ends in Close, which destroys the object. The Scale flag
 * blocks OnClickClose while the opening plays and once closing has begun.
 */
using UnityEngine;

/// <summary>
/// CV获得UI界面
/// </summary>
public class CVGetSuccessUI : MonoBehaviour
{
    public UILabel CVName;
    public UISprite CVPinZhiSpr; //品质等级
    public UISprite CVPinZhiBg; //品质等级背景
    public UITexture CVHeadTexture; //CV头像
    public MeshRenderer CVHeadMesh;
    public UITexture CVCountryIcon;
    public TweenAlpha Ta;
    public TweenAlpha Ta2;
    public TweenAlpha Ta3;
    public TweenScale Ts;
    public GameObject TxAnimation;
    public CVBasicInfoUI BasicInfoUI;
    /// <summary>
    /// True during the opening tween and after CloseLight; while true, OnClickClose does nothing.
    /// </summary>
    bool Scale = false;
    /// <summary>
    /// One resource path feeds both the flat texture and the mesh material.
    /// </summary>
    string headpath;
    public static CVGetSuccessUI Instance;
    void Awake()
    {
        // Each Awake overwrites Instance, and Close does not clear it.
        Instance = this;
    }

    void OnEnable()
    {
        // Runs on every enable, so reactivating the object replays the opening.
        PlayTween();
    }

    void Start()
    {
    }

    public void Init(ExlRow line, int colorQualityId)
    {
        if (line != null)
        {
            CVName.text =ExlDataMgr.GetTranslation( line.GetRowField( ExlField_CVData.CVName ).ToString() );
            // The sprite and colors follow colorQualityId, but the stars follow the row's
            // CVQuality, so the two can disagree.
            SetLv(colorQualityId);
            SetQuailtyColor(colorQualityId);
            BasicInfoUI.SetStarByQualityOld((int)line.GetRowField(ExlField_CVData.CVQuality));

            headpath = line.GetRowField(ExlField_CVData.BodyRes).ToString();
            CVHeadTexture.mainTexture = GameAssetCache.LoadTexture(headpath);
            // Builds a material for the same image using the "Unlit/Transparent Colored Hui"
            // shader.
            CVHeadMesh.material = Singleton<MaterialMgr>.Instance.ObtainTextureMaterial_bw(headpath, true, "Unlit/Transparent Colored Hui");
            int id = (int)line.GetRowField(ExlField_CVData.CVCountry);
        }
    }
    /// <summary>
    /// 品质底的颜色
    /// </summary>
    /// <param name="quailty"></param>
    void SetQuailtyColor(int quailty)
    {
        // Each case sets the background and the name to the same color, e.g. 2 gives (109, 246,
        // 60)/255. Values outside 1 to 5 keep the previous colors.
        if (quailty == 1)
        {
            CVPinZhiBg.color = Color.white;
            CVName.color = Color.white;
        }
        if (quailty == 2)
        {
            CVPinZhiBg.color = new Color(109f / 255f, 246f / 255f, 60f / 255f, 1);
            CVName.color = new Color(109f / 255f, 246f / 255f, 60f / 255f, 1);
        }
        if (quailty == 3)
        {
            CVPinZhiBg.color = new Color(105f / 255f, 200f / 255f, 246f / 255f, 1);
            CVName.color = new Color(105f / 255f, 200f / 255f, 246f / 255f, 1);
        }
        if (quailty == 4)
        {
            CVPinZhiBg.color = new Color(243f / 255f, 105f / 255f, 246f / 255f, 1);
            CVName.color = new Color(243f / 255f, 105f / 255f, 246f / 255f, 1);
        }
        if (quailty == 5)
        {
            // 0 / 255 is integer division and yields 0, so the blue channel is 0.
            CVPinZhiBg.color = new Color(1, 142f / 255f, 0 / 255, 1);
            CVName.color = new Color(1, 142f / 255f, 0 / 255, 1);
        }
    }
    /// <summary>
    /// 关闭
    /// </summary>
    public void OnClickClose()
    {
        if (Scale)
            return;
        CloseLight();
        // Replaces the "PlayClose" callback set by PlayTween, so finishing this shrink destroys
        // the window.
        Ts.callWhenFinished = "Close";
        Ts.eventReceiver = gameObject;
        Ta.from = 1f;
        Ta.to = 0f;
        Ta.duration = 0.5f;
        Ta.delay = 0f;
        Ta.ResetToBeginning();
        Ta.PlayForward();

        Ta2.from = 1f;
        Ta2.to = 0f;
        Ta2.duration = 0.5f;
        Ta2.delay = 0f;
        Ta2.ResetToBeginning();
        Ta2.PlayForward();

        Ta3.from = 1f;
        Ta3.to = 0f;
        Ta3.duration = 0.5f;
        Ta3.delay = 0f;
        Ta3.ResetToBeginning();
        Ta3.PlayForward();

        Ts.delay = 0f;
        Ts.from = Vector3.one;
        Ts.to = Vector3.zero;
        Ts.duration = 0.5f;
        Ts.ResetToBeginning();
        Ts.PlayForward();
    }
    /// <summary>
    /// 设置品质
    /// </summary>
    /// <param name="lv"></param>
    void SetLv(int lv)
    {
        // Quality 1 or any unknown value leaves the sprite unchanged.
        if (lv == 2)
        {
            CVPinZhiSpr.spriteName = "TY-pinzhi_C";
        }
        if (lv == 3)
        {
            CVPinZhiSpr.spriteName = "TY-pinzhi_B";
        }
        if (lv == 4)
        {
            CVPinZhiSpr.spriteName = "TY-pinzhi_A";
        }
        if (lv == 5)
        {
            CVPinZhiSpr.spriteName = "TY-pinzhi_S";
        }
    }
    /// <summary>
    /// 动画
    /// </summary>
    void PlayTween()
    {
        Scale = true;

        Ta.from = 0f;
        Ta.to = 1f;
        Ta.duration = 0.5f;

        Ts.from = Vector3.zero;
        Ts.to = Vector3.one;
        Ts.duration = 0.5f;
        // Names the method sent to gameObject when the scale-in completes.
        Ts.callWhenFinished = "PlayClose";
        Ts.eventReceiver = gameObject;

        Ta.ResetToBeginning();
        Ts.ResetToBeginning();
        Ta.PlayForward();
        Ts.PlayForward();

        Ta2.from = 0f;
        Ta2.to = 1f;
        Ta2.duration = 0.3f;
        Ta2.delay = 0f;
        Ta2.ResetToBeginning();
        Ta2.PlayForward();

        Ta3.from = 0f;
        Ta3.to = 1f;
        Ta3.duration = 0.3f;
        Ta3.delay = 0f;
        Ta3.ResetToBeginning();
        Ta3.PlayForward();
    }

    void PlayClose()
    {
        // While the guide is active, the popup skips auto-closing and stays until clicked.
        if (UIGuideMgr.gettype())
        {
            Scale = false;
            Game.C2CGuide();
            return;
        }

        Scale = false;

        Ts.callWhenFinished = "Close";
        Ts.eventReceiver = gameObject;

        Ta.from = 1f;
        Ta.to = 0f;
        Ta.duration = 0.5f;
        // The five-second delay keeps the popup readable before the 0.5-second fade.
        Ta.delay = 5f;
        Ta.ResetToBeginning();
        Ta.PlayForward();

        Ta2.from = 1f;
        Ta2.to = 0f;
        Ta2.duration = 0.5f;
        Ta2.delay = 5f;
        Ta2.ResetToBeginning();
        Ta2.PlayForward();

        Ts.delay = 5f;
        Ts.from = Vector3.one;
        Ts.to = Vector3.zero;
        Ts.duration = 0.5f;
        Ts.ResetToBeginning();
        Ts.PlayForward();

        // Runs at the same moment the delayed fades begin. It sets Scale, so clicks during the
        // fade are ignored.
        Invoke("CloseLight", 5f);
    }
    /// <summary>
    /// 隐藏光束
    /// </summary>
    void CloseLight()
    {
        Scale = true;
        TxAnimation.SetActive(false);
    }

    void Close()
    {
        // Destroy takes effect at the end of the frame, so the guide call below still runs.
        Destroy(gameObject);
        //关卡指引
        Game.C2CGuide();
        return;
    }
}
