/*
 * Plain set of flags, one per player state. All start false, and nothing in this class sets or
 * clears them.
 */
namespace dradevan.Feature
{
    /// <summary>
    /// 角色身上的增益状态
    /// </summary>
    public class PlayerBuff
    {
        public bool bHudun;
        public bool bCiTie;
        public bool bDoubleCoin;
        public bool bDoubleEnergy;
        public bool bChargeRunning;
        public bool bSpeedUp;
        public bool bSkillBuff;
        public bool bPowerUp;
        public bool bGradually;
        public bool bImmunity_revive;
        public bool bStunned;
    }
}
