namespace torvivex.NativeControls
{
    /// <summary>
    /// Adds nothing to Editor. Its only role is to be a separate type.
    /// </summary>
    public class NativeEditor : Xamarin.Forms.Editor
    {
    }
}
