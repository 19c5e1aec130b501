/// <summary>
/// Build kinds as GamePlayerConfig.ClientEnvironment holds them: a debug build shares the value of
/// EClientEnvironment.EDevelop and a small-package release that of ETest.
/// </summary>
public class ClientEnvironmentType
{
    public const int DebugVersion = (int)GamePlayerConfig.EClientEnvironment.EDevelop;
    public const int SmallBagRelease = (int)GamePlayerConfig.EClientEnvironment.ETest;
}
