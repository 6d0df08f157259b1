using Xamarin.Forms;

namespace torvivex.NativeControls
{
    /// <summary>
    /// List cell whose View is drawn by the platform's native cell renderer.
    /// </summary>
    public class NativeViewCell : ViewCell
    {
    }
}
