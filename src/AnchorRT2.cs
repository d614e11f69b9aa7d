/*
 * Writes the player's JinBi and GouYu totals from GodBLL.publicData into two labels; it registers
 * itself on GodBLL.ins in Awake and draws both labels once in Start.
 */
using UnityEngine;

/// <summary>
/// 右上信息栏：金币、钻石
/// </summary>
public class AnchorRT2 : MonoBehaviour
{
    public enum Enum_RT_TYPE
    {
        JinBi_GouYu,
    }

    public Enum_RT_TYPE typeRT;
    public UILabel label_JinBi;
    public UILabel label_GouYu;

    void Awake()
    {
        GodBLL.ins.anchorRT = this;
    }

    void Start()
    {
        DrawJinBi();
        DrawGouYu();
    }

    public void DrawJinBi()
    {
        label_JinBi.text = GodBLL.publicData.attrJinBi.ToString();
    }

    public void DrawGouYu()
    {
        label_GouYu.text = GodBLL.publicData.attrGouYu.ToString();
    }
}
