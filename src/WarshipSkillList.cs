/*
 * Drives one entry in a scrolling warship-academy list. InitList binds the entry to its
 * WarshipAcademyUI and unlock row, loads the icon and name, finds the matching ship row and checks
 * the unlock. Each frame, Update maps the entry's screen position to a 0 to 90 scale and sizes the
 * entry by its distance from the centre. When the entry sits near the centre, Update asks the
 * academy UI to show this ship on its slider. UnlockOK events re-run the unlock check.
 */
using UnityEngine;

public class WarshipSkillList : MonoBehaviour
{
    public GameObject Suo;
    public UITexture Icon;
    public UILabel WarshipName;

    private WarshipAcademyUI Warshipacademy;
    private ExlRow UnlockLine;
    private ExlRow ShipLine;
    private Camera camera;

    int LastPositionX;
    public int CurrentPositionX;

    bool IfStartSetSlider;

    float scale;

    bool UnlockState;

    void Awake()
    {
        GameObject obj = GameObject.Find("UICamera");
        if (obj != null)
        {
            camera = obj.GetComponent<Camera>();
        }
        UnlockState = false;
        // Update stays idle until this delayed flag is set 0.1 s after Awake, and it also waits
        // for the academy's own flag, so InitList must have supplied Warshipacademy by then.
        Invoke("StartInitSlider", 0.1f);
    }
    void StartInitSlider()
    {
        IfStartSetSlider = true;
    }
    void Start()
    {
    }

    void OnEnable()
    {
        // -10 lies outside both position bands, so TryToUnlock cannot push the slider before
        // Update has measured a real position.
        CurrentPositionX = -10;
        Singleton<Game>.Instance.UnlockOK += UnlockOK;
    }

    void OnDisable()
    {
        Singleton<Game>.Instance.UnlockOK -= UnlockOK;
    }

    void UnlockOK(int id)
    {
        // Ids above 15 are ignored; any other id re-checks this entry's own unlock, even when the
        // id is not this entry's.
        if (id > 15)
            return;
        TryToUnlock();
    }

    void Update()
    {
        if (camera != null && IfStartSetSlider && Warshipacademy.IfStartSetSlider)
        {
            LastPositionX = CurrentPositionX;
            // Screen x is scaled to 0 to 90 across the screen width; on a 1920 px wide screen, x =
            // 960 gives 90 * 960 / 1920 = 45.
            CurrentPositionX = (int)(90f * camera.WorldToScreenPoint(gameObject.transform.position).x / Screen.width);
            if (LastPositionX != CurrentPositionX)
            {
                if (CurrentPositionX <= 59 && CurrentPositionX >= 29)
                {
                    Warshipacademy.SetSlider(ShipLine, UnlockState);
                }
                if (CurrentPositionX <= 74 && CurrentPositionX >= 14)
                {
                    // At 44 the scale is 1; at 14 or 74 it is 1 / (1 + 900/3600) = 0.8, which
                    // matches the value used outside the band, so the size does not jump at the
                    // edges.
                    scale = 1f / (1 + (CurrentPositionX - 44) * (CurrentPositionX - 44) / 3600f);
                    gameObject.transform.localScale = new Vector3(scale, scale, scale);
                }
                else
                {
                    gameObject.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
                }
            }
        }
    }

    public void InitList(WarshipAcademyUI obj, ExlRow line)
    {
        Warshipacademy = obj;
        UnlockLine = line;

        string resIcon = line.GetRowField(ExlField_Unlock.Res).ToString();
        Icon.mainTexture = GameAssetCache.LoadTexture("Textures/City/AcademyIcons/" + resIcon, true, true, true, true, true);
        WarshipName.text = ExlDataMgr.GetTranslation(line.GetRowField(ExlField_Unlock.UnlockName).ToString());

        FindShipLine();
        TryToUnlock();
    }

    public void TryToUnlock()
    {
        if (Game.WarshipAcademyMgr.CanIfUnlock(UnlockLine))
        {
            Unlock();
            if (CurrentPositionX <= 59 && CurrentPositionX >= 29)
            {
                Warshipacademy.SetSlider(ShipLine, UnlockState);
            }
        }
    }

    void FindShipLine()
    {
        int shipID = (int)UnlockLine.GetRowField(ExlField_Unlock.SorWID);
        for (int i = 0; i <= ExlDataMgr.Ship.GetRowCount(); i++)
        {
            ExlRow line = ExlDataMgr.Ship.GetRowByIndex(i);
            if (line != null)
            {
                if ((int)line.GetRowField(ExlField_Ship.ShipId) == shipID)
                {
                    ShipLine = line;
                    return;
                }
            }
        }
    }

    void Unlock()
    {
        UnlockState = true;
        Suo.SetActive(false);
    }

    public void OnClick()
    {
        ComponentBase com = WorldUIMain.Instance.OpenWindowsBase("Prefabs/Shipyard/WarShipWeaponDetail", false);
        WarShipWeaponDetail w = com.GetComponent<WarShipWeaponDetail>();
    }
}
