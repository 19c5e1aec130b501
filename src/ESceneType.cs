/// <summary>
/// Scene the player is in (Game.SceneType).
/// </summary>
public enum ESceneType
{
    ECity = 0,
}
