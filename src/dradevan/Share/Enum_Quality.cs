namespace dradevan.Share
{
    /// <summary>
    /// 画质
    /// </summary>
    public enum Enum_Quality
    {
        Low,
        High,
    }
}
