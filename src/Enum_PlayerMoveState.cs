/// <summary>
/// 角色移动状态
/// </summary>
public enum Enum_PlayerMoveState
{
    none,
    sprint,
}
