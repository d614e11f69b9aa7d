/// <summary>
/// 鼠标模拟触摸的阶段
/// </summary>
public enum MouseTouchPhase
{
    None,
    Began,
    Moved,
    Canceled,
    Ended,
}
