using UnityEngine.UI;

namespace ClientLogic
{
    /// <summary>
    /// A message in the middle of the screen, shown as a notice for two seconds.
    /// </summary>
    public class XUIMidMsg : BaseGui
    {
        /// <summary>
        /// parent is where the message would sit; no caller names one.
        /// </summary>
        public static void QuickMsg(object parent, string msg)
        {
            SystemNotify.ShowNotify(msg, 2);
        }
    }
}
