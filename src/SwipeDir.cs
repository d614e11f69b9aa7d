/// <summary>
/// 手指滑动方向
/// </summary>
public enum SwipeDir
{
    None,
    Up,
    Down,
    Left,
    Right,
}
