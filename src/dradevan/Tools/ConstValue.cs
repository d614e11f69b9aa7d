/*
 * Static fields shared across scenes hold game-wide state: stage mode, settlement and revive
 * flags, NGUI colour tags, and the start time used for play duration. GetBuffData maps item
 * effects to buff durations in seconds.
 */
using System;
using dradevan.Item;

namespace dradevan.Tools
{
    /// <summary>
    /// 全局常量与状态
    /// </summary>
    public static class ConstValue
    {
        /// <summary>
        /// 是否复活后重新进入
        /// </summary>
        public static bool isReviveState = false;

        private static Enum_StageMode stageMode = Enum_StageMode.普通模式;
        public static Enum_StageMode attrStageMode
        {
            get { return stageMode; }
            set { stageMode = value; }
        }

        /// <summary>
        /// NGUI colour prefixes. Text coloured this way is closed with [-], as PopupLabelBLL does.
        /// </summary>
        public static string strColor_yellow = "[ffff00]";
        public static string strColor_red = "[ff0000]";
        public static string strColor_green = "[00ff00]";

        /// <summary>
        /// 是否胜利或失败的结算
        /// </summary>
        public static bool isWinOrFail = false;

        /// <summary>
        /// 游戏开始的时间（计算已玩时长）
        /// </summary>
        public static DateTime dateTimeGame = DateTime.Now;
        /// <summary>
        /// Reset to 0 together with dateTimeGame by Times_CS.SetGameTime.
        /// </summary>
        public static int AddDays = 0;

        public static bool isYuanDiFuHuo = false;
        public static bool isEndless = false;
        public static bool isScreenTouch = true;
        public static bool isHave_ZengSong = true;

        /// <summary>
        /// 道具的持续时间（秒）
        /// </summary>
        public static float GetBuffData(Enum_ItemSingleEffect effect)
        {
            // WuDi gives 5, CiTie 6, both doubling effects 8 and ShiJian 10. Every other effect,
            // None included, gives 0.
            switch (effect)
            {
                case Enum_ItemSingleEffect.WuDi:
                    return 5f;
                case Enum_ItemSingleEffect.CiTie:
                    return 6f;
                case Enum_ItemSingleEffect.JinBiShuangBei:
                    return 8f;
                case Enum_ItemSingleEffect.DoubleEnergy:
                    return 8f;
                case Enum_ItemSingleEffect.ShiJian:
                    return 10f;
            }
            return 0f;
        }
    }
}
