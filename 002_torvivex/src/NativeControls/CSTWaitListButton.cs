using System;
using torvivex.Views.ActionButton;
using Xamarin.Forms;

namespace torvivex.NativeControls
{
    /// <summary>
    /// The wait-list button: shows "Wait List (n)" with the number of players waiting
    /// (ButtonValue) and raises Clicked when tapped.
    /// </summary>
    public class CSTWaitListButton : ContentView
    {
        public event EventHandler Clicked;

        readonly SubmitImage WaitListButton = new SubmitImage { RegularSource = "BtnBlank.png", LabelText = "Wait List (0)", WidthRequest = 130, HeightRequest = 40 };
        int _ButtonValue;

        public int ButtonValue
        {
            get => _ButtonValue;
            set
            {
                _ButtonValue = value;
                WaitListButton.LabelText = $"Wait List ({value})";
            }
        }

        public CSTWaitListButton()
        {
            WaitListButton.Completed += (s, e) => Clicked?.Invoke(this, EventArgs.Empty);
            Content = WaitListButton;
        }
    }
}
