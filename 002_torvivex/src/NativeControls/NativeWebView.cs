using Xamarin.Forms;

namespace torvivex.NativeControls
{
    /// <summary>
    /// Web view drawn by the platform's own browser view.
    /// </summary>
    public class NativeWebView : WebView
    {
    }
}
