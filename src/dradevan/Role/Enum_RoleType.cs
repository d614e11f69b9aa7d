namespace dradevan.Role
{
    /// <summary>
    /// 游戏内的角色（与 RoleData.NSNS_FormType 一一对应）
    /// </summary>
    public enum Enum_RoleType
    {
        Nvchongke,
        Dama,
        Lgn,
        Dabai,
    }
}
