/*
 * Wraps PayChannel. Pay_New sends the pay code's name and price and turns the channel's paid flag
 * into an Enum_PayResult before calling back. Pay_New_Give_LiBao adds a step: on success with
 * isGive it grants the items of the pack in ID5_Pay, and on failure it drops OnCallBack_Refresh;
 * either way it then calls the caller's callback. ID5_Pay and OnCallBack_Refresh are shared static
 * state and must be set before paying.
 */
using System;
using System.Collections.Generic;
using Billing;
using classJiFa;
using dradevan.Events;
using dradevan.Item;
using dradevan.Tools;

/// <summary>
/// 支付：交给计费通道，按结果回调
/// </summary>
public class PayALL
{
    /// <summary>
    /// 要赠送的礼包（道具表 id）
    /// </summary>
    public static int ID5_Pay;

    /// <summary>
    /// 礼包到账后刷新界面
    /// </summary>
    public static VoidCallback OnCallBack_Refresh;

    public static void Pay_New(SomeCode.Enum_PayCodeType code, PayCallBack callBack, List<object> list = null)
    {
        PayChannel.Pay(code.ToString(), SomeCode.GetPrice(code), paid =>
        {
            callBack(list, paid ? Enum_PayResult.支付成功 : Enum_PayResult.支付失败);
        });
    }

    public static void Pay_New_ZuanShi(SomeCode.Enum_PayCodeType code, PayCallBack callBack, List<object> list)
    {
        Pay_New(code, callBack, list);
    }

    /// <summary>
    /// 购买礼包，isGive 时把礼包 ID5_Pay 的道具给玩家
    /// </summary>
    public static void Pay_New_Give_LiBao(SomeCode.Enum_PayCodeType code, PayCallBack callBack, bool isGive)
    {
        Pay_New(code, (list, result) =>
        {
            if (result == Enum_PayResult.支付成功 && isGive)
            {
                GiveLiBao(ID5_Pay);
            }
            else if (result != Enum_PayResult.支付成功)
            {
                //没付款，礼包不到账，也不刷新
                OnCallBack_Refresh = null;
            }
            callBack(list, result);
        });
    }

    static void GiveLiBao(int idLiBao)
    {
        DaoJu_Node node = GodBLL.publicData.Get_DaoJu_Node(idLiBao);
        if (node == null || node.id_libao == null)
        {
            Debug.LogError("礼包不存在: " + idLiBao);
            return;
        }
        // Walks the pack's parallel arrays by id_libao's length; entries whose enum_libao is 999
        // are skipped, and each of the rest adds num_libao[i] of that item.
        for (int i = 0; i < node.id_libao.Length; i++)
        {
            if (node.enum_libao[i] != 999)
            {
                GodBLL.publicData.ChangeItemNum((Enum_ItemID)node.enum_libao[i], node.num_libao[i]);
            }
        }
        if (idLiBao == (int)Read_Data.Enum_ID_LiBao.全明星冲客)
        {
            GodBLL.ins.SaveFirst_JieSuo_QMX();
        }
        if (OnCallBack_Refresh != null)
        {
            // The refresh fires at most once per assignment, because it is cleared right after the
            // call.
            OnCallBack_Refresh();
            OnCallBack_Refresh = null;
        }
    }
}
