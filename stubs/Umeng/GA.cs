// Stand-in for Umeng.GA (Umeng analytics SDK for Unity), for running the game's scripts outside Unity.
using System;

namespace Umeng
{
    /// <summary>Game analytics: each report is one "[GA] ..." line in the log (standard error).</summary>
    public static class GA
    {
        /// <summary>Where a bonus came from; the SDK ships 玩家赠送 = 1 and Source2..10 (renamable).</summary>
        public enum BonusSource
        {
            玩家赠送 = 1,
            成就奖励 = 2,
            Source3,
            Source4,
            Source5,
            Source6,
            Source7,
            Source8,
            Source9,
            Source10
        }

        public static void StartLevel(string level)
        {
            Report("StartLevel " + level);
        }

        public static void FailLevel(string level)
        {
            Report("FailLevel " + level);
        }

        public static void Use(string item, int amount, double price)
        {
            Report("Use " + item + " " + amount + " " + price.ToString(System.Globalization.CultureInfo.InvariantCulture));
        }

        public static void Bonus(double coin, BonusSource source)
        {
            Report("Bonus " + coin.ToString(System.Globalization.CultureInfo.InvariantCulture) + " " + source);
        }

        public static void Event(string eventId)
        {
            Report("Event " + eventId);
        }

        private static void Report(string line)
        {
            Console.Error.WriteLine("[GA] " + line);
        }
    }
}
