using Xamarin.Forms;

namespace torvivex.NativeControls
{
    /// <summary>
    /// A player's profile picture; the platform renderer draws it cropped to a circle.
    /// </summary>
    public class NativeProfileImage : Image
    {
    }
}
