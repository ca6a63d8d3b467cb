using System;

namespace ClientLogic
{
    /// <summary>
    /// Writes the log to standard error, apart from what the screens show.
    /// </summary>
    public class LogUtils
    {
        public static void DebugPrintf(string msg, PrintfColor color)
        {
            Console.Error.WriteLine("[" + color + "] " + msg);
        }

        public static void Info(string msg)
        {
            Console.Error.WriteLine("[Info] " + msg);
        }
    }
}
