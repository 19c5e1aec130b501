/// <summary>
/// What a walker of the city (the reward helicopter) is doing: EMOVE while it flies to its next
/// spot, ESTAND while it waits at a spot.
/// </summary>
public enum EWalkStateType
{
	EMOVE = 0,
	ESTAND = 1,
}
