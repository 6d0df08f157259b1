using System;
using System.Globalization;
using TouchEffect.EventArgs;
using Xamarin.Forms;

namespace torvivex.Views.ActionButton
{
    /// <summary>
    /// Image button with a caption. A touch raises Tapped when it starts and Completed, carrying
    /// CommandParameter, when it ends; the image shrinks to PressedScale while pressed.
    /// </summary>
    public class SubmitImage : ContentView
    {
        public static readonly BindableProperty RegularSourceProperty = BindableProperty.Create(nameof(RegularSource), typeof(string), typeof(SubmitImage), propertyChanged: (b, o, n) => ((SubmitImage)b).ButtonImage.Source = (string)n);
        public static readonly BindableProperty LabelTextProperty = BindableProperty.Create(nameof(LabelText), typeof(string), typeof(SubmitImage), propertyChanged: (b, o, n) => ((SubmitImage)b).ButtonLabel.Text = (string)n);
        public static readonly BindableProperty LabelFontSizeProperty = BindableProperty.Create(nameof(LabelFontSize), typeof(string), typeof(SubmitImage), propertyChanged: (b, o, n) => ((SubmitImage)b).ButtonLabel.FontSize = double.Parse((string)n, CultureInfo.InvariantCulture));
        public static readonly BindableProperty CheckTextColorProperty = BindableProperty.Create(nameof(CheckTextColor), typeof(string), typeof(SubmitImage), propertyChanged: (b, o, n) => ((SubmitImage)b).ButtonLabel.TextColor = Color.FromHex((string)n));
        public static readonly BindableProperty RegularScaleProperty = BindableProperty.Create(nameof(RegularScale), typeof(double), typeof(SubmitImage), 1d, propertyChanged: (b, o, n) => ((SubmitImage)b).ButtonImage.Scale = (double)n);
        public static readonly BindableProperty PressedScaleProperty = BindableProperty.Create(nameof(PressedScale), typeof(double), typeof(SubmitImage), 0.9d);
        public static readonly BindableProperty CommandParameterProperty = BindableProperty.Create(nameof(CommandParameter), typeof(object), typeof(SubmitImage));

        public event EventHandler Tapped;
        public event TouchEffect.Delegates.TouchCompletedEventHandler Completed;

        readonly Image ButtonImage = new Image { Aspect = Aspect.Fill };
        readonly Label ButtonLabel = new Label { HorizontalTextAlignment = TextAlignment.Center, VerticalTextAlignment = TextAlignment.Center };

        public string RegularSource { get => (string)GetValue(RegularSourceProperty); set => SetValue(RegularSourceProperty, value); }
        public string LabelText { get => (string)GetValue(LabelTextProperty); set => SetValue(LabelTextProperty, value); }
        public string LabelFontSize { get => (string)GetValue(LabelFontSizeProperty); set => SetValue(LabelFontSizeProperty, value); }
        public string CheckTextColor { get => (string)GetValue(CheckTextColorProperty); set => SetValue(CheckTextColorProperty, value); }
        public double RegularScale { get => (double)GetValue(RegularScaleProperty); set => SetValue(RegularScaleProperty, value); }
        public double PressedScale { get => (double)GetValue(PressedScaleProperty); set => SetValue(PressedScaleProperty, value); }
        public object CommandParameter { get => GetValue(CommandParameterProperty); set => SetValue(CommandParameterProperty, value); }

        public SubmitImage()
        {
            Content = new Grid { Children = { ButtonImage, ButtonLabel } };
            var ObjTap = new TapGestureRecognizer();
            ObjTap.Tapped += OnTouch;
            GestureRecognizers.Add(ObjTap);
        }

        void OnTouch(object sender, EventArgs e)
        {
            ButtonImage.Scale = PressedScale;
            Tapped?.Invoke(this, EventArgs.Empty);
            ButtonImage.Scale = RegularScale;
            Completed?.Invoke(this, new TouchCompletedEventArgs(CommandParameter));
        }
    }
}
