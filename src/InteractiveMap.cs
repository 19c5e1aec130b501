/*
 * Shows a floating plane label. Begin fills its text, colour, count, icons and stars, then tweens
 * it from FromPos to ToPos. _State and the tween finish callback then hold it for one FontInterval
 * step per character and wait DisFontedWaiting. After that it tweens back and the object is
 * deactivated. Every duration is divided by the battle play speed.
 */
using UnityEngine;

public class UITweenPosLabel : MonoBehaviour
{
    public string TestContext = string.Empty;

    public UILabel LabelContext = null;

    public UILabel LabelNum = null;

    public UITexture TextureIcon = null;

    public UISprite UiSprite = null;

    public Vector3 FromPos = Vector3.zero;

    public Vector3 ToPos = Vector3.zero;

    public float TweenDuration = 0.0f;

    public float FontInterval = 0.0f;

    public float DisFontedWaiting = 0.0f;

    string _SContext = string.Empty;

    int _CurrLength = 0;

    /// <summary>
    /// Moves None → To → PlayContext → Back → None. TweenCallback reads it to tell the outward
    /// tween from the return tween.
    /// </summary>
    ETweenPosLabel _State = ETweenPosLabel.None;

    void Start()
    {
    }

    void Update()
    {
    }

    public void Begin(int planeID, string context, string icon, int num, string spriteIcon, int topOrBottom = 0)
    {
        if (string.IsNullOrEmpty(context) || LabelContext == null)
        {
            return;
        }

        _SContext = context;
        LabelContext.text = "\"" + _SContext + "\"";
        int planeQuality = ExlField_AirPlane.GetPlaneQuality(planeID);
		LabelContext.color = AirItemList.GetqualityLineIcon(planeQuality);

        if(LabelNum!=null)
        {
            LabelNum.text = " " +ExlDataMgr.GetText(2000173)+ num + " ";
        }

        SetTextureIcon(icon);
        SetSpriteIcon(spriteIcon);
		if(topOrBottom == 0)
        {
			SetTopStars(planeID);
        }
        else
        {
        	SetBottomStars(planeID);
        }
        // Must be To before the tween starts, so that its finish callback goes on to the character
        // steps instead of hiding the object.
        _State = ETweenPosLabel.To;
        BeginTweenPos(FromPos, ToPos, TweenDuration);
        gameObject.SetActive(true);
    }

	void SetTopStars(int planeID)
    {
		Vector2 localPos = new Vector2(LabelContext.transform.localPosition.x, -1.6f);

		// The returned star x moves LabelNum beside the stars, keeping its own y and z.
		Vector3 starPos = PlaneStarsManager.AddPlanStarsByPlaneId(planeID, 28, LabelNum.transform.parent.gameObject, localPos);
		Vector3 orgPos = new Vector3(starPos.x, LabelNum.transform.localPosition.y, LabelNum.transform.localPosition.z);
		LabelNum.transform.localPosition = orgPos;
	}

	void SetBottomStars(int planeID)
    {
		Vector2 localPos = new Vector2(LabelContext.transform.localPosition.x, -1.0f);

		Vector3 starPos = PlaneStarsManager.AddPlanStarsByPlaneId(planeID, 28, LabelNum.transform.parent.gameObject, localPos,(float) 1.0, PlaneStarsManager.AlignType.Right);
		Vector3 orgPos = new Vector3(starPos.x, LabelNum.transform.localPosition.y, LabelNum.transform.localPosition.z);
		LabelNum.transform.localPosition = orgPos;
	}

    public void SetTextureIcon(string strIcon)
    {
        if (TextureIcon == null)
            return;
        // Cleared first, so a null or empty name leaves no icon rather than the previous one.
        TextureIcon.mainTexture = null;

        if (string.IsNullOrEmpty(strIcon))
        {
            return;
        }

        TextureIcon.mainTexture = GameAssetCache.LoadTexture(strIcon);
    }

    void BeginTweenPos(Vector3 fromPos, Vector3 toPos, float duration)
    {
        TweenPosition tweenPos = UITweener.Begin<TweenPosition>(gameObject);
        tweenPos.ResetToBeginning();
        tweenPos.from = fromPos;
        tweenPos.to = toPos;
        // Scaled by play speed: a 0.5 s duration at PlaySpeed 2 runs in 0.25 s.
        tweenPos.duration = duration / BattleSceneCtl.Instance.PlaySpeed;
        tweenPos.Play();
        tweenPos.eventReceiver = this.gameObject;
        tweenPos.callWhenFinished = "TweenCallback";
    }

    void TweenCallback()
    {
        if (_State == ETweenPosLabel.To)
        {
            _State = ETweenPosLabel.PlayContext;
            _CurrLength = 0;
            DisplayContext();
        }
        else if (_State == ETweenPosLabel.Back)
        {
            gameObject.SetActive(false);
            _State = ETweenPosLabel.None;
        }
    }

    /// <summary>
    /// Invoke needs this parameterless overload to call it by name; it plays the return tween from
    /// ToPos to FromPos.
    /// </summary>
    void BeginTweenPos()
    {
        BeginTweenPos(ToPos, FromPos, TweenDuration);
    }

    void DisplayContext()
    {
        // Acts as a timer. For a 3-character text, the calls at lengths 1, 2 and 3 each wait
        // FontInterval. The fourth call switches to Back and schedules the return tween.
        _CurrLength++;
        if (_CurrLength > _SContext.Length)
        {
            _State = ETweenPosLabel.Back;
            Invoke("BeginTweenPos", DisFontedWaiting / BattleSceneCtl.Instance.PlaySpeed);
            return;
        }

        Invoke("DisplayContext", FontInterval / BattleSceneCtl.Instance.PlaySpeed);
    }

    public void SetSpriteIcon(string strIcon)
    {
        if (UiSprite == null) return;
        UiSprite.spriteName = null;
        if (string.IsNullOrEmpty(strIcon))
        {
            return;
        }

        UiSprite.spriteName = strIcon;
    }
}

enum ETweenPosLabel
{
    None,

    To,

    PlayContext,

    Back,

    Max,
}
