/*
 * Each wrapper converts its arguments into what one GA method takes and passes them on. Item and
 * event IDs go by enum name, and stage numbers go as decimal text.
 */
using Umeng;
using dradevan.Item;

namespace dradevan.Tools
{
    /// <summary>
    /// 友盟统计
    /// </summary>
    public static class CountTools
    {
        public enum Enum_UM_EventID
        {
            Event_QuitStage,
        }

        public static void UM_EarnCoin(int num, GA.BonusSource source)
        {
            GA.Bonus(num, source);
        }

        public static void UM_UseItem(Enum_ItemID item, int num, int price)
        {
            // For example, Enum_ItemID.HuDun is sent as "HuDun", not as 4.
            GA.Use(item.ToString(), num, price);
        }

        public static void UM_StageFail(int stage)
        {
            GA.FailLevel(stage.ToString());
        }

        public static void UM_StageStart(int stage)
        {
            GA.StartLevel(stage.ToString());
        }

        public static void UM_Event_QuitStage(Enum_UM_EventID eventID)
        {
            GA.Event(eventID.ToString());
        }
    }
}
