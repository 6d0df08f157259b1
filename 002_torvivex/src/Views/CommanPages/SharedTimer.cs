using System;
using System.Threading;

namespace torvivex.Views.CommanPages
{
    /// <summary>
    /// Repeating timer that runs its action every interval until it is stopped.
    /// </summary>
    public class SharedTimer
    {
        Timer ObjTimer;

        public SharedTimer(TimeSpan Interval, Action TimerAction)
        {
            ObjTimer = new Timer(_ => TimerAction(), null, Interval, Interval);
        }

        public void Stop()
        {
            ObjTimer?.Change(Timeout.Infinite, Timeout.Infinite);
        }

        public void ReleaseMemory()
        {
            ObjTimer?.Dispose();
            ObjTimer = null;
        }
    }
}
