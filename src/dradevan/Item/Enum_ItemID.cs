/*
 * Item IDs with explicit numbers 0–10. CountTools.UM_UseItem reports the member name, so renaming
 * a member changes the reported name.
 */
namespace dradevan.Item
{
    /// <summary>
    /// 道具编号：值为道具表第 10 列，名字为第 7 列
    /// </summary>
    public enum Enum_ItemID
    {
        Revive = 0,
        Revive_2 = 1,
        xiaozuanshi = 2,
        LiBao_NengLiangPing = 3,
        HuDun = 4,
        CiTie = 5,
        JinBiShuangBei = 6,
        NengLiangShuangBei = 7,
        JiaSu = 8,
        ChongCi = 9,
        ShiJian = 10,
    }
}
