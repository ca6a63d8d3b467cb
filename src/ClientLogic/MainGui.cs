/*
 * Each button closes the home screen before opening its target through GuiManager, so the two are
 * not shown together. The chapter, fleet and shop screens get their setup call right after Open.
 */
using UnityEngine.UI;

namespace ClientLogic
{
    /// <summary>
    /// Home screen: one button for each screen that nothing else opens first.
    /// </summary>
    public class MainGui : BaseGui
    {
        public static readonly string GuiName = "MainGui";

        public Button myChapterBtn;
        public Button myFleetBtn;
        public Button myShopBtn;
        public Button myRouteBtn;

        private void Awake()
        {
            myChapterBtn.onClick.AddListener(OnClickChapter);
            myFleetBtn.onClick.AddListener(OnClickFleet);
            myShopBtn.onClick.AddListener(OnClickShop);
            myRouteBtn.onClick.AddListener(OnClickRoute);
        }

        void OnClickChapter()
        {
            Close();
            ChapterContent myGui = GuiManager.Instance.Open(ChapterContent.GuiName) as ChapterContent;
            myGui.SetChapterContent();
        }

        void OnClickFleet()
        {
            Close();
            MyRoleFormation myGui = GuiManager.Instance.Open(MyRoleFormation.GuiName) as MyRoleFormation;
            myGui.SetRoleInFormation();
        }

        void OnClickShop()
        {
            Close();
            MyShopRole myGui = GuiManager.Instance.Open(MyShopRole.GuiName) as MyShopRole;
            myGui.SetMyShopRole();
        }

        void OnClickRoute()
        {
            Close();
            // No setup call here, because MyRoute's own Open override subscribes to ship updates
            // and fills its list.
            GuiManager.Instance.Open(MyRoute.GuiName);
        }
    }
}
