using System;
using System.Collections.Generic;
using UnityEngine;
using ClientLogic;

namespace Common
{
    public class EventD
    {
        public static EventD Instance = new EventD();

        public EventTemplate GetEventTemplate(int eventId)
        {
            throw new System.NotImplementedException();
        }
    }
}
