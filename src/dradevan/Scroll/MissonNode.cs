/*
 * One row in the mission screen. The claim button claims this row's achievement, saves achievement
 * data, then redraws the whole list.
 */
using UnityEngine;
using dataTable;

namespace dradevan.Scroll
{
    /// <summary>
    /// 任务界面的一行：每日任务或成就
    /// </summary>
    public class MissonNode : MonoBehaviour
    {
        public UILabel label_text;
        public UILabel label_num;

        /// <summary>
        /// 任务已完成、成就已领取
        /// </summary>
        public GameObject objFinished;

        /// <summary>
        /// 领取成就的按键
        /// </summary>
        public GameObject objLingQu;

        [HideInInspector]
        public MissionCondition con;

        /// <summary>
        /// 领取成就
        /// </summary>
        public void Click_LingQu()
        {
            GodBLL.missionData.LingQuChengJiu(con);
            GodBLL.missionData.SaveChengJiuData();
            // The redraw destroys every row immediately, this node included, so nothing may use
            // this node after this call.
            GodBLL.missionData.missonView.DrawList();
        }
    }
}
