/// <summary>
/// 支付结果（支付成功有三个写法）
/// </summary>
public enum Enum_PayResult
{
    支付成功,
    Success = 支付成功,
    success = 支付成功,
    支付失败,
}
