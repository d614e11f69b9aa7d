using System.Collections.Generic;

namespace classJiFa
{
    /// <summary>
    /// 计费回调
    /// </summary>
    public delegate void PayCallBack(List<object> list, Enum_PayResult result);
}
