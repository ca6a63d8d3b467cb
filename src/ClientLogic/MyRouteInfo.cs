using System;
using System.Collections.Generic;
using UnityEngine;
using Common;

namespace ClientLogic
{
    public class MyRouteInfo : BaseGui
    {
        public static readonly string GuiName = "MyRouteInfo";

        public void SetRouteInfo(RouteTemplate route)
        {
            throw new System.NotImplementedException();
        }
    }
}
