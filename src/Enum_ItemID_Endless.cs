/// <summary>
/// 无尽模式选取的道具
/// </summary>
public enum Enum_ItemID_Endless
{
    None,
}
