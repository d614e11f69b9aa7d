/*
 * Road segments form a forward chain through nextRoadNode. Each segment can show or hide its own
 * invincibility ground object and can switch on the next segment's one.
 */
using UnityEngine;

namespace dradevan.MapGenerate
{
    /// <summary>
    /// 一段道路
    /// </summary>
    public class RoadNode : MonoBehaviour
    {
        /// <summary>
        /// 无敌地面
        /// </summary>
        public GameObject objWuDiGround;

        public RoadNode nextRoadNode;

        public void ShowHideWuDiGround(bool show)
        {
            // objWuDiGround must be assigned in the Inspector for this call to work.
            objWuDiGround.SetActive(show);
        }

        public void ShowNextRoadWuDiGround()
        {
            if (nextRoadNode != null)
            {
                nextRoadNode.ShowHideWuDiGround(true);
            }
        }
    }
}
