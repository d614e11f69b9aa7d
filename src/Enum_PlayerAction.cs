/// <summary>
/// 玩家动作
/// </summary>
public enum Enum_PlayerAction
{
    MoveLeft,
    MoveRight,
    Jump,
    Slide,
}
