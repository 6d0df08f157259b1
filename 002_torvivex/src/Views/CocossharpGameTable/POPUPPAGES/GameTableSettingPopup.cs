/*
 * Shows two table settings as On/Off texts in a popup panel. Each property setter stores its flag
 * and rewrites its control's text at once, so setting AUTOMUCK or IsAutopPostBlind from outside
 * keeps the display in step. Only auto muck answers taps: a tap flips AUTOMUCK and raises
 * PopupCommand with the new value, while auto post blind is display only and raises nothing.
 */
using System;
using Rg.Plugins.Popup.Pages;
using torvivex.UtilityClasses;
using torvivex.Views.ActionButton;
using Xamarin.Forms;

namespace torvivex.Views.CocossharpGameTable.POPUPPAGES
{
    /// <summary>
    /// Table settings: the auto-muck switch, which raises ["AUTOMUCK", "True"|"False"] when
    /// tapped, and the auto-post-blind state the table turns on when a blind is posted.
    /// </summary>
    public class GameTableSettingPopup : PopupPage
    {
        public event PopupCommandDelegate PopupCommand;

        bool _AUTOMUCK;
        /// <summary>Sent as AUTOMUCK.ToString() with every sit-down.</summary>
        public bool AUTOMUCK
        {
            get => _AUTOMUCK;
            // BtnAutoMuck is built by its field initializer, which runs before the constructor, so
            // it already exists when this setter runs.
            set { _AUTOMUCK = value; BtnAutoMuck.LabelText = value ? "On" : "Off"; }
        }

        bool _IsAutopPostBlind;
        public bool IsAutopPostBlind
        {
            get => _IsAutopPostBlind;
            // Setting this raises no command; it only changes the label's text.
            set { _IsAutopPostBlind = value; LblAutoPostBlind.Text = value ? "On" : "Off"; }
        }

        readonly SubmitImage BtnAutoMuck = new SubmitImage { RegularSource = "BtnBlank", LabelText = "Off", WidthRequest = 100, HeightRequest = 40 };
        readonly Label LblAutoPostBlind = new Label { Text = "Off", TextColor = Color.White, FontSize = 16, VerticalTextAlignment = TextAlignment.Center };

        public GameTableSettingPopup()
        {
            BtnAutoMuck.Completed += (s, e) =>
            {
                try
                {
                    // Flipped before sending, so the command carries the state after the tap, e.g.
                    // a tap while Off shows On and sends "True".
                    AUTOMUCK = !AUTOMUCK;
                    PopupCommand?.Invoke(new string[] { "AUTOMUCK", AUTOMUCK.ToString() });
                }
                catch (Exception ex)
                {
                    ModCommon.TraceLog("Error GameTableSettingPopup AutoMuck " + ex.Message);
                }
            };
            // The panel stacks the title, the two setting rows and the close button, in that
            // order.
            Content = TablePopupLayout.NewPanel(
                TablePopupLayout.NewLabel("Settings", 20),
                new StackLayout { Orientation = StackOrientation.Horizontal, Children = { new Label { Text = "Auto Muck", TextColor = Color.White, FontSize = 16, WidthRequest = 160, VerticalTextAlignment = TextAlignment.Center }, BtnAutoMuck } },
                new StackLayout { Orientation = StackOrientation.Horizontal, Children = { new Label { Text = "Auto Post Blind", TextColor = Color.White, FontSize = 16, WidthRequest = 160, VerticalTextAlignment = TextAlignment.Center }, LblAutoPostBlind } },
                TablePopupLayout.NewCloseButton(this));
        }
    }
}
