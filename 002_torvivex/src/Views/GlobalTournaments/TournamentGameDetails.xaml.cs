/*
 * Broadcasts a request to show the game table when it is not already open, then closes the current
 * popup and clears IsTapped on both the success and error paths.
 */
using System;
using torvivex.Helpers;
using torvivex.UtilityClasses;
using torvivex.Views.ActionButton;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace torvivex.Views.GlobalTournaments
{
    public partial class TournamentGameDetails : ContentPage, IDisposable
    {
        private async void OpenGameTable()
        {
            try
            {
                if (!ModCommon.IsGameTableOpen)
                {
                    MessagingCenter.Send<App, bool>((App)Application.Current, "ShowTableGameTable", true);
                }
                ModCommon.ClosePopupPage();
                IsTapped = false;
            }
            catch (Exception ex)
            {
                // Cleared here too, so a failure does not leave IsTapped set; the exception is
                // only logged, not rethrown.
                IsTapped = false;
                ModCommon.TraceLog("Error TournamentGameDetails-OpenGameTable " + ex.Message);
            }
        }
    }
}
