/*
 * Maps pay-point names to Enum_PayCodeType and looks up their prices in yuan.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// 计费点
/// </summary>
public class SomeCode
{
    public enum Enum_PayCodeType
    {
        None,
        全明星冲客,
        超值大礼包,
        复活大礼包,
        能量瓶,
        钻石60,
        钻石180,
        钻石500,
    }

    /// <summary>
    /// 计费点价格（元）
    /// </summary>
    private static Dictionary<Enum_PayCodeType, int> dicPrice = new Dictionary<Enum_PayCodeType, int>()
    {
        { Enum_PayCodeType.全明星冲客, 30 },
        { Enum_PayCodeType.超值大礼包, 20 },
        { Enum_PayCodeType.复活大礼包, 10 },
        { Enum_PayCodeType.能量瓶, 2 },
        { Enum_PayCodeType.钻石60, 6 },
        { Enum_PayCodeType.钻石180, 18 },
        { Enum_PayCodeType.钻石500, 50 },
    };

    public static Enum_PayCodeType StringCN_To_Enum(string str)
    {
        Enum_PayCodeType code;
        // Enum.TryParse matches member names exactly and case-sensitively, and also accepts
        // numeric text, so "3" gives 复活大礼包.
        if (Enum.TryParse(str, out code))
        {
            return code;
        }
        dradevan.Tools.Debug.LogError("没有计费点: " + str);
        // An unknown name logs an error and falls back to None, whose price is 0.
        return Enum_PayCodeType.None;
    }

    public static int GetPrice(Enum_PayCodeType code)
    {
        int price;
        // Any code not in dicPrice, such as None, returns 0.
        dicPrice.TryGetValue(code, out price);
        return price;
    }
}
