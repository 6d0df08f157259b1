/*
 * Shows a popup listing the players waiting at one table, reloaded from the web service each time
 * the popup appears. The fetch sends TableID to the "GetWaitingPlayersList" call and deserializes
 * the JSON reply into the list's items. On any error the fetch logs and returns null. Both the
 * close button and the page's disappearance raise PopupClose, so a button close can notify
 * listeners twice.
 */
using MR.Gestures;
using Newtonsoft.Json;
using Rg.Plugins.Popup.Pages;
using RoundedBoxView.Forms.Plugin.Abstractions;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using torvivex.Models;
using torvivex.UtilityClasses;
using torvivex.WebCall;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace torvivex.Views.GameTables.SubViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class WaitingPlayersPage : PopupPage
    {
        /// <summary>
        /// Must be set before the popup appears, because the fetch reads it then.
        /// </summary>
        public string TableID;
        #region *** DELEGATES & EVENTS ***

        public event Views.CocossharpGameTable.POPUPPAGES.PopupCloseDelegate PopupClose;
        public event Views.CocossharpGameTable.POPUPPAGES.PopupCommandDelegate PopupCommand;

        #endregion


        public WaitingPlayersPage()
        {
            InitializeComponent();

        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Fire-and-forget: OnAppearing returns before the list is filled.
            BindWaitingPlayerList();
        }

        public async Task<List<WaitingPlayerListDetails>> FetchWaitingPlayerList()
        {
            try
            {
                var filter = new AuthorisedFilter() { TableId = TableID };
                var result = await WebServiceCall.GetDataFromAPI("GetWaitingPlayersList", filter);
                return JsonConvert.DeserializeObject<List<WaitingPlayerListDetails>>(result);
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog(string.Format("ERROR AT ShowAuthorizedList MESSAGE : {0} STACK TRACE : {1}", ex.Message, ex.StackTrace));
                // A null return reaches the binding below and leaves the list with no items.
                return null;
            }
        }

        /// <summary>
        /// Being async void, callers cannot await it, so its own catch must log any failure.
        /// </summary>
        public async void BindWaitingPlayerList()
        {
            try
            {

                var result = await FetchWaitingPlayerList();

                WaitingPlayerList.ItemsSource = result;

            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error Tournament-LoadData " + ex.Message);
            }
        }
       

        #region *** EVENT HANDLING ****

        private void OnBtnClosePopup(object sender, EventArgs args)
        {
            // Listeners are told before the popup is removed from the navigation stack.
            PopupClose?.Invoke();
            Rg.Plugins.Popup.Services.PopupNavigation.Instance.PopAsync();
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            PopupClose?.Invoke();
        }
        #endregion
    }
}
