/// <summary>
/// Whether a kind of push is wanted (the Game.RoleData value of a PushType key): 0 not wanted,
/// 1 not set, which counts as wanted.
/// </summary>
public enum PushNotificationState
{
    STATE_NO_NEED_PUSH = 0,
    STATE_PUSH_NOT_SET = 1,
}
