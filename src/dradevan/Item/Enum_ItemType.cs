/*
 * Kind of each ItemNode, stored in ItemNode.type.
 */
namespace dradevan.Item
{
    /// <summary>
    /// 场景物体类型
    /// </summary>
    public enum Enum_ItemType
    {
        Enemy,
        Collider,
        DaoJu,
        JinBi,
        Arrow,
        Activity_Word,
    }
}
