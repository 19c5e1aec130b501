using net_pb;
using Xunit;

[Collection("Engine")]
public class StartTests
{
	[Fact]
	public void ThePlayerLogsInThroughTheServerAndEntersTheGame()
	{
		using (GameRun run = new GameRun())
		{
			Assert.Equal("CityScene", Singleton<LoadingMgr>.Instance.NextScene);
			Assert.NotNull(WorldUIMain.Instance);
			Assert.Equal(5001, Singleton<Game>.Instance.ClientRoleInfo.role_id);
			Assert.Equal(1001, Singleton<Game>.Instance._UserID);
			Assert.Equal("token-1001", run.Request<PBLongStringKeyValue>(C2S_ActionEnumEnum.C2S_CREATE_SESSION).value);
			// The loading made each city prefab: the next load of the city skips that step.
			Assert.True(Singleton<Game>.Instance.LoadObjectForCityScence);
		}
	}
}
