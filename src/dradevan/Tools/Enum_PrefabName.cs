namespace dradevan.Tools
{
    /// <summary>
    /// 预设名
    /// </summary>
    public enum Enum_PrefabName
    {
        GameAccountUiRoot_33,
        GameAccountUiRoot_Endless_33,
        ReviveSelectHeroRoot,
    }
}
