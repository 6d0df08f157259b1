using System;
using torvivex.UtilityClasses;
using torvivex.Views.ActionButton;
using torvivex.Views.GameTables.SubViews;
using Xamarin.Forms;

namespace torvivex.NativeControls
{
    /// <summary>
    /// The player's turn buttons: Pack, Blind, Chaal, Show and Side Show. A tap raises
    /// OnButtonClickEvent with the action (PACK, BLIND, CHAAL, SHOW, SIDESHOW) and the amount the
    /// button shows; taps are ignored while the table is not the active tab.
    /// </summary>
    public class CSTTeenPattiActionBtns : ContentView
    {
        public event ButtonClickDelegate OnButtonClickEvent;

        readonly SubmitImage PackButton;
        readonly SubmitImage BlindButton;
        readonly SubmitImage ChaalButton;
        readonly SubmitImage ShowButton;
        readonly SubmitImage SideShowButton;
        double BlindAmount;
        double ChaalAmount;

        /// <summary>
        /// False while another open table is on top.
        /// </summary>
        public bool IsActiveTab { get; set; } = true;

        public CSTTeenPattiActionBtns()
        {
            PackButton = NewButton("ActionBtn_Red.png", "Pack", "PACK", () => 0);
            BlindButton = NewButton("ActionBtn_Blue.png", "Blind", "BLIND", () => BlindAmount);
            ChaalButton = NewButton("ActionBtn_Green.png", "Chaal", "CHAAL", () => ChaalAmount);
            ShowButton = NewButton("ActionBtn_Orange.png", "Show", "SHOW", () => 0);
            SideShowButton = NewButton("ActionBtn_Orange.png", "Side Show", "SIDESHOW", () => 0);
            Content = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                HorizontalOptions = LayoutOptions.Center,
                Spacing = 8,
                Children = { PackButton, BlindButton, ChaalButton, ShowButton, SideShowButton }
            };
        }

        /// <summary>
        /// Shows the buttons for this turn: Pack always, Blind and Chaal with their amounts when
        /// above 0, Show and Side Show when allowed.
        /// </summary>
        public void ShowActionButtons(double Blind, double Chaal, bool IsShowAllowed, bool IsSideShowAllowed)
        {
            try
            {
                BlindAmount = Blind;
                ChaalAmount = Chaal;
                BlindButton.LabelText = $"Blind {Blind}";
                ChaalButton.LabelText = $"Chaal {Chaal}";
                BlindButton.IsVisible = Blind > 0;
                ChaalButton.IsVisible = Chaal > 0;
                ShowButton.IsVisible = IsShowAllowed;
                SideShowButton.IsVisible = IsSideShowAllowed;
                IsVisible = true;
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error CSTTeenPattiActionBtns ShowActionButtons " + ex.Message);
            }
        }

        SubmitImage NewButton(string Image, string Text, string ActionType, Func<double> ActionValue)
        {
            var ObjButton = new SubmitImage { RegularSource = Image, LabelText = Text, WidthRequest = 110, HeightRequest = 45 };
            ObjButton.Completed += (s, e) =>
            {
                try
                {
                    if (IsActiveTab)
                    {
                        OnButtonClickEvent?.Invoke(ActionType, ActionValue());
                    }
                }
                catch (Exception ex)
                {
                    ModCommon.TraceLog("Error CSTTeenPattiActionBtns " + ActionType + " " + ex.Message);
                }
            };
            return ObjButton;
        }
    }
}
