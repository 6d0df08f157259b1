using Xamarin.Forms;

namespace torvivex.Views.Activity
{
    /// <summary>
    /// The page that asks the player to rate the app; the tournament lobby routes to it by its type
    /// name.
    /// </summary>
    public class RateUsApp : ContentView
    {
    }
}
