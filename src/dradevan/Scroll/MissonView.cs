namespace dradevan.Scroll
{
    /// <summary>
    /// 任务界面
    /// </summary>
    public class MissonView
    {
    }
}
