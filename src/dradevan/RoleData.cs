namespace dradevan
{
    /// <summary>
    /// 角色数据
    /// </summary>
    public class RoleData
    {
        /// <summary>
        /// 变身形态
        /// </summary>
        public enum NSNS_FormType
        {
            Nvchongke,
            Dama,
            Lgn,
            Dabai,
        }

        /// <summary>
        /// 首次选择的角色
        /// </summary>
        public enum NSNS_RoleType
        {
            Wanglele,
            Yusheng,
        }
    }
}
