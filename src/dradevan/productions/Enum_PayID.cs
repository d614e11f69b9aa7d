/*
 * Assigns fixed integer codes to purchase identifiers, in three numeric blocks: 0 to 11, 100 to
 * 105, and 1000 to 1005.
 */
namespace dradevan.productions
{
    public enum Enum_PayID
    {
        /// <summary>
        /// Every value is explicit, so reordering members keeps existing codes, but a new member
        /// needs an unused number.
        /// </summary>
        冲客满级 = 0,
        道具满级 = 1,
        能量瓶 = 2,
        复活大礼包 = 3,
        冲关大礼包 = 4,
        购买道具 = 5,
        终极冲客 = 6,
        冠军冲客 = 7,
        体验礼包 = 8,
        理工男礼包 = 9,
        挑战大礼包 = 10,
        碎片礼包 = 11,
        appstore_id = 100,
        com_dradevan_nsns_60 = 101,
        com_dradevan_nsns_180 = 102,
        com_dradevan_nsns_360 = 103,
        com_dradevan_nsns_600 = 104,
        com_dradevan_nsns_1280 = 105,
        item_guard = 1000,
        com_dradevan_qmzj_jb_10 = 1001,
        com_dradevan_qmzj_jb_20 = 1002,
        com_dradevan_qmzj_jb_40 = 1003,
        com_dradevan_qmzj_jb_100 = 1004,
        com_dradevan_qmzj_jb_400 = 1005,
    }
}
