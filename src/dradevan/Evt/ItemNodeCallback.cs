/*
 * Declares a callback that receives one ItemNode, the type of ItemNode.OnDeleItemInViewBuffer.
 */
using dradevan.Item;

namespace dradevan.Evt
{
    public delegate void ItemNodeCallback(ItemNode node);
}
