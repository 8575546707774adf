using System;

namespace EvnoMex
{
    public static class Math0D
    {
        /// <summary>
        /// The day clamped to the days of that month.
        /// </summary>
        public static int CheckDayOfMonth(int year, int month, int day)
        {
            return Math.Max(1, Math.Min(day, DateTime.DaysInMonth(year, month)));
        }

        /// <summary>
        /// Day of the year (1 on Jan 1) with the time of day as a fraction.
        /// </summary>
        public static float GetJulianDay(DateTime date)
        {
            return date.DayOfYear + (float)date.TimeOfDay.TotalDays;
        }

        /// <summary>
        /// Estimated time left (hh:mm:ss) when numDone of numTotal steps took the time since t0.
        /// </summary>
        public static String GetRemainingTime(int numDone, int numTotal, DateTime t0)
        {
            TimeSpan left = TimeSpan.FromTicks((DateTime.Now - t0).Ticks / numDone * (numTotal - numDone));
            return ((int)left.TotalHours).ToString("00") + ":" + left.Minutes.ToString("00") + ":" + left.Seconds.ToString("00");
        }
    }
}
