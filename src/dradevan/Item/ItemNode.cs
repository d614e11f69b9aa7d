using UnityEngine;
using dradevan.Evt;

namespace dradevan.Item
{
    /// <summary>
    /// 跑道上的一个物体（道具、金币、障碍、敌人）
    /// </summary>
    public class ItemNode : MonoBehaviour
    {
        public Enum_ItemType type;

        /// <summary>
        /// 属于一组物体，由组回收
        /// </summary>
        public bool isHaveGroup;

        /// <summary>
        /// 已开始飞走
        /// </summary>
        public bool isStartMove;

        /// <summary>
        /// 从角色视野缓存中移除
        /// </summary>
        public ItemNodeCallback OnDeleItemInViewBuffer;

        /// <summary>
        /// 回收，immediately 为真时立即移出场景
        /// </summary>
        public void AddToBuffer(bool immediately = false)
        {
            ItemManager.AddNode2Buff(this, immediately, true);
        }

        /// <summary>
        /// 飞走并回收
        /// </summary>
        public void ItemFly_Run()
        {
            isStartMove = true;
            AddToBuffer();
        }
    }
}
