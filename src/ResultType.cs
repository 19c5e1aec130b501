/// <summary>
/// What an Unlock row (UnlockType) opens: a ship class or a ship weapon (its SorWID names which).
/// </summary>
public enum ResultType
{
	RESULT_UNLOCK_SHIP = 1,
	RESULT_UNLOCK_WEAPON = 2,
}
