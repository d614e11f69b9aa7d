/*
 * Draws the mission screen from GodBLL.missionData, with daily missions under one parent and
 * achievements under another. Start registers the view as missionData.missonView so MissonNode
 * clicks can request a redraw, and ClickBack clears that registration before leaving. Each
 * DrawList call first runs the achievement check, then destroys all existing rows and builds new
 * ones from the current data.
 */
using UnityEngine;
using dataTable;
using dradevan.Tools;

namespace dradevan.Scroll
{
    /// <summary>
    /// 任务界面：每日任务与成就
    /// </summary>
    public class MissonView : MonoBehaviour
    {
        public GameObject objParent_RiChang;
        public GameObject objParent_ChengJiu;

        void Start()
        {
            GodBLL.missionData.missonView = this;
            DrawList();
        }

        /// <summary>
        /// 画出每日任务与成就，已完成的成就可以领取
        /// </summary>
        public void DrawList()
        {
            MissionData missionData = GodBLL.missionData;
            // This check runs before any row is built, so the states read below come after it.
            missionData.CheckAllChengJiu(true);
            foreach (GameObject objParent in new GameObject[] { objParent_RiChang, objParent_ChengJiu })
            {
                // Children are destroyed immediately from last to first, so removal never shifts
                // an index still to be visited and old rows are gone before new ones are added.
                for (int i = objParent.transform.childCount - 1; i >= 0; i--)
                {
                    GameObject.DestroyImmediate(objParent.transform.GetChild(i).gameObject);
                }
            }

            for (int i = 0; i < missionData.arrCurrentMissionData.Length; i++)
            {
                MissionCondition con = missionData.arrCurrentMissionData[i];
                // Empty daily slots are skipped but still use up their index. The next row
                // therefore keeps its own slot's position and leaves a gap.
                if (con == null)
                {
                    continue;
                }
                MissonNode node = NewNode(objParent_RiChang, i, con);
                node.label_num.text = missionData.GetMissionRiChang(con, true);
                node.objFinished.SetActive(con.attrFinish);
            }

            for (int i = 0; i < missionData.listChengJiu.Count; i++)
            {
                MissionCondition con = missionData.listChengJiu[i];
                MissonNode node = NewNode(objParent_ChengJiu, i, con);
                node.label_num.text = missionData.GetChengJiuState(con);
                node.objLingQu.SetActive(con.enumChengJiuState == MissionCondition.Enum_ChengJiuState.Finished);
                node.objFinished.SetActive(con.enumChengJiuState == MissionCondition.Enum_ChengJiuState.YiLingQu);
            }
        }

        MissonNode NewNode(GameObject objParent, int index, MissionCondition con)
        {
            Transform trans = ConstTools.LoadNewPrefab("MissonNode", Enum_PrefabType.UI, objParent.transform);
            // Rows stack 100 units apart downward: index 2 sits at y = -200.
            trans.localPosition = new Vector3(0, -index * 100, 0);
            trans.localScale = Vector3.one;
            trans.name = "node_" + index;

            MissonNode node = trans.GetComponent<MissonNode>();
            node.con = con;
            node.label_text.text = con.description;
            return node;
        }

        /// <summary>
        /// 返回主页
        /// </summary>
        public void ClickBack()
        {
            // Unregistering first means later MissonNode clicks no longer reach this view once it
            // is destroyed.
            GodBLL.missionData.missonView = null;
            GodBLL.ins.LoadMainMenu();
            GameObject.Destroy(gameObject);
        }
    }
}
