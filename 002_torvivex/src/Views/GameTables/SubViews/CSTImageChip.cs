using System;
using torvivex.UtilityClasses;
using Xamarin.Forms;

namespace torvivex.Views.GameTables.SubViews
{
    /// <summary>
    /// A chip stack (player bet, main pot or side pot): the chip image with the amount beside it.
    /// The stack is shown only while it holds an amount; when the amount goes back to 0 it is
    /// hidden and returns to its default place (DefaultX, DefaultY).
    /// </summary>
    public class CSTImageChip : ContentView
    {
        readonly Image ChipImage = new Image { WidthRequest = 24, HeightRequest = 24, VerticalOptions = LayoutOptions.Center };
        readonly Label ChipValueLabel = new Label { TextColor = Color.White, FontSize = 12, VerticalOptions = LayoutOptions.Center };

        ImageSource _PlayerChipSource;
        double _PlayerChipValue;
        double _DefaultX;
        double _DefaultY;

        public CSTImageChip()
        {
            IsVisible = false;
            Content = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Spacing = 2,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                Children = { ChipImage, ChipValueLabel }
            };
        }

        public ImageSource PlayerChipSource
        {
            get => _PlayerChipSource;
            set
            {
                _PlayerChipSource = value;
                ChipImage.Source = value;
            }
        }

        /// <summary>
        /// Amount on the stack. It is also set from thread-pool continuations (pot collection),
        /// so the views are updated on the main thread.
        /// </summary>
        public double PlayerChipValue
        {
            get => _PlayerChipValue;
            set
            {
                _PlayerChipValue = value;
                if (Device.IsInvokeRequired)
                    Device.BeginInvokeOnMainThread(() => ShowChipValue(value));
                else
                    ShowChipValue(value);
            }
        }

        /// <summary>Default horizontal place of the stack; setting it moves the stack there.</summary>
        public double DefaultX
        {
            get => _DefaultX;
            set
            {
                _DefaultX = value;
                TranslationX = value;
            }
        }

        /// <summary>Default vertical place of the stack; setting it moves the stack there.</summary>
        public double DefaultY
        {
            get => _DefaultY;
            set
            {
                _DefaultY = value;
                TranslationY = value;
            }
        }

        void ShowChipValue(double value)
        {
            try
            {
                ChipValueLabel.Text = ModCommon.ToKMB(value);
                IsVisible = value > 0;
                if (value <= 0)
                {
                    TranslationX = DefaultX;
                    TranslationY = DefaultY;
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error CSTImageChip ShowChipValue " + ex.Message);
            }
        }
    }
}
