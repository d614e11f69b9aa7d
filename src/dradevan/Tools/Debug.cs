/*
 * Code in dradevan.Tools that writes Debug gets this class. Log writes to standard error only
 * while isShowLog is true, while LogError always writes, prefixed with [Error].
 */
using System;

namespace dradevan.Tools
{
    /// <summary>
    /// 项目日志
    /// </summary>
    public static class Debug
    {
        public static bool isShowLog = true;

        public static void Log(object message)
        {
            if (isShowLog)
            {
                Console.Error.WriteLine(message);
            }
        }

        public static void LogError(object message)
        {
            Console.Error.WriteLine("[Error] " + message);
        }
    }
}
