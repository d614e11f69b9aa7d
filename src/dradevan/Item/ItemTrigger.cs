/*
 * Pairs the effect a character receives with the ItemNode it belongs to.
 */
using UnityEngine;

namespace dradevan.Item
{
    /// <summary>
    /// 物体的触发器：角色碰到时生效的效果
    /// </summary>
    public class ItemTrigger : MonoBehaviour
    {
        public Enum_ItemSingleEffect itemSingleEffect;
        public ItemNode itemNode;
    }
}
