/*
 * Tracks which shop tab is pressed: Button_Down stores the chosen index, shows only that tab's
 * pressed object and forwards the index to objReceiver.
 */
using UnityEngine;

/// <summary>
/// 商城的页签按键：按下时通知管理的界面
/// </summary>
public class ButtonControllerUpDown : MonoBehaviour
{
    public enum EnumShangChengViewIndex
    {
        道具界面,
        钻石界面,
        金币界面,
    }

    /// <summary>
    /// 接收 ReceiveButtonEvent 的界面
    /// </summary>
    public GameObject objReceiver;

    /// <summary>
    /// 三个页签的按下状态
    /// </summary>
    public GameObject[] arrDown;

    public EnumShangChengViewIndex viewIndex;

    public void Button_Down(EnumShangChengViewIndex index)
    {
        viewIndex = index;
        for (int i = 0; i < arrDown.Length; i++)
        {
            // arrDown is indexed by the enum's value, so its order must match 道具界面, 钻石界面, 金币界面.
            arrDown[i].SetActive(i == (int)index);
        }
        // With Unity's default SendMessage options, an error is reported if no component on
        // objReceiver has a ReceiveButtonEvent method.
        objReceiver.SendMessage("ReceiveButtonEvent", index);
    }
}
