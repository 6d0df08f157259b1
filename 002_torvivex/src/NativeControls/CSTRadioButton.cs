/*
 * Draws a radio button as a 20 by 20 image beside a white label. The image switches between
 * RadioOn and RadioOff as IsChecked changes. A tap sets IsChecked to true, never false, and then
 * raises OnCheckedChanged with CheckID and true, even when the button was already checked. Turning
 * off the other buttons of a group means setting their IsChecked to false, which redraws them
 * without raising the event.
 */
using System;
using Xamarin.Forms;

namespace torvivex.Views.GameTables.SubViews
{
    /// <summary>
    /// Radio button drawn with an image and a text; a tap checks it and raises OnCheckedChanged
    /// with its CheckID. Unchecking the others of its group is left to the page.
    /// </summary>
    public class CSTRadioButton : ContentView
    {
        public static readonly BindableProperty CheckIDProperty = BindableProperty.Create(nameof(CheckID), typeof(string), typeof(CSTRadioButton));
        public static readonly BindableProperty CheckTextProperty = BindableProperty.Create(nameof(CheckText), typeof(string), typeof(CSTRadioButton), propertyChanged: (b, o, n) => ((CSTRadioButton)b).CheckLabel.Text = (string)n);
        public static readonly BindableProperty IsCheckedProperty = BindableProperty.Create(nameof(IsChecked), typeof(bool), typeof(CSTRadioButton), false, propertyChanged: (b, o, n) => ((CSTRadioButton)b).UpdateImage());

        public event Action<string, bool> OnCheckedChanged;

        /// <summary>
        /// It starts with the off image, which matches IsChecked's default of false.
        /// </summary>
        readonly Image CheckImage = new Image { Source = "RadioOff", WidthRequest = 20, HeightRequest = 20 };
        readonly Label CheckLabel = new Label { TextColor = Color.White, VerticalOptions = LayoutOptions.Center };

        public string CheckID { get => (string)GetValue(CheckIDProperty); set => SetValue(CheckIDProperty, value); }
        public string CheckText { get => (string)GetValue(CheckTextProperty); set => SetValue(CheckTextProperty, value); }
        public bool IsChecked { get => (bool)GetValue(IsCheckedProperty); set => SetValue(IsCheckedProperty, value); }

        public CSTRadioButton()
        {
            Content = new StackLayout { Orientation = StackOrientation.Horizontal, Children = { CheckImage, CheckLabel } };
            var ObjTap = new TapGestureRecognizer();
            ObjTap.Tapped += (s, e) =>
            {
                // If the button is already checked the value does not change and nothing is
                // redrawn, but the event below still fires.
                IsChecked = true;
                OnCheckedChanged?.Invoke(CheckID, IsChecked);
            };
            GestureRecognizers.Add(ObjTap);
        }

        void UpdateImage()
        {
            CheckImage.Source = IsChecked ? "RadioOn" : "RadioOff";
        }
    }
}
