using Common;
using UnityEngine;

namespace ClientLogic
{
    /// <summary>
    /// Waits in a coroutine until the game time has moved on by the given milliseconds.
    /// </summary>
    public class WaitForMilliseconds : CustomYieldInstruction
    {
        private long startTime;
        private int waitTime;

        public WaitForMilliseconds(int ms)
        {
            startTime = TimeManager.Instance.GetTime();
            waitTime = ms;
        }

        public override bool keepWaiting
        {
            get { return TimeManager.Instance.CalcTimeElapsed(startTime) * 1000 < waitTime; }
        }
    }
}
