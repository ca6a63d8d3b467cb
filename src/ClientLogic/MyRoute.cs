/*
 * Lists every route from RouteD and hands each one to the MyRouteItem in its row. Open subscribes
 * to OnRoleUpdated so the rows redraw when ships change, and OnDisable unsubscribes. Close saves
 * all game data through MyGameSaveD.
 */
using System.Collections.Generic;
using Common;
using UnityEngine.UI;

namespace ClientLogic
{
    /// <summary>
    /// Voyages: one MyRouteItem per route, refreshed whenever ships move.
    /// </summary>
    public class MyRoute : BaseGui
    {
        public static readonly string GuiName = "MyRoute";

        public Button myReturnBtn;
        public LoopVerticalScrollRect loopVerticalScrollRect;

        private void Awake()
        {
            myReturnBtn.onClick.AddListener(OnClickReturn);
        }

        public override void Open()
        {
            base.Open();
            Player player = Global.MainMeManager.MainPlayer;
            // Open runs each time the screen is shown; removing before adding keeps a single
            // subscription.
            player.OnRoleUpdated -= RefreshRoutes;
            player.OnRoleUpdated += RefreshRoutes;
            RefreshRoutes();
        }

        private void OnDisable()
        {
            Global.MainMeManager.MainPlayer.OnRoleUpdated -= RefreshRoutes;
        }

        void RefreshRoutes()
        {
            List<RouteTemplate> routes = RouteD.Instance.GetAllRoutes();
            // Rows are rebuilt only when the route count changes; otherwise each existing row's
            // item is set again.
            if (loopVerticalScrollRect.totalCount != routes.Count)
            {
                loopVerticalScrollRect.totalCount = routes.Count;
                loopVerticalScrollRect.RefillCells();
            }
            foreach (ScrollIndexCallback1 cell in loopVerticalScrollRect.GetComponentsInChildren<ScrollIndexCallback1>(true))
            {
                // The first MyRouteItem found under a row, inactive ones included, is given the
                // route at that row's myIndex.
                cell.GetComponentsInChildren<MyRouteItem>(true)[0].SetRouteItem(routes[cell.myIndex]);
            }
        }

        void OnClickReturn()
        {
            Close();
            GuiManager.Instance.Open(MainGui.GuiName);
        }

        public override void Close()
        {
            base.Close();
            // Saving here rather than in OnClickReturn means any caller of Close triggers the
            // save.
            MyGameSaveD.Instance.SaveAllData();
        }
    }
}
