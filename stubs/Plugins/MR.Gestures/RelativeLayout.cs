// Stand-in for the MR.Gestures plug-in (not served by NuGet here): a layout that reports a
// two-finger rotation of its content through Rotated.
using System;

namespace MR.Gestures
{
    public class RotateEventArgs : EventArgs
    {
        public double Angle { get; }

        public RotateEventArgs(double angle)
        {
            Angle = angle;
        }
    }

    public class RelativeLayout : Xamarin.Forms.Grid
    {
        public event EventHandler<RotateEventArgs> Rotated;

        /// <summary>
        /// The rotation gesture, as the touch screen reports it.
        /// </summary>
        public void OnRotated(double angle)
        {
            Rotated?.Invoke(this, new RotateEventArgs(angle));
        }
    }
}
