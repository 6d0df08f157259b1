/*
 * A ContentView subclass that adds no members of its own.
 */
using Xamarin.Forms;

namespace torvivex.UtilityClasses
{
    public class GTSlideMenuView : ContentView
    {
    }
}
