/*
 * Holds one GameObject reference and nothing else.
 */
using UnityEngine;

namespace dradevan.Review
{
    /// <summary>
    /// 足迹：被隐藏的界面
    /// </summary>
    public class FootprintNode
    {
        public GameObject obj;
    }
}
