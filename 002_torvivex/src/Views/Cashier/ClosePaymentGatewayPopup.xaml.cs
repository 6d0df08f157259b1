/*
 * Shows a confirmation popup whose Yes, No and close handlers remove it from the Rg.Plugins.Popup
 * stack, and Yes also raises PopupClose once that removal has been awaited. Removal happens only
 * while IsPageOpen is true, a flag this class clears on disappearing but never sets, so whoever
 * pushes the popup must set it. Exceptions are caught and written to the trace log rather than
 * thrown.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Rg.Plugins.Popup.Services;
using TouchEffect.EventArgs;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using torvivex.UtilityClasses;
using torvivex.Views.CocossharpGameTable.POPUPPAGES;

namespace torvivex.Views.Cashier
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ClosePaymentGatewayPopup : Rg.Plugins.Popup.Pages.PopupPage
    {
        public bool IsPageOpen;

        public event PopupCloseDelegate PopupClose;
        public ClosePaymentGatewayPopup()
        {
            InitializeComponent();
        }

        private async void OnBtnYes(VisualElement sender, TouchCompletedEventArgs args)
        {
            try
            {
                // Awaiting removal first means PopupClose subscribers run after the page has left
                // the stack.
                await ClosePopup();

                PopupClose?.Invoke();
            }
            catch (Exception error)
            {
                ModCommon.TraceLog("Error ClosePaymentGatewayPopup OnBtnYes " + error.Message);
            }
        }
        private async void OnBtnNo(VisualElement sender, TouchCompletedEventArgs args)
        {
            try
            { 
                await ClosePopup();
            }
            catch (Exception error)
            {
                ModCommon.TraceLog("Error ClosePaymentGatewayPopup OnBtnNo " + error.Message);
            }
        }
        private async void OnBtnClosePopup(object sender, EventArgs args)
        {
            await ClosePopup();
        }
        /// <summary>
        /// Does nothing unless IsPageOpen is true and this page is still on the popup stack, so a
        /// second call does not try to remove the page again.
        /// </summary>
        public async Task ClosePopup()
        {
            try
            {
                if (IsPageOpen)
                {
                    if (PopupNavigation.Instance.PopupStack.Contains(this))
                    {
                        await PopupNavigation.Instance.RemovePageAsync(this);
                    }
                }
            }
            catch (Exception error)
            {
                ModCommon.TraceLog("Error ClosePaymentGatewayPopup-ClosePopup " + error.Message);
            }
        }

        protected override bool OnBackButtonPressed()
        {
            return false;
        }
        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            // Clearing the flag here makes later ClosePopup calls do nothing.
            IsPageOpen = false;
            Content = null;
        }
    }
}
