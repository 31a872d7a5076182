/*
 * Logs elapsed times from one shared stopwatch: each Start call resumes it and logs the
 * milliseconds since the last Reset and since the previous Start.
 */
using UnityEngine;
using System.Diagnostics;

namespace Common
{
    class MyStopwatch
    {
        private static Stopwatch m_stopwatch = new Stopwatch();
        private static long m_lastElapsed = 0;

        public static void Reset()
        {
            m_stopwatch.Reset();
            m_lastElapsed = 0;
        }

        public static void Start(string info)
        {
            m_stopwatch.Start();
            long milli = m_stopwatch.ElapsedMilliseconds;
            // Example: calls at 120 ms and then 450 ms log Current 120, then 330.
            long current = milli - m_lastElapsed;
            string str = "---------------" + info + " Total:" + milli + " Current:" + current;
            Output.LocalLog(str);
            m_lastElapsed = milli;
        }
    }
}
