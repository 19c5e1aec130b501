/// <summary>
/// Ids of GameConfig rows that the code names instead of writing the number.
/// </summary>
public enum GameConfigType
{
    PirateWanted = 75,      //通缉海盗：Arg1 CV工厂底座等级，Arg2 每个格子解锁的底座等级
}
