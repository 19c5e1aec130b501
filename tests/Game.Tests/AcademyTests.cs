/*
 * Drives the academy, the warship lab and the carrier level-up box through a GameRun. Each test
 * seeds a world with a building id and level, pushes server messages and taps the UI through
 * UICamera and CvJobs. It then advances frames so panels can open, and checks both the label text
 * and the requests the client sent. The helpers above the tests open the academy, pick a skill
 * card, open its detail and fake a server level update. Tests build on them in that order.
 */
using System.Collections.Generic;
using net_pb;
using UnityEngine;
using Xunit;

/// <summary>
/// xUnit runs the tests of one collection one after another; these share static engine state such
/// as Game's managers and WorldUIMain.Instance.
/// </summary>
[Collection("Engine")]
public class AcademyTests
{
	/// <summary>
	/// The academy (building 6, level 3) opened by a tap.
	/// </summary>
	static StrengthenAcademyUI OpenAcademy(GameRun run)
	{
		// A thousand oil and electric make the resource rows read "1,000/100", so research is not
		// held back by them.
		CvJobs.Resource(run, S2C_ActionEnumEnum.S2C_OIL_RESP, 1000);
		CvJobs.Resource(run, S2C_ActionEnumEnum.S2C_ELECTRIC_RESP, 1000);
		CvJobs.Tap(run, 6);
		// The academy panel needs a few frames after the tap before Find can see it.
		run.RunFrames(5);
		return CvJobs.Find<StrengthenAcademyUI>();
	}

	static StrengthenSkillList Card(StrengthenAcademyUI academy, int skillId)
	{
		return academy.GetSkill(skillId);
	}

	/// <summary>
	/// Two frames let the detail panel open after the click; Find gives whichever
	/// StrengthenOneSkill is in the scene.
	/// </summary>
	static StrengthenOneSkill OpenSkill(GameRun run, StrengthenSkillList card)
	{
		UICamera.Click(card.gameObject);
		run.RunFrames(2);
		return CvJobs.Find<StrengthenOneSkill>();
	}

	/// <summary>
	/// Stands in for the server's answer after a research ends: key is the skill id, value its new
	/// level.
	/// </summary>
	static void SkillLevel(GameRun run, int skillId, int level)
	{
		PBIntKeyValue update = new PBIntKeyValue();
		update.key = skillId;
		update.value = level;
		run.Push(S2C_ActionEnumEnum.S2C_RESEARCH_SKILL_UPDATE, update);
	}

	[Fact]
	public void TheAcademyListsItsSkillsWithLevelsAndCosts()
	{
		// World with building 6 at level 3 and no extra server answers.
		using (GameRun run = new GameRun(CvJobs.World(null, 6, 3)))
		{
			StrengthenAcademyUI academy = OpenAcademy(run);
			StrengthenSkillList card = Card(academy, 1);
			Assert.Equal("Skill 1 name", card.NameLabel.text);
			// Current level over top level.
			Assert.Equal("0/3", card.LevelLabel.text);
			Assert.False(card.LockObj.activeSelf);

			StrengthenOneSkill one = OpenSkill(run, card);
			Assert.Equal("Skill 1 name (0/3)", one.TitleLabel.text);
			Assert.Equal("Boost 101 name 100", one.NextBonusLabel.text);
			Assert.Equal("00:01:00", one.TimeLabel.text);
			Assert.Equal("6", one.GoldLabel.text);
			Assert.Equal("Building 6 name Lv.1", one.Requires[0].nameLabel.text);
			Assert.Equal("1,000/100", one.Requires[1].nameLabel.text);
			Assert.Equal("1,000/100", one.Requires[2].nameLabel.text);
			// The fourth requirement row stays hidden while no research queue is running; in the
			// queue test it shows.
			Assert.False(one.Requires[3].gameObject.activeSelf);
			Assert.True(one.ResearchBtn.isEnabled);

			// The third tab shows the academy's next level and what it needs.
			UICamera.Click(academy.Buttons[2]);
			Assert.False(academy.DevelopSkillPanel.gameObject.activeSelf);
			BuildingUpItemList up = academy.UpPanel.GetComponentInChildren<BuildingUpItemList>();
			Assert.Equal("Building 1 name Lv.3", up.TopRequireGrid.GetComponentInChildren<CityBUildingRequireItemMgr>().NameLabel.text);
		}
	}

