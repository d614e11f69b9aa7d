/// <summary>
/// 游戏状态
/// </summary>
public enum Enum_GameState
{
    Game_Running,
    Game_UI_Pause,
}
