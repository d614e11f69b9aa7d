/*
 * Spawns the mission-finish popup from the UI pool, fills its title and text labels, and returns
 * it to the pool two seconds later; if nothing is spawned the call does nothing.
 */
using UnityEngine;
using dradevan.Tools;

/// <summary>
/// 任务完成弹窗
/// </summary>
public class GamePopupBLL : MonoBehaviour
{
    public UILabel label_title;
    public UILabel label_text;

    public static void AddMissionFinishPopup(string title, string text)
    {
        Transform trans = ConstTools.NewPrefab("MissionFinishPopup", Enum_PrefabType.UI, Enum_PoolName.UI.ToString());
        if (trans == null)
        {
            return;
        }
        GamePopupBLL popup = trans.GetComponent<GamePopupBLL>();
        popup.label_title.text = title;
        popup.label_text.text = text;
        // This overload gets immediately as false, so after the delay the popup goes back to the
        // UI pool instead of being destroyed.
        ObjectManager.Destroy(Enum_PoolName.UI.ToString(), trans, 2f, false);
    }
}
