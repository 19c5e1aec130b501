/// <summary>
/// Constants the server and client agree on. QUEUETIME_TYPE_ARCHITURE is the building upgrade
/// queue type of PBQueueTimeInfo (QueueTimeType.QUEUE_BUILDING).
/// </summary>
public class ConfigArgsDefineBase
{
	public const int QUEUETIME_TYPE_ARCHITURE = (int)QueueTimeType.QUEUE_BUILDING;
}
