/// <summary>
/// 渲染设置
/// </summary>
public enum Enum_RenderSetting
{
    SelectHero,
}
