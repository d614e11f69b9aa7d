/*
 * Refreshes the small shop: it caches GodBLL.ins.isFirst_ShouChong() and asks each direct child
 * that has a ShangCheng_Node to redraw its diamond amount.
 */
using UnityEngine;

/// <summary>
/// 小商城（钻石充值）
/// </summary>
public class ShangCheng_Small_UIRoot_CS : MonoBehaviour
{
    /// <summary>
    /// 首次充值
    /// </summary>
    public bool isFirst_ShouChong;

    public void Refresh_IsFirst_ShouChong()
    {
        isFirst_ShouChong = GodBLL.ins.isFirst_ShouChong();
        for (int i = 0; i < transform.childCount; i++)
        {
            // Only direct children are checked; nested nodes are not refreshed.
            ShangCheng_Node node = transform.GetChild(i).GetComponent<ShangCheng_Node>();
            if (node != null)
            {
                node.ZuanShi_Num();
            }
        }
    }
}
