using System;
using UnityEngine;

/// <summary>
/// One card of the activity carousel (the big block and its line item carry the same one): a world
/// boss, a daily event or the cross-server war, with its title and a live countdown. Times are in
/// the events' clock, hours or seconds into the week (Game.ActivityMgr). Clicking an event opens
/// its detail and asks the server for its info; clicking the cross-server card opens the war.
/// </summary>
public class ActivityBlock : MonoBehaviour
{
	public UILabel TitleLabel;
	public UILabel TypeLabel;
	public UILabel CountDownLabel;
	public UITexture Icon;

	[HideInInspector]
	public int ItemIndex;

	private const int KindBoss = 1;
	private const int KindEvent = 2;
	private const int KindCross = 3;
	private const int WeekSeconds = 7 * 24 * 3600;

	private int Kind;
	private ExlRow Line;
	private int EventObjType;
	private bool IsStart;
	private double CountDown;
	private string Title = string.Empty;
	private string CountDownTitle = string.Empty;

	private Color green = new Color((float)155 / (float)255, (float)1, (float)124 / (float)255, 1);
	private Color red = new Color((float)1, (float)83 / (float)255, (float)83 / (float)255, 1);

	void Update()
	{
		if (Kind == KindCross)
		{
			CountDown = Game.CrossServerMgr.CountDowm;
			ShowCountDown();
			return;
		}
		if (CountDown > 0)
		{
			CountDown -= RealTime.deltaTime;
			if (CountDown < 0)
			{
				CountDown = 0;
			}
			ShowCountDown();
		}
	}

	/// <summary>
	/// A boss of the WorldBoss table. starttime and endtime are hours into the week, addtime the
	/// seconds added to the end, thistime the hour of the week now: a boss not started counts down
	/// to its start, an open one to its end, an ended one shows no countdown.
	/// </summary>
	public void InitBossItem(ExlRow line, BossState state, int starttime, int endtime, float addtime, float thistime, int index, int itemIndex)
	{
		Kind = KindBoss;
		Line = line;
		ItemIndex = itemIndex;
		gameObject.name = (1000 + itemIndex).ToString();
		Title = ExlDataMgr.GetTranslation(line.GetRowField(ExlField_WorldBoss.BossName).ToString());
		TitleLabel.text = Title;
		TypeLabel.text = ExlDataMgr.GetText(2000361);
		Icon.mainTexture = GameAssetCache.LoadTexture("Textures/NewCommonIcons/HDTB-BOSS", true, true, true, true, true);
		float hours = 0;
		if (state == BossState.UnStart)
		{
			IsStart = false;
			CountDownTitle = ExlDataMgr.GetText(2698);
			hours = starttime - thistime;
		}
		else if (state == BossState.BossState_open)
		{
			IsStart = true;
			CountDownTitle = ExlDataMgr.GetText(2699);
			hours = endtime + addtime / 3600f - thistime;
		}
		else
		{
			IsStart = false;
			CountDownTitle = ExlDataMgr.GetText(2000422);
			CountDown = 0;
			CountDownLabel.text = CountDownTitle;
			CountDownLabel.color = red;
			return;
		}
		// A time already past this week is next week's.
		if (hours < 0)
		{
			hours += 168f;
		}
		CountDown = hours * 3600f;
		ShowCountDown();
	}

	/// <summary>
	/// A daily event of kind type (1 to 3): endtime is seconds into the week at which the shown
	/// phase ends, its start for one not started, its end for one running.
	/// </summary>
	public void InitActivity(int type, ExlRow line, bool started, int endtime, int eventType, int itemIndex)
	{
		Kind = KindEvent;
		Line = line;
		EventObjType = type;
		IsStart = started;
		ItemIndex = itemIndex;
		gameObject.name = (1000 + itemIndex).ToString();
		Title = ExlField_EventInfo.GetEventTypeName(type, eventType);
		if (Title == string.Empty)
		{
			Title = ExlDataMgr.GetText(1725);
		}
		TitleLabel.text = Title;
		if (type == 1)
		{
			TypeLabel.text = ExlDataMgr.GetText(2704);
		}
		else if (type == 2)
		{
			TypeLabel.text = ExlDataMgr.GetText(2701);
		}
		else
		{
			TypeLabel.text = ExlDataMgr.GetText(2702);
		}
		Icon.mainTexture = GameAssetCache.LoadTexture(line.GetRowField(ExlField_Event.Icon).ToString(), true, true, true, true, true);
		CountDownTitle = ExlDataMgr.GetText(started ? 2699 : 2698);
		CountDown = endtime - Game.ActivityMgr.GetTime(0);
		// The next event may be the first one of next week.
		if (CountDown < 0)
		{
			CountDown += WeekSeconds;
		}
		ShowCountDown();
	}

	/// <summary>
	/// The cross-server war: its phase and countdown come from CrossServerMgr.
	/// </summary>
	public void InitCrossItem(int itemIndex)
	{
		Kind = KindCross;
		Line = null;
		ItemIndex = itemIndex;
		gameObject.name = (1000 + itemIndex).ToString();
		Title = ExlDataMgr.GetText(2703);
		TitleLabel.text = Title;
		TypeLabel.text = Title;
		MeleeActivityEnum state = Game.CrossServerMgr.CrossState;
		IsStart = state == MeleeActivityEnum.Start;
		if (state == MeleeActivityEnum.show)
		{
			CountDownTitle = ExlDataMgr.GetText(2698);
		}
		else if (state == MeleeActivityEnum.Start)
		{
			CountDownTitle = ExlDataMgr.GetText(2699);
		}
		else if (state == MeleeActivityEnum.End)
		{
			CountDownTitle = ExlDataMgr.GetText(2000422);
		}
		else
		{
			CountDownTitle = ExlDataMgr.GetText(2000423);
		}
		CountDown = Game.CrossServerMgr.CountDowm;
		ShowCountDown();
	}

	public string GetActivityTitle()
	{
		return Title;
	}

	private void ShowCountDown()
	{
		if (Kind == KindCross && (Game.CrossServerMgr.CrossState == MeleeActivityEnum.Closed || Game.CrossServerMgr.CrossState == MeleeActivityEnum.Unshow))
		{
			CountDownLabel.text = CountDownTitle;
		}
		else
		{
			CountDownLabel.text = CountDownTitle + DateTimeExtend.ToSmartTimeFormatString((int)CountDown);
		}
		CountDownLabel.color = IsStart ? green : red;
	}

	void OnClick()
	{
		if (Kind == KindCross)
		{
			Game.CrossServerMgr.OpenCrossServerUI(false);
			return;
		}
		if (Kind != KindEvent || Line == null)
		{
			return;
		}
		// Alliance events need an alliance: a player without one is asked to join instead.
		if (EventObjType == 3 && Game.AlliancesMgr.AllianceState == false)
		{
			GameObject go = (GameObject)GameAssetCache.LoadPrefab("Prefabs/Alliance/AllianceJoinTipUI");
			NGUITools.AddChild(WorldUIMain.Instance.CenterCityUI, go);
			return;
		}
		ComponentBase detailUI = WorldUIMain.Instance.OpenCommonUIPanelBase("Prefabs/Activity/ActivityDetail");
		if (detailUI == null)
		{
			return;
		}
		(detailUI as ActivityDetail).Init(Line, IsStart, CountDown, EventObjType, Title, null);
		GameSendMsg.C2SEventInfo(EventObjType);
	}
}
