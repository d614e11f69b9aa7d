/// <summary>
/// 关卡模式
/// </summary>
public enum Enum_StageMode
{
    普通模式,
    答题模式,
}
