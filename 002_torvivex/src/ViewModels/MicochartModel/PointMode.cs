/*
 * Two small enums that pick chart point markers and line style; each has None as 0.
 */
namespace torvivex.ViewModels.MicochartModel
{
    public enum PointMode
    {
        None,
        Circle,
        Square
    }

    public enum LineMode
    {
        None,
        Spline,
        Straight
    }
}
