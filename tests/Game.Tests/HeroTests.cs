/*
 * Opens the hero screen from the role screen after two carriers are set up. It checks the
 * carrier's name, Lv.4 and the skill points on that screen. It also checks that the skill panel
 * opens from it, and that closing the hero screen leaves the role screen open. A logged engine
 * exception fails the test.
 */
using UnityEngine;
using Xunit;

[Collection("Engine")]
public class HeroTests
{
	[Fact]
	public void TheRoleScreensHeroButtonShowsTheLeadCarriersLevelAndOpensItsSkills()
	{
		using (GameRun run = new GameRun())
		{
			// The list is cleared so that only exceptions from this run are counted.
			Engine.Exceptions.Clear();
			CvJobs.Carriers(run, CvJobs.Carrier(8, 10001, 2, 3), CvJobs.Carrier(7, 10001, 2, 4));
			RoleAttrbute role = RoleTests.OpenRole(run);
			UICamera.Click(role.transform.Find("MyHeroBtn").gameObject);
			run.RunFrames(3);
			HeroUI hero = CvJobs.Find<HeroUI>();
			Assert.Equal("[CEE9FF]" + ExlField_CVData.GetName(10001) + "[-] [FD9530]Lv.4[-] ", hero.CVTitle.text);
			Assert.Equal("2", hero.HeroSkillPoint.text);

			UICamera.Click(hero.transform.Find("SkillPointBtn").gameObject);
			Assert.Equal("Strengthen 2", CvJobs.Find<CVSkillPanel>().SkillPointLabel.text);
			UICamera.Click(CvJobs.Find<CVSkillPanel>().transform.Find("CloseBtn").gameObject);
			UICamera.Click(hero.transform.Find("CloseBtn").gameObject);
			Assert.True(run.RunUntil(() => !hero.gameObject.activeInHierarchy));
			Assert.True(role.gameObject.activeInHierarchy);
			Assert.Empty(Engine.Exceptions);
		}
	}
}
