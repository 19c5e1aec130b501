/// <summary>
/// Values of the server's enums as the messages carry them. Mission states (S2CMissionInfo.state):
/// accepted 0, can be claimed 1 (what ClientControlMgr reports for a quest the client finishes),
/// rewarded 2.
/// </summary>
public class ProtoEnumValueConvert
{
    public const int MissionState_Accepted = 0;
    public const int MissionState_Rewarded = 2;
}
