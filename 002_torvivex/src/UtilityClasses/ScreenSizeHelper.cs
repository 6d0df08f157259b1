/*
 * Static, mutable width and height shared app-wide; both read 0 until something assigns them.
 */
namespace torvivex.UtilityClasses
{
    public static class ScreenSizeHelper
    {
        public static double ScreenWidth;
        public static double ScreenHeight;
    }
}
