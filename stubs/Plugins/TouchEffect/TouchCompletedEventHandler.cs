// Stand-in for the TouchEffect plug-in (not served by NuGet here): the handler of a completed touch,
// given the touched view and the touch's arguments.
using Xamarin.Forms;
using TouchEffect.EventArgs;

namespace TouchEffect.Delegates
{
    public delegate void TouchCompletedEventHandler(VisualElement sender, TouchCompletedEventArgs args);
}
