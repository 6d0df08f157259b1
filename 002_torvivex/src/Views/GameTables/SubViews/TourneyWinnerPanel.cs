/*
 * Shows a tournament result as three centred, wrapping white labels stacked above an OK button on
 * a dark translucent background. AddMessage fills the labels and adds a prefix to the position and
 * prize. OK only hides the panel and never removes it from its parent, so a later AddMessage can
 * refill it and it can be shown again.
 */
using System;
using torvivex.UtilityClasses;
using torvivex.Views.ActionButton;
using Xamarin.Forms;

namespace torvivex.Views.GameTables.SubViews
{
    /// <summary>
    /// Tournament payout panel: the tournament name, the player's finishing position and prize;
    /// OK hides it.
    /// </summary>
    public class TourneyWinnerPanel : ContentView
    {
        /// <summary>
        /// Field initialisers run before the constructor, so these labels already exist when the
        /// constructor puts them in the stack. The name is drawn larger (20) than the position and
        /// prize (16).
        /// </summary>
        readonly Label LblTourneyName = NewLabel(20);
        readonly Label LblPosition = NewLabel(16);
        readonly Label LblPrize = NewLabel(16);

        public TourneyWinnerPanel()
        {
            SubmitImage BtnOK = new SubmitImage { RegularSource = "BtnBlank", LabelText = "OK", WidthRequest = 120, HeightRequest = 45, HorizontalOptions = LayoutOptions.Center };
            // Hiding leaves the panel and its label text in place.
            BtnOK.Completed += (s, e) => IsVisible = false;
            Content = new StackLayout
            {
                BackgroundColor = Color.FromHex("#E6101010"),
                Padding = 15,
                Spacing = 8,
                VerticalOptions = LayoutOptions.Center,
                Children = { LblTourneyName, LblPosition, LblPrize, BtnOK }
            };
        }

        /// <summary>
        /// Fills the panel from TOURNAMENTPAYOUT: position is field 2, prize field 3.
        /// </summary>
        public void AddMessage(string TourneyName, string Position, string Prize)
        {
            try
            {
                LblTourneyName.Text = TourneyName;
                // For example, Position "3" shows "Position : 3". A null Position concatenates as
                // an empty string, which gives "Position : ".
                LblPosition.Text = "Position : " + Position;
                LblPrize.Text = "Prize : " + Prize;
            }
            catch (Exception ex)
            {
                // A failure is only logged, and any label already set keeps its new text.
                ModCommon.TraceLog("Error TourneyWinnerPanel AddMessage " + ex.Message);
            }
        }

        /// <summary>
        /// This must be static, because the field initialisers above cannot call instance methods.
        /// </summary>
        static Label NewLabel(double FontSize) => new Label { TextColor = Color.White, FontSize = FontSize, HorizontalTextAlignment = TextAlignment.Center, LineBreakMode = LineBreakMode.WordWrap };
    }
}
