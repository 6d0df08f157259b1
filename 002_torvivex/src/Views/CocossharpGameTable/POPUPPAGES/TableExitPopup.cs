/*
 * A confirmation popup built from TablePopupLayout pieces. Its message is chosen each time the
 * page appears, from IsInGame, so the caller sets that flag before showing it. Yes closes the
 * popup and then raises PopupCommand with the single field "EXITTABLE". No only closes it. Leaving
 * the screen by any route clears IsPageOpen.
 */
using System;
using System.Threading.Tasks;
using Rg.Plugins.Popup.Pages;
using torvivex.UtilityClasses;
using torvivex.Views.ActionButton;
using Xamarin.Forms;

namespace torvivex.Views.CocossharpGameTable.POPUPPAGES
{
    /// <summary>
    /// Asks a seated player to confirm leaving the table; Yes raises ["EXITTABLE"].
    /// </summary>
    public class TableExitPopup : PopupPage
    {
        public event PopupCommandDelegate PopupCommand;
        public bool IsPageOpen { get; set; }
        /// <summary>True while the player holds cards in the running hand.</summary>
        public bool IsInGame { get; set; }

        readonly Label LblMessage = TablePopupLayout.NewLabel();

        public TableExitPopup()
        {
            SubmitImage BtnYes = TablePopupLayout.NewButton("Yes");
            BtnYes.Completed += async (s, e) =>
            {
                // The close is awaited before the command is raised. A failed close is only
                // logged, so the command is raised either way.
                await ClosePopup();
                PopupCommand?.Invoke(new string[] { "EXITTABLE" });
            };
            SubmitImage BtnNo = TablePopupLayout.NewButton("No");
            BtnNo.Completed += async (s, e) => await ClosePopup();
            Content = TablePopupLayout.NewPanel(TablePopupLayout.NewLabel("Leave Table", 20), LblMessage, TablePopupLayout.NewButtonRow(BtnYes, BtnNo));
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // This is set here rather than in the constructor, so a reused instance reflects the
            // current IsInGame each time it is shown.
            LblMessage.Text = IsInGame ? "You are in a hand. Do you want to leave the table?" : "Do you want to leave the table?";
        }

        async Task ClosePopup()
        {
            try
            {
                await TablePopupLayout.ClosePopup(this);
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error TableExitPopup ClosePopup " + ex.Message);
            }
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            // This runs however the page leaves the screen: by Yes, by No or by any other removal.
            IsPageOpen = false;
        }
    }
}
