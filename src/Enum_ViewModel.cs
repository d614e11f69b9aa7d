/// <summary>
/// 视角模式：普通跑酷、幻境
/// </summary>
public enum Enum_ViewModel
{
    Normal,
    HuanJing,
}
