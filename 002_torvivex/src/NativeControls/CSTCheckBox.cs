/*
 * Draws a tappable check box as an image beside a white label in a horizontal stack. IsChecked,
 * both image sources and the text are bindable. A change to IsChecked or to either source reruns
 * UpdateImage, so the image always matches the current state, and a text change goes straight to
 * the label. A tap inverts IsChecked, which redraws the image through its property-changed
 * callback, and then raises OnCheckedChanged with the new value. Setting IsChecked from code
 * redraws the image but raises no event.
 */
using System;
using Xamarin.Forms;

namespace torvivex.NativeControls
{
    /// <summary>
    /// Check box drawn with two images and a text; a tap flips IsChecked and raises
    /// OnCheckedChanged with the new state.
    /// </summary>
    public class CSTCheckBox : ContentView
    {
        /// <summary>
        /// MinCheckboxSize is read when each box is created and sizes its image at 20 by 20.
        /// Changing it later leaves existing boxes at the size they were given.
        /// </summary>
        public static double MaxCheckboxSize = 40;
        public static double MinCheckboxSize = 20;

        public static readonly BindableProperty CheckIDProperty = BindableProperty.Create(nameof(CheckID), typeof(string), typeof(CSTCheckBox));
        public static readonly BindableProperty ChackedImageSourceProperty = BindableProperty.Create(nameof(ChackedImageSource), typeof(string), typeof(CSTCheckBox), propertyChanged: (b, o, n) => ((CSTCheckBox)b).UpdateImage());
        public static readonly BindableProperty UnCheckedImageSourceProperty = BindableProperty.Create(nameof(UnCheckedImageSource), typeof(string), typeof(CSTCheckBox), propertyChanged: (b, o, n) => ((CSTCheckBox)b).UpdateImage());
        public static readonly BindableProperty CheckTextProperty = BindableProperty.Create(nameof(CheckText), typeof(string), typeof(CSTCheckBox), propertyChanged: (b, o, n) => ((CSTCheckBox)b).CheckLabel.Text = (string)n);
        /// <summary>
        /// With a default of false a new box starts unchecked. The callback runs only when the
        /// value actually changes, so setting the same state again does not redraw.
        /// </summary>
        public static readonly BindableProperty IsCheckedProperty = BindableProperty.Create(nameof(IsChecked), typeof(bool), typeof(CSTCheckBox), false, propertyChanged: (b, o, n) => ((CSTCheckBox)b).UpdateImage());

        public event EventHandler<bool> OnCheckedChanged;

        readonly Image CheckImage = new Image { WidthRequest = MinCheckboxSize, HeightRequest = MinCheckboxSize };
        readonly Label CheckLabel = new Label { TextColor = Color.White, VerticalOptions = LayoutOptions.Center };

        public string CheckID { get => (string)GetValue(CheckIDProperty); set => SetValue(CheckIDProperty, value); }
        public string ChackedImageSource { get => (string)GetValue(ChackedImageSourceProperty); set => SetValue(ChackedImageSourceProperty, value); }
        public string UnCheckedImageSource { get => (string)GetValue(UnCheckedImageSourceProperty); set => SetValue(UnCheckedImageSourceProperty, value); }
        public string CheckText { get => (string)GetValue(CheckTextProperty); set => SetValue(CheckTextProperty, value); }
        public bool IsChecked { get => (bool)GetValue(IsCheckedProperty); set => SetValue(IsCheckedProperty, value); }

        public CSTCheckBox()
        {
            Content = new StackLayout { Orientation = StackOrientation.Horizontal, Children = { CheckImage, CheckLabel } };
            var ObjTap = new TapGestureRecognizer();
            ObjTap.Tapped += (s, e) =>
            {
                // A flip always changes the value, so the image is redrawn before subscribers hear
                // the new state.
                IsChecked = !IsChecked;
                OnCheckedChanged?.Invoke(this, IsChecked);
            };
            GestureRecognizers.Add(ObjTap);
        }

        void UpdateImage()
        {
            CheckImage.Source = IsChecked ? ChackedImageSource : UnCheckedImageSource;
        }
    }
}
