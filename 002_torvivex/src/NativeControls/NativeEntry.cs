using Xamarin.Forms;

namespace torvivex.NativeControls
{
    /// <summary>
    /// Entry of the app's forms. IsOnlyNumbers asks for the numeric keyboard; IsPlaneTextBG draws
    /// the entry on a plain background instead of the framed one.
    /// </summary>
    public class NativeEntry : Entry
    {
        public static readonly BindableProperty IsOnlyNumbersProperty = BindableProperty.Create(nameof(IsOnlyNumbers), typeof(bool), typeof(NativeEntry), false, propertyChanged: (b, o, n) => ((NativeEntry)b).Keyboard = (bool)n ? Keyboard.Numeric : Keyboard.Default);
        public static readonly BindableProperty IsPlaneTextBGProperty = BindableProperty.Create(nameof(IsPlaneTextBG), typeof(bool), typeof(NativeEntry), false);

        public bool IsOnlyNumbers { get => (bool)GetValue(IsOnlyNumbersProperty); set => SetValue(IsOnlyNumbersProperty, value); }
        public bool IsPlaneTextBG { get => (bool)GetValue(IsPlaneTextBGProperty); set => SetValue(IsPlaneTextBGProperty, value); }

        /// <summary>The platform draws the entry on its background colour (IsShowBGC), without a border (IsBorderless).</summary>
        public bool IsShowBGC { get; set; }
        public bool IsBorderless { get; set; }
    }
}
