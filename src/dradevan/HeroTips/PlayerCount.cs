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
            GodBLL.missionData.AddOtherCount(CollectData.Enum_CountType.ShiFangJiNeng, 1);
            GodBLL.missionData.CheckChengJiu(MissionData.Enum_ChengJiuCheckType.PlayerAction);
        }
    }
}
