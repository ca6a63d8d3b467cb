/*
 * Only a screen name, which GuiManager uses to load the prefab UI/MessageBoxS.
 */
namespace ClientLogic
{
    public class MessageBoxS : BaseGui
    {
        public static readonly string GuiName = "MessageBoxS";
    }
}
