using System;
using System.Collections.Generic;
using UnityEngine;
using Common;

namespace ClientLogic
{
    public class MyRouteFormation : BaseGui
    {
        public static readonly string GuiName = "MyRouteFormation";

        public void SetRouteFormation(RouteTemplate route)
        {
            throw new System.NotImplementedException();
        }
    }
}
