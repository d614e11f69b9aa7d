/*
 * Shows one heart object per revive item the player holds and hides the rest; it registers itself
 * on GodBLL.ins in Awake and draws once in Start.
 */
using UnityEngine;
using dradevan.Item;

/// <summary>
/// 左上信息栏：复活的心
/// </summary>
public class AnchorLT2 : MonoBehaviour
{
    public enum Enum_LT_TYPE
    {
        None,
    }

    public Enum_LT_TYPE typeLT;
    public GameObject[] arrHeart;

    void Awake()
    {
        GodBLL.ins.anchorLT = this;
    }

    void Start()
    {
        DrawHeart();
    }

    /// <summary>
    /// 按复活道具数量显示心
    /// </summary>
    public void DrawHeart()
    {
        int num = GodBLL.publicData.GetItemNum(Enum_ItemID.Revive);
        for (int i = 0; i < arrHeart.Length; i++)
        {
            // Example: with 2 revive items and 3 hearts, hearts 0 and 1 show and heart 2 hides.
            arrHeart[i].SetActive(i < num);
        }
    }
}
