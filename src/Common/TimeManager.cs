/*
 * Supplies millisecond timestamps. GetTime reads game time from Unity's Time.time, and
 * GetSystemTime reads the wall clock, which it never lets go backwards.
 */
using System;
using UnityEngine;

namespace Common
{
	public class TimeManager
	{
		public static TimeManager Instance = new TimeManager ();

		private long PreTime;

		public TimeManager ()
		{
		}

		public void Init ()
		{
		}

		public long GetTime ()
		{
			return GetTimeImpl ();
		}

		public float CalcTimeElapsed (long startTime)
		{
			// Converts the millisecond difference to seconds and clamps negatives to 0. Example: a
			// start of 1500 with a current time of 4000 gives 2.5.
			return Math.Max (0, (GetTimeImpl () - startTime)/1000f);
		}

		private long GetTimeImpl ()
		{
			return (long)(Time.time*1000.0f);
		}

		//返回毫秒
		public long GetSystemTime ()
		{
			long ret = System.DateTime.Now.Ticks / TimeSpan.TicksPerMillisecond;
			if (ret < PreTime)
			{
				ret = PreTime;
			}
			PreTime = ret;
			return ret;
		}
	}
}
