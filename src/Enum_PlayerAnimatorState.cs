/// <summary>
/// 动画状态机的 iAnimatorState 值（0、17、22 为跑动）
/// </summary>
public enum Enum_PlayerAnimatorState
{
    /// <summary>
    /// The numbers are not contiguous: 13 to 16 and 18 to 21 have no member, so stepping through
    /// values by counting fails.
    /// </summary>
    sprint = 0,
    idle = 1,
    heroShow = 2,
    JieLi = 3,
    idle_qing = 4,
    skillShow = 5,
    attack_Huanjing = 6,
    jump = 7,
    slide = 8,
    dead = 9,
    deadCircle = 10,
    failCircle = 11,
    sprint_ShengDong = 12,
    sprint_qing = 17,
    sprint_speedup = 22,
}
