/// <summary>
/// Carrier states from S2CAirCraftCarrier.state. As with formations (0 to 3 at home), the states
/// below FIND_ENEMY keep the carrier in the harbour; from FIND_ENEMY on it is out at sea.
/// </summary>
public enum CV_STATE
{
	FIND_ENEMY = 4,
}
