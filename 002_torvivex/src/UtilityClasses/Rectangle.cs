/*
 * Four edge coordinates; inside this namespace the name shadows Xamarin.Forms.Rectangle.
 */
using Xamarin.Forms;

namespace torvivex.UtilityClasses
{
    public struct Rectangle
    {
        public double left;
        public double top;
        public double right;
        public double bottom;
    }
}
