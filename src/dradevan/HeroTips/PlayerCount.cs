/*
 * Counts the player's skill uses in this run. Each use is also added as one ShiFangJiNeng count to
 * the global mission data, followed by a PlayerAction achievement check.
 */
namespace dradevan.HeroTips
{
    /// <summary>
    /// 角色行为统计
    /// </summary>
    public class PlayerCount
    {
        /// <summary>
        /// 本局释放技能次数
        /// </summary>
        public int iUseSkillNum;

        public void PlayerUseSkill()
        {
            iUseSkillNum++;
            CountMission(CollectData.Enum_CountType.ShiFangJiNeng, MissionData.Enum_ChengJiuCheckType.PlayerAction);
        }

        /// <summary>
        /// 任务与成就计数
        /// </summary>
        public void CountMission(CollectData.Enum_CountType type, MissionData.Enum_ChengJiuCheckType checkType)
        {
            // The count is added before the check, so the check sees the new total.
            GodBLL.missionData.AddOtherCount(type, 1);
            GodBLL.missionData.CheckChengJiu(checkType);
        }
    }
}
