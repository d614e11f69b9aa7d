namespace dradevan.Tools
{
    /// <summary>
    /// 预设类型（决定预设所在的文件夹）
    /// </summary>
    public enum Enum_PrefabType
    {
        UI,
        Effect,
        Game,
    }
}
