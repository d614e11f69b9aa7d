/*
 * Drives the in-game HUD: Update adds frame time to fTimeGame_stage and shows whole seconds, while
 * other methods spawn UI effects under this object or one of its anchors, refresh the ShouHu count
 * and respond to buttons. ItemAddTime writes the same field, so bonus time and elapsed time add
 * together.
 */
using UnityEngine;
using dradevan.Item;
using dradevan.Tools;

/// <summary>
/// 游戏中的界面：时间、特效、守护数量
/// </summary>
public class GameUIRootBLL : MonoBehaviour
{
    public GameRoot gameRoot;

    /// <summary>
    /// 本局游戏时间
    /// </summary>
    public float fTimeGame_stage;

    public UILabel label_Time;
    public UILabel label_DaoJiShi;
    public UILabel label_ShouHu;

    /// <summary>
    /// 记录仪界面
    /// </summary>
    public GameObject objView_JLY;

    /// <summary>
    /// 本局用过的加速带
    /// </summary>
    public int iJiaSuDaiNum;

    void Update()
    {
        // While the game is over or the countdown is above zero, no time is added and the label is
        // left as it is.
        if (GameMainBLL.ins.isGameOver || GameMainBLL.ins.fDaoJiShi > 0)
        {
            return;
        }
        fTimeGame_stage += Time.deltaTime;
        // Flooring means 9.97 seconds shows as 9.
        label_Time.text = Mathf.FloorToInt(fTimeGame_stage).ToString();
    }

    public Transform ShowUIEffect(string name, Vector3 localPosition, Vector3 localScale)
    {
        return ShowUIEffect_Under(name, transform, localPosition, localScale);
    }

    /// <summary>
    /// 特效挂在该边的 UIAnchor 下
    /// </summary>
    public Transform ShowUIEffect_WithAnchor(string name, Vector3 localPosition, Vector3 localScale, UIAnchor.Side side)
    {
        Transform parent = transform;
        // Every direct child whose anchor matches overwrites parent, so the last match wins; with
        // no match the effect goes under this object.
        for (int i = 0; i < transform.childCount; i++)
        {
            UIAnchor anchor = transform.GetChild(i).GetComponent<UIAnchor>();
            if (anchor != null && anchor.side == side)
            {
                parent = anchor.transform;
            }
        }
        return ShowUIEffect_Under(name, parent, localPosition, localScale);
    }

    Transform ShowUIEffect_Under(string name, Transform parent, Vector3 localPosition, Vector3 localScale)
    {
        Transform trans = ConstTools.LoadNewPrefab(name, Enum_PrefabType.Effect, parent);
        if (trans != null)
        {
            // Position and scale are set after the parent is assigned, so both are relative to
            // that parent.
            trans.localPosition = localPosition;
            trans.localScale = localScale;
        }
        return trans;
    }

    /// <summary>
    /// 暂停按键
    /// </summary>
    public void ClickPause()
    {
        GameMainBLL.ins.Pause();
    }

    /// <summary>
    /// 吃到时间道具
    /// </summary>
    public void ItemAddTime(int time)
    {
        // Example: 12.4 seconds plus time 5 gives 17.4, shown as 17; the label is redrawn now
        // rather than on the next Update.
        fTimeGame_stage += time;
        label_Time.text = Mathf.FloorToInt(fTimeGame_stage).ToString();
    }

    /// <summary>
    /// 特殊任务：加速带
    /// </summary>
    public void Mission_TeShu_JiaSuDai()
    {
        // Only counts; nothing in this class reads iJiaSuDaiNum.
        iJiaSuDaiNum++;
    }

    /// <summary>
    /// 守护（星云）数量
    /// </summary>
    public void Draw_ShouHu_Num()
    {
        // Reads the Revive_2 item count, not the Revive count that AnchorLT2 uses for hearts.
        label_ShouHu.text = GodBLL.publicData.GetItemNum(Enum_ItemID.Revive_2).ToString();
    }

    /// <summary>
    /// 关闭记录仪界面
    /// </summary>
    public void Close_View_JLY()
    {
        objView_JLY.SetActive(false);
    }
}
