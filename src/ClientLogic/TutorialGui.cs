using Common;

namespace ClientLogic
{
    /// <summary>
    /// The tutorial rooms, listed and started as the instance rooms are.
    /// </summary>
    public class TutorialGui : EctypeGui
    {
        public static new readonly string GuiName = "TutorialGui";

        public TutorialGui()
        {
            myRoomType = RoomType.Tutorial;
        }
    }
}
