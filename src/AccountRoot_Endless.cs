/*
 * Shows the endless-mode distance in meters, saves it through GodBLL when it ties or beats
 * HighMeter, and reopens the main menu on back.
 */
using UnityEngine;

/// <summary>
/// 无尽模式结算界面
/// </summary>
public class AccountRoot_Endless : MonoBehaviour
{
    public UILabel label_meter;

    public void Set_Account(int meter)
    {
        label_meter.text = meter + "米";
        //破纪录时保存
        if (GodBLL.HighMeter <= meter)
        {
            GodBLL.ins.SaveHighScore(meter);
        }
    }

    /// <summary>
    /// 返回主页
    /// </summary>
    public void ClickBack()
    {
        GodBLL.ins.LoadMainMenu();
        GameObject.Destroy(gameObject);
    }
}
