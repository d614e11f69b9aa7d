// Stand-in for the carrier payment channel (billing SDK) that the game's PayALL hands a payment to, for running the game outside a phone.
using System;

namespace Billing
{
    /// <summary>
    /// The payment channel. It answers at once, unpaid unless a test has set AnswerPaid;
    /// each payment is one "[Billing] ..." line in the log (standard error).
    /// </summary>
    public static class PayChannel
    {
        /// <summary>
        /// Whether payments succeed. Only a test's own code may set it: no setting file, environment
        /// variable or host command does. Engine.Reset leaves it alone; tests put it back themselves.
        /// </summary>
        public static bool AnswerPaid;

        public static void Pay(string payCode, int price, Action<bool> onResult)
        {
            bool paid = AnswerPaid;
            Console.Error.WriteLine("[Billing] " + payCode + " " + price + " " + (paid ? "paid" : "unpaid"));
            onResult(paid);
        }
    }
}
