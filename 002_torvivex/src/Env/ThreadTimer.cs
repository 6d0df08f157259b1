using System;
using System.Threading;

namespace torvivex.Env
{
    /// <summary>
    /// Runs its callback on a timer thread after dueTime and then every period, in milliseconds.
    /// </summary>
    public class ThreadTimer : IDisposable
    {
        readonly Timer ObjTimer;

        public ThreadTimer(Action<object> callback, object state, int dueTime, int period)
        {
            ObjTimer = new Timer(new TimerCallback(callback), state, dueTime, period);
        }

        public void Dispose()
        {
            ObjTimer.Dispose();
        }
    }
}
