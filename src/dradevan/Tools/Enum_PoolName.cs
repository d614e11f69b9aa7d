namespace dradevan.Tools
{
    /// <summary>
    /// 对象池名（也是场景里物体的名字）
    /// </summary>
    public enum Enum_PoolName
    {
        God,
        UI,
    }
}
