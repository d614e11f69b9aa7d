/*
 * Activates only the child whose name equals the text of GodBLL.roleType_NSNS and hides all
 * others. If no child matches, every child is hidden.
 */
using UnityEngine;
using dradevan.Tools;

namespace dradevan.Role
{
    /// <summary>
    /// 选人界面的 3D 角色：子物体按角色命名
    /// </summary>
    public class Role3D : MonoBehaviour
    {
        public void ShowCharacter()
        {
            string strRole = GodBLL.roleType_NSNS.ToString();
            for (int i = 0; i < transform.childCount; i++)
            {
                GameObject obj = transform.GetChild(i).gameObject;
                obj.SetActive(obj.name == strRole);
            }
            Debug.Log("显示角色: " + strRole);
        }
    }
}
