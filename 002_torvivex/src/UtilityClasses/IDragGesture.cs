/*
 * Contract for a drag-driven slide menu: begin, move and finish handlers, show and hide
 * rectangles, and settable callbacks toward the host.
 */
using System;
using Xamarin.Forms;

namespace torvivex.UtilityClasses
{
    public interface IDragGesture
    {
        void DragBegin(double x, double y);

        void DragMoving(double x, double y);

        void DragFinished();

        /// <summary>
        /// The five doubles are positional only, so callers and implementers must agree on their
        /// order.
        /// </summary>
        Action<double, double, double, double, double> RequestLayout { get; set; }

        void LayoutShowStatus();

        void LayoutHideStatus();

        Rectangle GetShowPosition();

        Rectangle GetHidePosition();

        void UpdateLayoutSize(GTSlideMenuView view);

        Action<bool, double> NeedShowBackgroundView { get; set; }
    }

  
}
