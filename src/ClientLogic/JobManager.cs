using System;
using System.Collections.Generic;
using Common;

namespace ClientLogic
{
    /// <summary>
    /// One-shot delayed callbacks, run from the start object's Update once their delay has passed.
    /// </summary>
    public class JobManager
    {
        public static JobManager Instance = new JobManager();

        private List<JobEventInfo> jobs = new List<JobEventInfo>();

        public void AddJobEventHandler(float delaySeconds, Action<JobManager.JobEventInfo> handler)
        {
            jobs.Add(new JobEventInfo { StartTime = TimeManager.Instance.GetTime(), Delay = delaySeconds, Handler = handler });
        }

        /// <summary>
        /// Handlers that add new jobs while running are kept for a later frame.
        /// </summary>
        public void Update()
        {
            List<JobEventInfo> due = jobs.FindAll(job => TimeManager.Instance.CalcTimeElapsed(job.StartTime) >= job.Delay);
            jobs.RemoveAll(due.Contains);
            foreach (JobEventInfo job in due)
            {
                job.Handler(job);
            }
        }

        public class JobEventInfo
        {
            public long StartTime;
            public float Delay;
            public Action<JobEventInfo> Handler;
        }
    }
}
