/*
 * Effect applied by an ItemTrigger. ConstValue.GetBuffData gives durations for five members and 0
 * for all others, None included.
 */
namespace dradevan.Item
{
    /// <summary>
    /// 道具的单一效果
    /// </summary>
    public enum Enum_ItemSingleEffect
    {
        None,
        WuDi,
        AddSpeed,
        CiTie,
        JinBiShuangBei,
        DoubleEnergy,
        EnterHuanJing,
        StageItem_KuangNu,
        SkillBuff,
        ChargeRunning,
        ShiJian,
        PowerUp,
        XuanYun,
    }
}
