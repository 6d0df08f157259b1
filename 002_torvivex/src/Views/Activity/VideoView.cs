using Xamarin.Forms;

namespace torvivex.Views.Activity
{
    /// <summary>
    /// The page that plays the lobby's videos; the tournament lobby routes to it by its type name.
    /// </summary>
    public class VideoView : ContentView
    {
    }
}
