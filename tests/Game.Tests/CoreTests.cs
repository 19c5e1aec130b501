/*
 * Checks the tip box, the confirmation box, the countdown formats and the timed boost notices. Two
 * tests start a program run with GameRun and drive it with pushed server messages and clicks; the
 * confirmation box runs on a reset engine under a bare parent object.
 */
using System;
using UnityEngine;
using Xunit;

[Collection("Engine")]
public class CoreTests
{
	[Fact]
	public void PushMessageShowsTheTextOfItsCodeInTheTipBox()
	{
		using (GameRun run = new GameRun())
		{
			Singleton<MessageTotalMgr>.Instance.PushMessage(1);

			TipsMgr tip = UnityEngine.Object.FindObjectOfType<UIMainMgr>().GetComponentInChildren<TipsMgr>();
			Assert.NotNull(tip);
			Assert.Equal(ExlDataMgr.GetText(1), tip.TipLabel.text);
			Assert.True(tip.gameObject.activeSelf);
		}
	}

	[Fact]
	public void MessageCaseRunsOnOKForOKAndNotForCancel()
	{
		Engine.Reset();
		GameObject parent = new GameObject("Parent");
		int okCalls = 0;
		object okArg = null;

		MessageCase box = new MessageCase();
		box.Show("Leave?", parent, delegate (object o) { okCalls++; okArg = o; }, null, "yes");
		// The shown box is the parent's newest child, so its Cancel button is looked up there.
		UICamera.Click(parent.transform.GetChild(parent.transform.childCount - 1).Find("CancelBtn").gameObject);
		Engine.RunFrame();
		Assert.Equal(0, okCalls);
		// After Cancel and one frame the box is gone and the OK action never ran.
		Assert.Equal(0, parent.transform.childCount);

		box.Show("Leave?", parent, delegate (object o) { okCalls++; okArg = o; }, null, "yes");
		UICamera.Click(parent.transform.GetChild(parent.transform.childCount - 1).Find("OKBtn").gameObject);
		Assert.Equal(1, okCalls);
		Assert.Equal("yes", okArg);
	}

	[Fact]
	public void DateTimeExtendFormatsCountdowns()
	{
		Assert.Equal("01:02:05", DateTimeExtend.ToSmartTimeFormatString(3725));
		// 93784 s is 1 day (86400) plus 7384 s, or 2 h 3 min 4 s; the hour format below keeps the
		// day as 26 hours.
		Assert.Equal("1d 02:03:04", DateTimeExtend.ToSmartTimeFormatString(93784));
		Assert.Equal("26:03:04", DateTimeExtend.ToHourMinuteSecondString(93784));
		// A negative count of seconds shows as zeros.
		Assert.Equal("00:00:00", DateTimeExtend.ToHourMinuteSecondString(-5));
	}

	[Fact]
	public void ATimedBoostOpeningAndEndingIsToldInTheTipBox()
	{
		using (GameRun run = new GameRun())
		{
			GameRun.WithMessages(shown =>
			{
				net_pb.PBBoostsLimitCount boost = new net_pb.PBBoostsLimitCount();
				boost.id = 7;
				boost.show_msg = 1;
				// The end time is 600 s after the server time, which is divided by 1000 to get
				// seconds.
				boost.end_time = (int)(Game.GetServerTimeSeconds() / 1000) + 600;
				run.Push(S2C_ActionEnumEnum.S2C_LIMIT_BOOSTS_RESP, boost);
				// The same boost pushed again with an end time of 0 brings the second message id,
				// 316.
				boost.end_time = 0;
				run.Push(S2C_ActionEnumEnum.S2C_LIMIT_BOOSTS_RESP, boost);
				Assert.Equal(new System.Collections.Generic.List<int> { 315, 316 }, shown);
			});
			// The tip box holds the text of the last message, the boost's end.
			Assert.Equal("Boost ended", WorldUIMain.Instance.transform.parent.GetComponentInChildren<TipsMgr>().TipLabel.text);
		}
	}
}
