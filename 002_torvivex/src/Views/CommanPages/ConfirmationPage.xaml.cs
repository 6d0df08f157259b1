/*
 * A yes/no confirmation popup shown through Rg.Plugins.Popup. Yes raises PopupClose for the caller
 * and then closes the page, while No and the close handler only close it. Closing removes the page
 * only when it is on the popup stack, and on disappearing the page resets IsPageOpen and drops its
 * content.
 */
using Rg.Plugins.Popup.Animations;
using System;
using System.Linq;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using torvivex.UtilityClasses;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using static torvivex.UtilityClasses.AnimationCLS;

namespace torvivex.Views.CommanPages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ConfirmationPage : PopupPage
    {
        public event torvivex.Views.CocossharpGameTable.POPUPPAGES.PopupCloseDelegate PopupClose;
        /// <summary>
        /// Reset to false in OnDisappearing; nothing in this class sets it to true.
        /// </summary>
        public bool IsPageOpen = false;

        public ConfirmationPage()
        {
            InitializeComponent();
        }
        private void OnBtnYes(VisualElement sender, TouchEffect.EventArgs.TouchCompletedEventArgs args)
        {
            try
            {
                // Subscribers run before the page is removed; if a handler throws, the exception
                // is logged and ClosePopup is skipped.
                PopupClose?.Invoke();
                ClosePopup();
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error ConfirmationPage OnBtnYes " + ex.Message);
            }
        }
        private void OnBtnNo(VisualElement sender, TouchEffect.EventArgs.TouchCompletedEventArgs args)
        {
            ClosePopup();
        }
        private void OnBtnClosePopup(object sender, EventArgs args)
        {
            ClosePopup();
        }
        public void ClosePopup()
        {
            try
            {
                // This check keeps a second close, such as a repeated tap, from removing a page
                // that is no longer on the stack.
                if (PopupNavigation.Instance.PopupStack.Contains(this))
                {
                    PopupNavigation.Instance.RemovePageAsync(this, true);
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error ConfirmationPage ClosePopup " + ex.Message);
            }
        }
        protected override bool OnBackButtonPressed()
        {
            // Returning false does not mark the back press as handled.
            return false;
        }
        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            IsPageOpen = false;
            // Content is released here, and InitializeComponent runs only in the constructor, so
            // this instance has no content if it is shown again.
            this.Content = null;
        }
    }
}
