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
    }
}
