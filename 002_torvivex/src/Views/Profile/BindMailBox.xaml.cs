/*
 * Shows a popup where the user binds and verifies an email address, backed by a BindMailViewModel
 * that is also its binding context. The constructor reads the app-wide user view model's verified
 * flag to pick the unbound or verified layout. It then subscribes to the view model's loader event
 * so the view model can show or hide the OTP spinner. Taps either forward to the view model's
 * verify-and-bind call or pop the popup stack. On disappearing it clears its open flag, raises
 * PopupClose and drops its content.
 */
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using System;
using torvivex.UtilityClasses;
using torvivex.Views.CocossharpGameTable.POPUPPAGES;
using torvivex.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
namespace torvivex.Views.Profile
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BindMailBox : PopupPage
    {
        public event PopupCloseDelegate PopupClose;
        public bool IsPageOpen = false;
        private BindMailViewModel vm = new BindMailViewModel();
        public BindMailBox()
        {
            // The binding context is set before InitializeComponent so the XAML bindings resolve
            // against vm from the start.
            BindingContext = vm;
            InitializeComponent();
            // A verified email hides the bind form and widens the back label across two columns.
            if (App.objMainUserViewModel.IsEmailVerified == true)
            {
                vm.IsEmailNotbind = false;
                ShowPageLoders("EMAILVERIFIED", true);
            }
            else
            {
                vm.IsEmailNotbind = true;
            }
            // Subscribed after the verified check, so from here on the view model can drive
            // ShowPageLoders by loader name.
            vm.ShowHideRegistrationLoader += (LoaderName, IsShow) =>
            {
                ShowPageLoders(LoaderName, IsShow);
            };
        }

        #region -----------------------------  Command Events --------------------------------------------------------------------
        void CancelHandle_TouchCompleted(VisualElement sender, TouchEffect.EventArgs.TouchCompletedEventArgs args)
        {
            ClosePopup();
        }
        void Handle_TouchCompleted(VisualElement sender, TouchEffect.EventArgs.TouchCompletedEventArgs args)
        {
            try
            {
                // Exceptions thrown synchronously by the view model are logged and swallowed, so
                // the popup stays open.
                vm.OnVerifyAndBindMail();
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error BindMailBox Handle_TouchCompleted " + ex.Message + ex.StackTrace);
            }
        }
        #endregion
        #region ------------------------------  Action Methods --------------------------------------------------------------------
        void OnBtnClosePopup(object sender, EventArgs args)
        {
            ClosePopup();
        }
        #endregion
        #region ------------------------------  Main Methods ----------------------------------------------------------------------
        public void ClosePopup()
        {
            try
            {
                // Pops only when the stack is non-empty; the returned task is not awaited, so
                // ClosePopup returns before the animation ends.
                if (PopupNavigation.Instance.PopupStack.Count > 0)
                    PopupNavigation.Instance.PopAsync(true);
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error BindMailBox ClosePopup " + ex.Message + ex.StackTrace);
            }
        }
        /// <summary>
        /// "SENDEMAILOTP" toggles the spinner, and on show pulses the send button to 0.95 scale and
        /// back over 100 ms each way. "EMAILVERIFIED" spans the back label over two columns. Any
        /// other name does nothing.
        /// </summary>
        public async void ShowPageLoders(string LoderName, bool IsShow)
        {
            try
            {
                if (LoderName == "SENDEMAILOTP")
                {
                    if (IsShow == true)
                    {
                        LoderEmailParentOTP.IsVisible = true;
                        PageEmailLoderOTP.IsRunning = true;
                        await Btn_SendEmailOTP.ScaleTo(0.95, 100);
                        await Btn_SendEmailOTP.ScaleTo(1, 100);
                    }
                    else
                    {
                        LoderEmailParentOTP.IsVisible = false;
                        PageEmailLoderOTP.IsRunning = false;
                    }
                }
                else if (LoderName == "EMAILVERIFIED")
                {
                    Grid.SetColumnSpan(LblBack, 2);
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error Register-ShowPageLoders " + ex.Message);
            }
        }
        #endregion ---------------------------End Main Methods------------     

        #region  ---------------------------Device Buttons-Events---------------
        protected override bool OnBackButtonPressed()
        {
            // Returns false, so this override does not mark the back press as handled.
            return false;
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            IsPageOpen = false;
            //Fire event PageClose
            PopupClose?.Invoke();
            //Remove in memory
            this.Content = null;
        }
        #endregion
    }
}
