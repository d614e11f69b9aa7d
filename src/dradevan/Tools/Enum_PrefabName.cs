namespace dradevan.Tools
{
    /// <summary>
    /// 预设名
    /// </summary>
    public enum Enum_PrefabName
    {
        GameAccountUiRoot,
        GameAccountUiRoot_Endless,
        ReviveSelectHeroRoot,
    }
}
