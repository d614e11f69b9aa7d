/*
 * Removes a track object from the scene. It first optionally calls the object's view callback and
 * then always clears it.
 */
using UnityEngine;

namespace dradevan.Item
{
    /// <summary>
    /// 跑道物体的回收
    /// </summary>
    public class ItemManager
    {
        /// <summary>
        /// 物体回收：移出场景；notifyView 时先通知角色视野
        /// </summary>
        public static void AddNode2Buff(ItemNode node, bool immediately, bool notifyView)
        {
            // !node uses Unity's overloaded test, so an already destroyed node is skipped as well
            // as a null one.
            if (!node)
            {
                return;
            }
            if (notifyView && node.OnDeleItemInViewBuffer != null)
            {
                node.OnDeleItemInViewBuffer(node);
            }
            // The callback is cleared even when it was not called, so a second removal of the same
            // node cannot call it again.
            node.OnDeleItemInViewBuffer = null;
            if (immediately)
            {
                Object.DestroyImmediate(node.gameObject);
            }
            else
            {
                Object.Destroy(node.gameObject);
            }
        }
    }
}
