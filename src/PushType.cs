/// <summary>
/// Kinds of push notification the player switches on or off; each value is the PushGroup of its
/// PushType table row and the Game.RoleData key holding its PushNotificationState.
/// </summary>
public enum PushType
{
    MINING = 201,
    BUILD_SHIP = 202,
    STUDY = 203,
    BUILD_DEFENSE = 204,
    BUILD_STRUCTURES = 205,
    CALL_SHIP = 206,
    ENERGY_RECOVERY = 207,
}
