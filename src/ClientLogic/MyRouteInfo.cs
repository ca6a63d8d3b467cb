/*
 * Shows a route's name and one earning line per resource entry; the finish button hands the route
 * to the main player's FinishRoute, announces the earnings and closes. SetRouteInfo must run
 * before the finish button is pressed, because EarningText and OnClickFinish both read the stored
 * route template.
 */
using System;
using System.Collections.Generic;
using Common;
using UnityEngine.UI;

namespace ClientLogic
{
    /// <summary>
    /// What a started voyage has earned so far; finishing adds it and brings the ships home.
    /// </summary>
    public class MyRouteInfo : BaseGui
    {
        public static readonly string GuiName = "MyRouteInfo";

        public Text myNameText;
        public List<Text> myEarningTextList;
        public Button myFinishBtn;
        public Button myReturnBtn;

        private RouteTemplate myRouteTemplate;

        private void Awake()
        {
            myFinishBtn.onClick.AddListener(OnClickFinish);
            myReturnBtn.onClick.AddListener(Close);
        }

        public void SetRouteInfo(RouteTemplate route)
        {
            myRouteTemplate = route;
            myNameText.text = route.Name;
            for (int i = 0; i < myEarningTextList.Count; i++)
            {
                // Text slots past the route's resource count are blanked. For example, 2 resources
                // on a 4-slot panel leave slots 2 and 3 empty, and resources beyond the slot count
                // are not shown.
                myEarningTextList[i].text = i < route.Resource.Count ? EarningText(route.Resource[i]) : string.Empty;
            }
        }

        string EarningText(List<int> resource)
        {
            PropertyTemplate item = PropertyD.Instance.GetPropertyTemplate(Player.GetRouteItemId(resource));
            return string.Format("{0} {1}", item.Name, Global.MainMeManager.MainPlayer.GetRouteEarning(myRouteTemplate, resource));
        }

        void OnClickFinish()
        {
            // The earning strings are built before FinishRoute is called, so the notice reports
            // the values as they stood when the button was pressed.
            List<string> earnings = myRouteTemplate.Resource.ConvertAll(EarningText);
            Global.MainMeManager.MainPlayer.FinishRoute(myRouteTemplate);
            SystemNotify.ShowNotify("获得" + string.Join(" ", earnings), 3);
            Close();
        }
    }
}
