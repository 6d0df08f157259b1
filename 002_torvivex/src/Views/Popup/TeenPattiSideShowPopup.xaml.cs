/*
 * Shows the Teen Patti side-show popup, binding its XAML to the view model passed in as an untyped
 * object.
 */
using Rg.Plugins.Popup.Animations;
using Rg.Plugins.Popup.Enums;
using Rg.Plugins.Popup.Pages;
using System;
using torvivex.UtilityClasses;
using torvivex.Views.GameTables;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace torvivex.Views.Popup
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TeenPattiSideShowPopup : PopupPage
    {
        TeenPattiSideShowViewModel vm;
        public TeenPattiSideShowPopup(object sideShowVm)
        {
            try
            {
                // Any type other than TeenPattiSideShowViewModel throws here; the catch logs it
                // and the page is built without bindings or loaded XAML.
                vm = (TeenPattiSideShowViewModel)sideShowVm;
                // Set before InitializeComponent so XAML bindings resolve against the view model
                // as they are created.
                BindingContext = vm;
                InitializeComponent();

            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error TeenPattiSideShow " + ex.Message);
            }
        }
        protected override void OnAppearing()
        {
            base.OnAppearing();
        }

    }
}
