/// <summary>
/// UI 弹幕特效（名字即预设名）
/// </summary>
public enum Enum_Effect_DanMu_UI
{
    Eff_DanMu_Center_XuLiwancheng,
    Eff_DanMu_hudun,
    Eff_DanMu_jinbi,
    Eff_DanMu_nengliang,
    Eff_DanMu_xifu,
}
