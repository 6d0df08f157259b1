using System;
using torvivex.UtilityClasses;
using torvivex.Views.ActionButton;
using torvivex.Views.CocossharpGameTable.POPUPPAGES;
using Xamarin.Forms;

namespace torvivex.Views.GameTables.SubViews
{
    /// <summary>
    /// Tournament ICM deal panel: shows the final deal and how many players are ready; Accept
    /// raises ["ICMACCEPT"], Decline raises ["ICMDECLINED"].
    /// </summary>
    public class TourneyDealDetailsView : ContentView
    {
        public event PopupCommandDelegate PopupCommand;

        string _ReadyToDeal;
        /// <summary>Number of players who accepted the deal, as the server sends it.</summary>
        public string ReadyToDeal
        {
            get => _ReadyToDeal;
            set { _ReadyToDeal = value; ShowReadyCount(); }
        }

        int TotalPlayers;
        readonly Label LblDealDetails = TablePopupLayout.NewLabel();
        readonly Label LblDealAmount = TablePopupLayout.NewLabel();
        readonly Label LblReady = TablePopupLayout.NewLabel();

        public TourneyDealDetailsView()
        {
            SubmitImage BtnAccept = TablePopupLayout.NewButton("Accept");
            BtnAccept.Completed += (s, e) =>
            {
                PopupCommand?.Invoke(new string[] { "ICMACCEPT" });
                ClosePopup();
            };
            SubmitImage BtnDecline = TablePopupLayout.NewButton("Decline");
            BtnDecline.Completed += (s, e) =>
            {
                PopupCommand?.Invoke(new string[] { "ICMDECLINED" });
                ClosePopup();
            };
            Content = TablePopupLayout.NewPanel(TablePopupLayout.NewLabel("Deal", 20), LblDealDetails, LblDealAmount, LblReady, TablePopupLayout.NewButtonRow(BtnAccept, BtnDecline));
        }

        /// <summary>
        /// Fills the panel from FINALDEAL: the deal text (field 2), the number of players (field 1)
        /// and the amount (field 3).
        /// </summary>
        public void LoadTourneyDealInfo(string DealDetails, int Players, int DealAmount)
        {
            try
            {
                TotalPlayers = Players;
                LblDealDetails.Text = DealDetails;
                LblDealAmount.Text = "Deal Amount : " + DealAmount;
                ShowReadyCount();
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error TourneyDealDetailsView LoadTourneyDealInfo " + ex.Message);
            }
        }

        void ShowReadyCount() => LblReady.Text = "Ready To Deal : " + ReadyToDeal + "/" + TotalPlayers;

        public void ClosePopup()
        {
            try
            {
                this.Animate("HIDEDEALPANEL", new Animation(v => { this.IsVisible = false; }, 0, 1), 1, 1, Easing.Linear);
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error TourneyDealDetailsView ClosePopup " + ex.Message);
            }
        }
    }
}
