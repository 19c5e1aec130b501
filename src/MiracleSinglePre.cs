/*
 * Shows one wonder title slot: the title icon and name, the occupying player's name when it is
 * open, and an Off or Lose decoration. The owner fills miracleSingInfo, then calls SetNormalInfo
 * to reset it from the title row or SetChangeInfo to show the player; both redraw through SetInfo.
 * A click routes either to the name-change flow or to one of the two info popups held by
 * MiracleNameUI.Single.
 */
using UnityEngine;

public class MiracleSinglePre : MonoBehaviour
{
    public MiracleSingInfo miracleSingInfo;
    public IMiracleName miracleName;
    public ExlRow line;
    public UITexture Icon;
    public UILabel MiracleName;
    public UILabel PlayerName;
    public UISprite BgKuang;
    public GameObject OffZhuangShi;
    public GameObject LoseZhuangShi;
    public UISprite bgLift;
    public UISprite bgCenter;
    public UISprite bgRight;
    public UISprite [] AllBg;
    GameObject noPlayerInfoPre;
    GameObject PlayerInfoPre;
    GameObject parent;
    private MiracleChangeInfo noPlayerInfo;
    private MiracleChangeInfo PlayerInfo;
	void OnEnable()
	{

		 // parent is taken from the world bottom UI only once, while the two popup prefabs are
		 // loaded again on every enable.
		 if(parent==null)
		 {
			 parent=WorldUIMain.Instance.BottomUI.gameObject;
		 }
		noPlayerInfoPre=(GameObject)GameAssetCache.LoadPrefab("Prefabs/Miracle/MiracleNoPlayerInfoPop");
        PlayerInfoPre=(GameObject)GameAssetCache.LoadPrefab("Prefabs/Miracle/MiraclePlayerInfoPop");
	
	} 

    /// <summary>
    /// Hides every background sprite listed in AllBg.
    /// </summary>
    public void SetBgPos()
    {
        for (int i = 0; i < AllBg.Length; i++)
        {
            AllBg[i].gameObject.SetActive(false);
        }   
    }
    /// <summary>
    /// Rebuilds the slot from its title row in line: clears the player name, reloads title name,
    /// info, sort and icon resource, and marks the name closed.
    /// </summary>
    public void SetNormalInfo()
    {
        miracleSingInfo.playerName = null;
        miracleSingInfo.titleName = ExlDataMgr.GetTranslation(miracleSingInfo.line.GetRowField(ExlField_Title.TitleName).ToString());
        miracleSingInfo.titleInfo = ExlDataMgr.GetTranslation(miracleSingInfo.line.GetRowField(ExlField_Title.TitleInfo).ToString());
        miracleSingInfo.titleSort = miracleSingInfo.line.GetRowField(ExlField_Title.Array).ToString();
        miracleSingInfo.Res = miracleSingInfo.line.GetRowField(ExlField_Title.Res).ToString();
        miracleSingInfo.IsOpenName = false;
        SetInfo();
    }

    /// <summary>
    /// Keeps the player fields already in miracleSingInfo and only marks the name open before
    /// redrawing.
    /// </summary>
    public void SetChangeInfo()
    {
        miracleSingInfo.IsOpenName = true;
        SetInfo();
    }

    public void SetInfo()
    {

        Icon.mainTexture = GameAssetCache.LoadTexture(miracleSingInfo.Res);

        GameDebug.Log("=== miracleSingInfo.Res====" + miracleSingInfo.Res + ",, miracleSingInfo.UploadRe==" + miracleSingInfo.UploadRes, "MyDebug=");
        // The icon first gets the local texture, then HeadImageDownAndLoadMgr receives both Res
        // and UploadRes to set the final image.
        Game.HeadImageDownAndLoadMgr.SetImage(Icon, miracleSingInfo.Res, miracleSingInfo.UploadRes);

        MiracleName.text = miracleSingInfo.titleName;
        // The player name and frame show only while the name is open. BgKuang may be unassigned,
        // so it is null-checked.
        if (miracleSingInfo.IsOpenName)
        {
            if (!PlayerName.gameObject.activeSelf)
                PlayerName.gameObject.SetActive(true);
            PlayerName.text = miracleSingInfo.playerName;

            if (BgKuang != null && !BgKuang.gameObject.activeSelf)
                BgKuang.gameObject.SetActive(true);

        }
        else
        {

            if (BgKuang != null && BgKuang.gameObject.activeSelf)
                BgKuang.gameObject.SetActive(false);

            if (PlayerName.gameObject.activeSelf)
                PlayerName.gameObject.SetActive(false);
        }

        // isOff shows the Off decoration and hides Lose, and otherwise the reverse, so exactly one
        // is active.
        if (miracleSingInfo.isOff)
        {
            if (!OffZhuangShi.activeSelf)
            {
                OffZhuangShi.SetActive(true);
            }
            if (LoseZhuangShi.activeSelf)
            {
                LoseZhuangShi.SetActive(false);
            }
        }
        else
        {
            if (OffZhuangShi.activeSelf)
            {
                OffZhuangShi.SetActive(false);
            }
            if (!LoseZhuangShi.activeSelf)
            {
                LoseZhuangShi.SetActive(true);
            }
        }
    }

    /// <summary>
    /// A role with title 1, while MiracleMgr.IsOtherInfo is 1, goes to the name change. Otherwise a
    /// closed name opens the no-player popup and an open name opens the player popup. Each popup
    /// gets this slot's info before InitInfo runs and before it is shown.
    /// </summary>
    public void OnClicks()
    {
        if (Singleton<Game>.Instance.ClientRoleInfo.title == 1 && Game.MiracleMgr.IsOtherInfo == 1)
        {
            MiracleNameUI.Single.changerName(miracleSingInfo);
        }
        else if (!miracleSingInfo.IsOpenName)
        {
            MiracleNameUI.Single.noPlayerInfo.miracleSingInfo = miracleSingInfo;
            MiracleNameUI.Single.noPlayerInfo.InitInfo();
            MiracleNameUI.Single.noPlayerInfo.gameObject.SetActive(true);
        }
        else
        {
            MiracleNameUI.Single.PlayerInfo.miracleSingInfo = miracleSingInfo;
            MiracleNameUI.Single.PlayerInfo.InitInfo();
            MiracleNameUI.Single.PlayerInfo.gameObject.SetActive(true);
        }
    }
}
