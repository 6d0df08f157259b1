/*
 * A Forms label subclass that adds no members of its own.
 */
namespace torvivex.NativeControls
{
    public class NativeLabel : Xamarin.Forms.Label
    {
    }
}