	[Fact]
	public void ASkillIsResearchedThroughTheQueueAndUnlocksTheNext()
	{
		// The second answer to request 10308 is a PBQueueTimeInfo whose endTime lies far ahead, so
		// the queue the research waits on stays busy for the whole test.
		string world = CvJobs.World("{'10308': [ {'id': 10309}, {'id': 10202, 'type': 'PBQueueTimeInfo', 'body': {'type': 2, 'index': 1, 'beginTime': 1, 'endTime': 99999999999999, 'args': {'values': ['1', '1', '1']}}} ]}", 6, 3);
		using (GameRun run = new GameRun(world))
		{
			StrengthenAcademyUI academy = OpenAcademy(run);
			UICamera.Click(academy.Buttons[0]);
			run.RunFrames(3);
			// Skill 2 asks for skill 1 at level 1 first: the row's go-to lights skill 1 on its tab.
			Assert.True(Card(academy, 2).LockObj.activeSelf);
			StrengthenOneSkill locked = OpenSkill(run, Card(academy, 2));
			// The locked skill's second requirement row has a go-to button that switches to the
			// skill panel and highlights the required skill.
			UICamera.Click(locked.Requires[1].getMoreBtn);
			Assert.True(academy.DevelopSkillPanel.gameObject.activeSelf);
			Assert.True(Card(academy, 1).Effect.activeSelf);
			Assert.True(run.RunUntil(() => !locked.gameObject.activeInHierarchy));
			// A press on the box panel clears that highlight.
			CvJobs.Press(academy.BoxPanel, true);
			Assert.False(Card(academy, 1).Effect.activeSelf);
			UICamera.Click(academy.Buttons[1]);
			UICamera.Click(OpenSkill(run, Card(academy, 1)).ResearchBtn.gameObject);
			run.RunUntil(() => Game.QueTimeMgr.GetQueueTimeInfo(QueueTimeType.QUEUE_SCIENCE) != null);
			PBIntKeyValue sent = run.Request<PBIntKeyValue>(C2S_ActionEnumEnum.C2S_RESEARCH_SKILL_UPDATE);
			Assert.Equal(1, sent.key);
			// Value 0 marks a research started through the queue; the gold test below sends 1 for
			// the same skill.
			Assert.Equal(0, sent.value);

			// While the queue runs a second research waits; gold can still finish one.
			StrengthenOneSkill one = OpenSkill(run, Card(academy, 1));
			Assert.False(one.ResearchBtn.isEnabled);
			Assert.True(one.Requires[3].gameObject.activeSelf);
			Assert.True(one.GoldBtn.isEnabled);
			// Click returns false on a disabled button, so the request count stays at one.
			Assert.False(UICamera.Click(one.ResearchBtn.gameObject));
			Assert.Equal(1, CvJobs.Count(run, C2S_ActionEnumEnum.C2S_RESEARCH_SKILL_UPDATE));

			// The pushed level updates the open card's label at once; the lock on skill 2 is only
			// rechecked when its tab is shown again.
			SkillLevel(run, 1, 1);
			Assert.Equal("1/3", Card(academy, 1).LevelLabel.text);
			UICamera.Click(academy.Buttons[0]);
			run.RunFrames(3);
			Assert.False(Card(academy, 2).LockObj.activeSelf);
		}
	}

	[Fact]
	public void ASkillsResearchIsFinishedForGoldAndRefusedWithoutIt()
	{
		using (GameRun run = new GameRun(CvJobs.World(null, 6, 3)))
		{
			List<int> tips = CvJobs.Tips();
			StrengthenOneSkill one = OpenSkill(run, Card(OpenAcademy(run), 1));
			Assert.Equal("6", one.GoldLabel.text);
			// Five gold is below the cost of 6: a tip is shown and no request goes out.
			CvJobs.Resource(run, S2C_ActionEnumEnum.S2C_GOLD_RESP, 5);
			UICamera.Click(one.GoldBtn.gameObject);
			Assert.Contains(-10100, tips);
			Assert.False(run.Sent(C2S_ActionEnumEnum.C2S_RESEARCH_SKILL_UPDATE));

			// Gold equal to the cost is enough.
			CvJobs.Resource(run, S2C_ActionEnumEnum.S2C_GOLD_RESP, 6);
			UICamera.Click(one.GoldBtn.gameObject);
			PBIntKeyValue sent = run.Request<PBIntKeyValue>(C2S_ActionEnumEnum.C2S_RESEARCH_SKILL_UPDATE);
			Assert.Equal(1, sent.key);
			Assert.Equal(1, sent.value);
		}
	}

	[Fact]
	public void ASkillAtItsTopLevelShowsItsFullCard()
	{
		using (GameRun run = new GameRun(CvJobs.World(null, 6, 3)))
		{
			StrengthenAcademyUI academy = OpenAcademy(run);
			// At its top level (3 of 3) a card opens StrengthenFullSkill rather than
			// StrengthenOneSkill.
			SkillLevel(run, 1, 3);
			UICamera.Click(Card(academy, 1).gameObject);
			run.RunFrames(2);
			StrengthenFullSkill full = CvJobs.Find<StrengthenFullSkill>();
			Assert.Equal("Skill 1 name (3/3)", full.Title.text);
			// At level 3 the bonus reads 300, where the next-level line at level 0 read 100.
			Assert.Equal("Boost 101 name 300", full.ThisRank.text);
			CvJobs.Press(full.Icon.gameObject, true);
			Assert.Equal("Skill 1 tips", CvJobs.PressTip());
			CvJobs.Press(full.Icon.gameObject, false);
			Assert.Null(CvJobs.PressTip());
			Assert.Null(CvJobs.Find<StrengthenOneSkill>());
			UICamera.Click(full.transform.Find("CloseBtn").gameObject);
			// RunUntil returns true once the condition holds, here when the full card has closed
			// itself.
			Assert.True(run.RunUntil(() => !full.gameObject.activeInHierarchy));
			Assert.True(academy.gameObject.activeInHierarchy);
		}
	}

