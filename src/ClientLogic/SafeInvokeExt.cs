using System;

namespace ClientLogic
{
    public static class SafeInvokeExt
    {
        /// <summary>
        /// Does nothing when no handler is registered.
        /// </summary>
        public static void SafeInvoke(Action action)
        {
            if (action != null)
            {
                action();
            }
        }
    }
}
