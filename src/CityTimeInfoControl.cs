using System.Collections.Generic;
using net_pb;

/// <summary>
/// Helpers over the role's timed queues for the city's time displays.
/// </summary>
public class CityTimeInfoControl
{
	/// <summary>
	/// The queue that ends first (smallest endTime); null for an empty or null list.
	/// </summary>
	public static PBQueueTimeInfo NumSortTime(List<PBQueueTimeInfo> queues)
	{
		PBQueueTimeInfo first = null;
		if (queues == null)
		{
			return null;
		}
		foreach (PBQueueTimeInfo info in queues)
		{
			if (first == null || info.endTime < first.endTime)
			{
				first = info;
			}
		}
		return first;
	}
}
