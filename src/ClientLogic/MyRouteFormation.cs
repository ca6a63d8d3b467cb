/*
 * Shows the route name and one toggle row per reserve ship, all switched off. Sure collects the
 * ships whose toggles are on and starts the route with them. An empty choice only shows a notice
 * and leaves the screen open.
 */
using System.Collections.Generic;
using Common;
using UnityEngine.UI;

namespace ClientLogic
{
    /// <summary>
    /// Chooses the reserve ships that sail a route: one toggle per reserve ship.
    /// </summary>
    public class MyRouteFormation : BaseGui
    {
        public static readonly string GuiName = "MyRouteFormation";

        public Text myNameText;
        public Button mySureBtn;
        public Button myReturnBtn;
        public LoopVerticalScrollRect loopVerticalScrollRect;

        private RouteTemplate myRouteTemplate;
        private List<Role> myRoles = new List<Role>();

        private void Awake()
        {
            mySureBtn.onClick.AddListener(OnClickSure);
            myReturnBtn.onClick.AddListener(Close);
        }

        public void SetRouteFormation(RouteTemplate route)
        {
            myRouteTemplate = route;
            myNameText.text = route.Name;
            // A copy of the reserve list is taken, so row indexes keep pointing at this snapshot
            // even if the player's list changes while the screen is open.
            myRoles = new List<Role>(Global.MainMeManager.MainPlayer.myBackupRoles);
            loopVerticalScrollRect.totalCount = myRoles.Count;
            loopVerticalScrollRect.RefillCells();
            foreach (ScrollIndexCallback1 cell in loopVerticalScrollRect.GetComponentsInChildren<ScrollIndexCallback1>(true))
            {
                Role role = myRoles[cell.myIndex];
                cell.text.text = string.Format("{0} {1} Lv{2}", role.Name, role.TypeName, role.Level);
                // Every toggle is reset so that pooled rows do not keep choices made for an
                // earlier route.
                cell.GetComponent<Toggle>().isOn = false;
            }
        }

        void OnClickSure()
        {
            List<Role> chosen = new List<Role>();
            // Reads the toggles of all rows, inactive ones included, and maps each row back to its
            // ship by myIndex.
            foreach (ScrollIndexCallback1 cell in loopVerticalScrollRect.GetComponentsInChildren<ScrollIndexCallback1>(true))
            {
                if (cell.GetComponent<Toggle>().isOn)
                {
                    chosen.Add(myRoles[cell.myIndex]);
                }
            }
            if (chosen.Count == 0)
            {
                SystemNotify.ShowNotify("请选择出航舰船", 2);
                return;
            }
            // The screen closes only after StartRoute has been given a non-empty choice.
            Global.MainMeManager.MainPlayer.StartRoute(myRouteTemplate, chosen);
            Close();
        }
    }
}
