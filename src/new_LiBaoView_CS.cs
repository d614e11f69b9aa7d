using UnityEngine;
using System.Collections.Generic;
using dradevan.Events;

/// <summary>
/// 礼包界面：左键关闭，右键购买
/// </summary>
public class new_LiBaoView_CS : MonoBehaviour
{
    public UILabel label_name;
    public UILabel label_price;

    [HideInInspector]
    public Read_Data.Enum_ID_LiBao idLiBao;

    public VoidCallback event_Key_Left;
    public VoidCallback event_Key_Right;

    public void SetLiBao(Read_Data.Enum_ID_LiBao id)
    {
        idLiBao = id;
        label_name.text = id.ToString();
        label_price.text = SomeCode.GetPrice(SomeCode.StringCN_To_Enum(id.ToString())).ToString();
    }

    public void Click_Key_Left()
    {
        GameObject.Destroy(gameObject);
        if (event_Key_Left != null)
        {
            event_Key_Left();
        }
    }

    public void Click_Key_Right()
    {
        PayALL.ID5_Pay = (int)idLiBao;
        PayALL.Pay_New_Give_LiBao(SomeCode.StringCN_To_Enum(idLiBao.ToString()), CallBack, true);
    }

    void CallBack(List<object> list, Enum_PayResult result)
    {
        if (result == Enum_PayResult.支付成功)
        {
            GameObject.Destroy(gameObject);
            if (event_Key_Right != null)
            {
                event_Key_Right();
            }
        }
    }
}
