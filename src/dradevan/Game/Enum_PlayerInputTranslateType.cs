/*
 * Two input modes. Normal is the default value, 0.
 */
namespace dradevan.Game
{
    /// <summary>
    /// 输入翻译：正常，全部反向（眩晕）
    /// </summary>
    public enum Enum_PlayerInputTranslateType
    {
        Normal,
        AllReverse,
    }
}
