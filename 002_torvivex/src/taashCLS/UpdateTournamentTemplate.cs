using System;
using torvivex.Env;
using Xamarin.Forms;

namespace torvivex.taashCLS
{
    /// <summary>
    /// Keeps the tournament lobby's list live: reloads it on the main thread every interval until
    /// the page closes.
    /// </summary>
    public class UpdateTournamentTemplate
    {
        ThreadTimer ObjTimer;

        public UpdateTournamentTemplate(Action Reload, int Interval)
        {
            ObjTimer = new ThreadTimer(o => Device.BeginInvokeOnMainThread(Reload), null, Interval, Interval);
        }

        /// <summary>
        /// The page has gone: no more reloads.
        /// </summary>
        public void Isclosedthepage()
        {
            ObjTimer?.Dispose();
            ObjTimer = null;
        }
    }
}
