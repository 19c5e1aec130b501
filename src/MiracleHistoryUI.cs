/*
 * Battle-history window for a PBRss. OnEnable registers the instance as Single, loads the row and
 * marker prefabs and subscribes InitVideo to the video-list event; InitVideoRss then requests the
 * list. When the list arrives, InitVideo builds one MiracleHistoryItem per video and attaches the
 * play marker to the last video. Rows call SetPlayPos to move the marker, and ClickPlayBt requests
 * the fight the marker sits on.
 */
using System;
using net_pb;
using UnityEngine;
using System.Collections.Generic;

public class MiracleHistoryUI : ComponentBase
{

	public static MiracleHistoryUI Single;
	public UILabel titletext;
	public UILabel titleText;
	public UILabel actionText;
	public UILabel guardText;


	public GameObject titleInfo;
	public GameObject ActionDou;
    public UITable HistoryList;
	public GameObject miraclePlay;
	public GameObject MiraclePlay;
	private GameObject miracleHistoryItem;

	private List<MiracleHistoryItem> _histotyItemList;

	public int playIndex;
	private PBRss _pb;
	public PBAttackVideo LastAttckVideo;

	private MiracleActioningUI parentUI;

	void Start()
	{

		titletext.text = ExlDataMgr.GetText (7008);
		titleText.text = ExlDataMgr.GetText (7009);
		actionText.text= ExlDataMgr.GetText (7010);
		guardText.text = ExlDataMgr.GetText (7011);
	}

	void OnEnable()
	{

		Single = this;
		miraclePlay = (GameObject)GameAssetCache.LoadPrefab("Prefabs/Miracle/MiracleHistoryPlay", false, true, true);

		miracleHistoryItem = (GameObject)GameAssetCache.LoadPrefab("Prefabs/Miracle/MiracleHistoryItem", false, true, true);

		Singleton<Game>.Instance.OnS2CMiracleVideoListEvt  += InitVideo;
		LittleLoading.Open(3);
    }

    void OnDisable()
    {

		
			Singleton<Game>.Instance.OnS2CMiracleVideoListEvt -= InitVideo;

      // Every child of HistoryList, the marker included, is hidden here, so rows start hidden at
      // the next refresh.
      for (int i = 0; i < HistoryList.transform.childCount; i++)
      {
		  HistoryList.transform.GetChild(i).gameObject.SetActive(false);
      }
     }

		public void InitVideoRss(PBRss pb =null, MiracleActioningUI parentUI = null)
		{
			_pb = pb;
			this.parentUI = parentUI;
			// pb must not be null, because its type is read here. Type 4 sends 0 as the id, and
			// any other type sends its wonderId.
			if (_pb.type == 4)
			{
				GameSendMsg.C2S_GET_WONDER_WAR_VIDEOS(0);
			}
			else
			{
				GameSendMsg.C2S_GET_WONDER_WAR_VIDEOS(_pb.wonderId);
			}
		}

	void InitVideo()
	{
		Debug.Log("Video  list  "+Game.MiracleMgr.AttackVideoList.Count);

		if (titleInfo.activeSelf)
		{
			titleInfo.SetActive(false);
		}

		if (!ActionDou.activeSelf)
		{
			ActionDou.SetActive(true);
		}

		if (Game.MiracleMgr.AttackVideoList != null && Game.MiracleMgr.AttackVideoList.Count > 0)
		{
			if (MiraclePlay == null)
			{
				// The marker is created once and reused across refreshes, and it stays hidden
				// until SetPlayPos places it.
				MiraclePlay = NGUITools.AddChild(HistoryList.gameObject, miraclePlay);
				MiraclePlay.SetActive(false);
			}

			_histotyItemList = new List<MiracleHistoryItem>();
			int index = 0;
			// Names count down as j rises. With 3 videos, index is 2999, and j values 2, 1 and 0
			// are named 2997, 2998 and 2999.
			index = (Game.MiracleMgr.AttackVideoList.Count * 1000) - 1;
			int allIndex = Game.MiracleMgr.AttackVideoList.Count - 1;

			LastAttckVideo = Game.MiracleMgr.AttackVideoList[allIndex];
			List<MiracleHistoryItem> itemList = CloneInner<MiracleHistoryItem>(HistoryList, allIndex + 1, miracleHistoryItem);
			// The loop walks from the last video to the first, so _histotyItemList holds rows in
			// reverse list order. SetItemInfo relies on LastAttckVideo having been set above.
			for (int j = allIndex; j >= 0; j--)
			{
				var item = itemList[j];
				item.SelfInfo =  Game.MiracleMgr.AttackVideoList[j];
				item.gameObject.name = (index - j).ToString();
				item.SetItemInfo(j);
				_histotyItemList.Add(item);
			}

			SetPlayPos(LastAttckVideo);

			HistoryList.RepositionLate();
		}
		else
		{
			if (!titleInfo.activeSelf)
			{
				titleInfo.SetActive(true);
			}

			if (ActionDou.activeSelf)
			{
				ActionDou.SetActive(false);
			}

			LastAttckVideo = null;
		}
	}


	public void SetPlayPos(PBAttackVideo Video)
	{
		if (_histotyItemList != null && _histotyItemList.Count > 0)
		{
			// Rows are matched by fightId, and the search stops at the first hit; with no match,
			// the marker and playIndex keep their previous values.
			for (int i = 0; i < _histotyItemList.Count; i++)
			{
				if (_histotyItemList[i].SelfInfo.fightId == Video.fightId)
				{
					MiraclePlay.transform.parent = _histotyItemList[i].gameObject.transform;
					MiraclePlay.transform.localPosition = UnityEngine.Vector3.zero;
					MiraclePlay.SetActive(true);
					playIndex = Video.fightId;
					break;
				}
			}
		}
	}


    public void ClickPlayBt()
    {
		GameSendMsg.C2SShowFight(playIndex);
		// Whether InitVideoRss received a parent window decides which battle position is recorded
		// with the PBRss.
		if (parentUI != null)
		{
			BattleRecordMgr.SetWonderRes(_pb, BattlePosition.wonderBattleAndHisTroy);
		}
		else
		{
			BattleRecordMgr.SetWonderRes(_pb, BattlePosition.None);
		}
    }

    public void CloseWindow()
    {
		WorldUIMain.Instance.CloseWindowsBase(null);
    }

}
