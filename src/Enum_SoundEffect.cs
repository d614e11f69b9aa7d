/// <summary>
/// 音效
/// </summary>
public enum Enum_SoundEffect
{
    /// <summary>
    /// SoundManager only logs the member's name, so renaming a member changes the logged text.
    /// </summary>
    Game_HuDun,
    Sound_Eff_CiTie,
    Sound_Eff_SpeedUp,
    Sound_Eff_EatItem,
    Sound_Eff_ChongCiEnd,
    Sound_Eff_XuanYun,
    UI_ButtonClick,
    Sound_JiaoBu,
}
