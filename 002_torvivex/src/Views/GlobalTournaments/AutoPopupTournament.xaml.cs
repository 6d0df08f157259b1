/*
 * Shows the shared list of running tournaments in a popup, lets the user tick several, and on Join
 * asks the view model to load each ticked one. The list control is bound straight to
 * ModCommon.RunningTourneyList, so a tap changes the item objects in that shared list and the
 * selection lives there rather than on the page. Join reads the ticked ids back from the same list
 * and checks the table limit against ModCommon.ActiveGameList. It then closes the popup, sends a
 * loading-page message and requests data per id. Closing the page clears the shared list, so both
 * the entries and their ticks are gone afterwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Plugin.Settings;
using torvivex.Models;
using torvivex.UtilityClasses;
using torvivex.ViewModels.GlobalTourneys;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using static torvivex.UtilityClasses.ModCommon;
using static Plugin.Settings.CrossSettings;
using Newtonsoft.Json;
using Rg.Plugins.Popup.Animations;
using Rg.Plugins.Popup.Enums;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;

namespace torvivex.Views.GlobalTournaments
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AutoPopupTournament : PopupPage
    {
        /// <summary>
        /// Used only by Join, to request each selected tournament's data.
        /// </summary>
        CommonPagesViewModel vm = new CommonPagesViewModel();

        /// <summary>
        /// Only reset here, in OnDisappearing; nothing in this class sets it to true.
        /// </summary>
        public bool IsPageOpen = false;

        public AutoPopupTournament()
        {
            InitializeComponent();

            
        }
        protected override void OnAppearing()
        {
            try
            {
                base.OnAppearing();
                BindRunningTourneyList();                
            }
            catch (Exception ex)
            {

                TraceLog("Error AutoPopupTournament-OnAppearing " + ex.Message);

            }
        }

        public void BindRunningTourneyList()
        {
            try
            {

                // Binds the shared list itself, so the tap handler's changes to items are visible
                // to the Join handler.
                ActiveTourneyList.ItemsSource = ModCommon.RunningTourneyList;

            }
            catch (Exception ex)
            {

                TraceLog("Error AutoPopupTournament-BindRunningTourneyList " + ex.Message);

            }
        }
        
        private async void Handle_ItemTapped(object sender, ItemTappedEventArgs e)
        {
            try
            {
                if (e.Item != null)
                {
                    // Dynamic binding resolves IsTourneyChecked and TournamentCheckBoxImage at run
                    // time. An item lacking them throws, and the catch below logs the error.
                    dynamic item = e.Item;

                    // Flips the flag and keeps the checkbox image in step with it: ticked pairs
                    // with Tourney_TickOn, unticked with Tourney_TickOff.
                    if (item.IsTourneyChecked)
                    {
                        item.IsTourneyChecked = false;
                        item.TournamentCheckBoxImage = "Tourney_TickOff";
                    }
                    else
                    {
                        item.IsTourneyChecked = true;
                        item.TournamentCheckBoxImage = "Tourney_TickOn";
                    }
                }

            }
            catch (Exception ex)
            {
                TraceLog("Error AutoPopupTournament-Handle_ItemTapped " + ex.Message);

            }

        }

        private void OnBtnClosePopup(object sender, EventArgs args)
        {
            ClosePopup();
        }

        /// <summary>
        /// The Cancel button and the close button both end in ClosePopup.
        /// </summary>
        private void OnBtnCancelClick(VisualElement sender, TouchEffect.EventArgs.TouchCompletedEventArgs args)
        {
            ClosePopup();
        }

        private async void OnBtnJoinClick(VisualElement sender, TouchEffect.EventArgs.TouchCompletedEventArgs args)
        {
            try
            {

                // ToList copies the ids before ClosePopup runs. OnDisappearing clears
                // RunningTourneyList, and the loop below must not depend on it.
                List<string> CheckedTourneyIds = ModCommon.RunningTourneyList.Where(m => m.IsTourneyChecked == true).Select(m => m.TournamentId).ToList();

                if (CheckedTourneyIds.Count>0)
                {
                    if (CanOpenTable(CheckedTourneyIds.Count))
                    {
                        ClosePopup();
                                             
                        // The message is sent with the current App as the sender.
                        MessagingCenter.Send((App)Application.Current, "AddGameLoadingPage");
                        
                        for (int i = 0; i < CheckedTourneyIds.Count; i++)
                        {
                            // One request is made per ticked tournament, in list order.
                            vm.GetRunningTourneyData(CheckedTourneyIds[i].ToString());
                        }                        

                        // Also dismisses a modal page beneath the popup, if one is open.
                        if (Navigation.ModalStack.Count > 0)
                        {
                            await Navigation.PopModalAsync();
                        }
                    }
                    else
                    {
                        CustomToast.LongMessage("You can play " + ModCommon.MaxTableOpenCount.ToString() + " tables at a time!!!");
                    }

                }
                else
                {
                    CustomToast.ShortMessage("Please select tournament to join!");
                }
                
            }
            catch (Exception ex)
            {

                TraceLog("Error OnBtnJoinClick " + ex.Message);

            }          

        }
        /// <summary>
        /// Returns false when open games plus the new ones exceed MaxTableOpenCount. With 2 open
        /// and a limit of 3, joining 1 is allowed (3) and joining 2 is refused (4).
        /// </summary>
        public bool CanOpenTable(int tableCount)
        {
            try
            {
                if (ModCommon.ActiveGameList.Count + tableCount > ModCommon.MaxTableOpenCount)
                {

                    return false;
                }
            }
            catch (Exception ex)
            {
                TraceLog(String.Format("GameTable - SetTableLimit {0} {1}", ex.Message, ex.StackTrace));
            }
            // If the count check throws, the error is logged and the table is allowed.
            return true;
        }
        public void ClosePopup()
        {
            try
            {
                // The check keeps a page that is not on the popup stack from being removed.
                // RemovePageAsync is not awaited, so this method returns before removal finishes.
                if (Rg.Plugins.Popup.Services.PopupNavigation.Instance.PopupStack.Contains(this))
                {
                    Rg.Plugins.Popup.Services.PopupNavigation.Instance.RemovePageAsync(this);
                }
            }
            catch (Exception ex)
            {
                TraceLog("Error AutoPopupTournament ClosePopup " + ex.Message + ex.StackTrace);
            }
        }
        protected override void OnDisappearing()
        {

            try
            {
                base.OnDisappearing();
                IsPageOpen = false;
                // Empties the shared list on every close, so the next open starts with whatever
                // entries are refilled elsewhere.
                ModCommon.RunningTourneyList.Clear();
            }
            catch (Exception)
            {


            }

        }
        
    }
}
