/// <summary>
/// 无敌（护盾）状态
/// </summary>
public enum Enum_PlayerWuDiState
{
    None,
    Start,
    End,
}
