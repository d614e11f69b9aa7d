/// <summary>
/// 角色跑动速度状态
/// </summary>
public enum Enum_PlayerSpeedState
{
    nomove,
    normal,
    speedUp,
    powerUp,
    speedDowning,
}
