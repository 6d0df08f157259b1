using Xamarin.Forms;

namespace torvivex.NativeControls
{
    /// <summary>
    /// List cell that the platform renderer draws with a touch ripple.
    /// </summary>
    public class RippleViewCell : ViewCell
    {
    }
}
