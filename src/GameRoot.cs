using UnityEngine;

/// <summary>
/// 游戏界面的按键
/// </summary>
public class GameRoot : MonoBehaviour
{
    /// <summary>
    /// 右下角技能按键
    /// </summary>
    public GameObject objSkill_rb;

    /// <summary>
    /// 点技能按键
    /// </summary>
    public void ClickSkill()
    {
        PlayerManager.ins.UseSkill(false);
    }
}
