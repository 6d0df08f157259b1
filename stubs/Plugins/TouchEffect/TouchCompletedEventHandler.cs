// Stand-in for the TouchEffect plug-in (not served by NuGet here): the handler of a completed
// touch, called with the touched view.
using TouchEffect.EventArgs;
using Xamarin.Forms;

namespace TouchEffect.Delegates
{
    public delegate void TouchCompletedEventHandler(VisualElement sender, TouchCompletedEventArgs args);
}