	[Fact]
	public void TheWarshipLabShowsAShipsWeaponsAndTheirUnlock()
	{
		using (GameRun run = new GameRun(CvJobs.World(null, 20, 3)))
		{
			CvJobs.Tap(run, 20);
			run.RunFrames(10);
			WarshipAcademyUI lab = CvJobs.Find<WarshipAcademyUI>();
			WarshipSkillList ship = lab.ShipGrid.GetComponentInChildren<WarshipSkillList>();
			Assert.Equal("Ship 101 unlock name", ship.WarshipName.text);
			// The lock sign stays until the server pushes an unlock.
			Assert.True(ship.Suo.activeSelf);
			Assert.Equal("Ship 101 name", lab.WeaponPanel.ShipNameLabel.text);
			WarshipWeapon weapon = lab.WeaponPanel.WeaponGrid.GetComponentInChildren<WarshipWeapon>();
			Assert.Equal("0/5", weapon.WeaponPatchNumLab.text);
			// A weapon not yet unlocked is drawn black with its piece count.
			Assert.Equal(Color.black, weapon.WeaponIcon.color);

			CvJobs.Item(run, 80001, 3);
			Assert.Equal("3/5", weapon.WeaponPatchNumLab.text);
			PBInt unlock = new PBInt();
			unlock.value = 1;
			// Unlock value 1 opens the ship and value 2 its weapon; the weapon item is looked up
			// again before its colour is checked.
			run.Push(S2C_ActionEnumEnum.S2C_RESEARCH_UNLOCK_UPDATE, unlock);
			Assert.False(ship.Suo.activeSelf);
			unlock.value = 2;
			run.Push(S2C_ActionEnumEnum.S2C_RESEARCH_UNLOCK_UPDATE, unlock);
			weapon = lab.WeaponPanel.WeaponGrid.GetComponentInChildren<WarshipWeapon>();
			Assert.Equal(Color.white, weapon.WeaponIcon.color);
			Assert.False(weapon.WeaponPatchNumLab.gameObject.activeSelf);
		}
	}

	[Fact]
	public void TheLevelUpBoxShowsEachCarriersNewLevelOldestFirst()
	{
		using (GameRun run = new GameRun())
		{
			// The last argument is each carrier's current level: carrier 7 starts at 3 and carrier
			// 8 at 1.
			CvJobs.Carriers(run, CvJobs.Carrier(7, 10001, 2, 3), CvJobs.Carrier(8, 10002, 3, 1));
			PBIntKeyValue level = new PBIntKeyValue();
			// The same level again is no rise: no box.
			level.key = 7;
			level.value = 3;
			// Level 3 again for carrier 7 is no rise, so no box opens.
			run.Push(S2C_ActionEnumEnum.S2C_AIRCRAFTCARRIER_LEVEL_RESP, level);
			Assert.Null(CvJobs.Find<HeroLevelUpBox>());

			// A rise while a screen is open waits in the queue.
			CvJobs.Tap(run, 1);
			level.value = 4;
			// The manager takes the new level at once, even though the box waits while a screen is
			// open.
			run.Push(S2C_ActionEnumEnum.S2C_AIRCRAFTCARRIER_LEVEL_RESP, level);
			Assert.Null(CvJobs.Find<HeroLevelUpBox>());
			Assert.Equal(4, Game.CVMgr.GetCVInfoByProduceId(7).level);
			WorldUIMain.Instance.CloseAllUIPanel();
			run.RunFrames(5);

			level.key = 8;
			level.value = 2;
			run.Push(S2C_ActionEnumEnum.S2C_AIRCRAFTCARRIER_LEVEL_RESP, level);
			// The queued rise of carrier 7 shows first, before the later rise of carrier 8.
			HeroLevelUpBox box = CvJobs.Find<HeroLevelUpBox>();
			Assert.Equal("[CEE9FF]CV 10001 name[-] [FD9530]Lv.4[-] ", box.CVTitle.text);
			// Gains shown for carrier 7's rise from level 3 to 4.
			Assert.Equal("+1", box.HeroSkillPoint.text);
			Assert.Equal("+100", box.Health.text);
			Assert.Equal("+10", box.Defend.text);

			UICamera.Click(box.transform.Find("CloseBtn").gameObject);
			run.RunFrames(5);
			box = CvJobs.Find<HeroLevelUpBox>();
			Assert.Equal("[CEE9FF]CV 10002 name[-] [FD9530]Lv.2[-] ", box.CVTitle.text);
			// The skill point button opens that carrier's skill panel.
			UICamera.Click(box.transform.Find("SkillPointBtn").gameObject);
			Assert.Equal("CV 10002 name", CvJobs.Find<CVSkillPanel>().TitleLabel.text);
		}
	}
}
