/*
 * A popup page shows withdrawal figures from a WithdrawConditionsData object in labels and lets
 * the user confirm or dismiss them. Yes proceeds only when the eligible amount parses above zero:
 * it removes the popup from the popup stack and then raises PopupConfirm. No, the close control
 * and the back button raise PopupClose instead. Every handler catches exceptions and writes them
 * to the trace log rather than rethrowing them.
 */
using System;
using System.Threading.Tasks;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using torvivex.UtilityClasses;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms.Xaml;
using torvivex.Models;
using torvivex.LanguageHelpers;
using torvivex.Views.CocossharpGameTable.POPUPPAGES;
using System.Linq;
using TouchEffect.EventArgs;

namespace torvivex.Views.Cashier
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class WithdrawConfirmPopup : PopupPage
    {
        public event PopupCloseDelegate PopupConfirm;
        public event PopupCloseDelegate PopupClose;
        public bool IsPageOpen = false;
        /// <summary>
        /// Held from the constructor and read by ShowWithdrawDataList and OnBtnYes.
        /// </summary>
        WithdrawConditionsData ObjWithdrawData;
        public WithdrawConfirmPopup(WithdrawConditionsData ObjWithdraw)
        {
            InitializeComponent();
            ObjWithdrawData = ObjWithdraw;
        }
        #region LIFE CYCLE
        protected override void OnAppearing()
        {
            base.OnAppearing();
            // The labels are filled again on every appearance, not just once in the constructor.
            ShowWithdrawDataList();
        }

        public void ShowWithdrawDataList()
        {
            try
            {
                lblWithdrawAmount.Text = "Withdraw Amount : " + ObjWithdrawData.WithdrawAmount;
                lblActualWithdrawAmount.Text = "Eligible Withdraw Amount: " + ObjWithdrawData.ActualWithdraw;
                lblWagerCharge.Text = "Wager Charge : " + ObjWithdrawData.WagerCharge;
                lblAccumWager.Text = "Accumulated Wager : " + ObjWithdrawData.AccumWagere;
                lblExpectedVIP.Text = "Expected VIP Point : " + ObjWithdrawData.ExpectedVIPPoint;
                lblAccumVIP.Text = "Accumulated VIP : " + ObjWithdrawData.AccumVIP;
                lblTDS.Text = "TDS Amount : " + ObjWithdrawData.TDSAmount;

                double Winnings = Convert.ToDouble(ObjWithdrawData.TotalWithdrawal) - Convert.ToDouble(ObjWithdrawData.TotalDeposit);
                lblFormulaValues.Text = string.Format("{0} = {1} - {2} ", Winnings, ObjWithdrawData.TotalWithdrawal, ObjWithdrawData.TotalDeposit);
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error ShowWithdrawDataList : " + ex.Message);
            }
        }
        #endregion
        #region CLICK EVENTS
        async void OnBtnYes(VisualElement sender, TouchCompletedEventArgs args)
        {
            try
            {
                // A value of 0 or below shows the toast and keeps the popup open. Non-numeric text
                // throws and is only logged.
                if (Convert.ToDouble(ObjWithdrawData.ActualWithdraw) > 0)
                {
                    // Removal is awaited before the event is raised, so subscribers run after the
                    // popup has left the stack.
                    await ClosePopup();

                    PopupConfirm?.Invoke();
                }
                else
                {
                    CustomToast.ShortMessage("Eligible withdraw amount must be greater than zero!!");
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error WithdrawConfirmPopup OnBtnYes " + ex.Message);
            }
        }
        async void OnBtnNo(VisualElement sender, TouchCompletedEventArgs args)
        {
            try
            {
                await ClosePopup();

                PopupClose?.Invoke();
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error WithdrawConfirmPopup OnBtnNo " + ex.Message);
            }
        }
        async void OnBtnClosePopup(object sender, EventArgs args)
        {
            try
            {
                await ClosePopup();

                PopupClose?.Invoke();
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error WithdrawConfirmPopup OnBtnClosePopup " + ex.Message);
            }
        }
        #endregion
        #region COMMON METHODS
        public async Task ClosePopup()
        {
            try
            {
                // The Contains check makes a second close call, or one after the page was already
                // removed, do nothing.
                if (PopupNavigation.Instance.PopupStack.Contains(this))
                {
                    await PopupNavigation.Instance.RemovePageAsync(this);
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error WithdrawConfirmPopup-ClosePopup " + ex.Message);
            }
        }
        #endregion
        #region BACKBUTTON EVENTS
        protected override bool OnBackButtonPressed()
        {
            // Raises PopupClose without calling ClosePopup. Returning false leaves the back press
            // to the default handling.
            PopupClose?.Invoke();
            return false;
        }
        #endregion
        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            IsPageOpen = false;
            // Content is cleared after the base call, so this instance no longer shows its layout.
            Content = null;
        }
    }
}
