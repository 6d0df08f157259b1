/*
 * A table menu view whose handlers each turn a tap into one call of OnNewSliderClicked with a
 * fixed uppercase action code, leaving the action itself to whoever subscribes.
 */
using Rg.Plugins.Popup.Pages;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;


using System;
using Xamarin.Forms;
using System.Runtime.CompilerServices;
using Xamarin.Essentials;
using Plugin.Settings;
using torvivex.UtilityClasses;

namespace torvivex.Views.GameTables.SubViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TableMenuOption : ContentView
    {
        public event TableMenunDelegate OnMenuClicked;

        public event GameTableMenuClickEvent OnNewSliderClicked;

        public TableMenuOption()
        {
            // Builds the layout from the paired XAML; the controls don't exist until this runs.
            InitializeComponent();
        }

        void SliderReloadClicked(object Sender, EventArgs args)
        {
            // With no subscriber, invoking the event throws NullReferenceException, which is
            // caught and only logged, so the tap does nothing.
            try
            {
                // Subscribers tell the menu items apart only by this string, so the codes must
                // match theirs exactly.
                OnNewSliderClicked("CREDIT");
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error OnSettingsClick_Tapped " + ex.Message);
            }
        }

        void OnSitOutClick(object Sender, EventArgs args)
        {
            try
            {
                // The same pattern as above, with the SITOUT code.
                OnNewSliderClicked("SITOUT");
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error OnSettingsClick_Tapped " + ex.Message);
            }
        }

        void OnMainLobbyClick(object Sender, EventArgs args)
        {
            try
            {
                OnNewSliderClicked("MAINLOBBY");
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error OnSettingsClick_Tapped " + ex.Message);
            }
        }

        void OnLeaveTableClick(object Sender, EventArgs args)
        {
            try
            {
                // The same pattern as above, with the LEAVETABLE code.
                OnNewSliderClicked("LEAVETABLE");
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error OnSettingsClick_Tapped " + ex.Message);
            }
        }
    }
}
