// Stand-in for the TouchEffect plug-in (not served by NuGet here): the arguments of a completed
// touch, carrying the touched control's command parameter.
namespace TouchEffect.EventArgs
{
    public class TouchCompletedEventArgs : System.EventArgs
    {
        public object Parameter { get; }

        public TouchCompletedEventArgs(object parameter)
        {
            Parameter = parameter;
        }
    }
}
