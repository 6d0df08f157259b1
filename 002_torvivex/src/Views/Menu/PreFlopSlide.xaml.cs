/*
 * A Xamarin.Forms view that offers three mutually exclusive preflop options, "Disable", "Min" and
 * "BigBlind". Each option's selected mark is shown by setting its opacity to 1 and the other two
 * to 0. A tap handler updates the marks and then raises PrePostCommand with that option's string.
 * UpdatePreflop sets the same marks from a string without raising the event, so a host can restore
 * a saved choice without it coming back as a command.
 */
using System;
using torvivex.Models;
using torvivex.UtilityClasses;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace torvivex.Views.Menu
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PreFlopSlide : ContentView
    {
        /// <summary>
        /// Raised with "Disable", "Min" or "BigBlind"; the null-conditional invoke lets taps work
        /// with no subscriber.
        /// </summary>
        public event PreFlopCommandDelegate PrePostCommand;
        public PreFlopSlide()
        {
            InitializeComponent();
        }

        private void OnItemDisableClick(object sender, EventArgs args)
        {
            try
            {
                Chk_Disable.Opacity = 1;
                Chk_Min.Opacity = 0;
                Chk_BigBlind.Opacity = 0;
                // Because this invoke is inside the try, an exception thrown by a subscriber is
                // logged rather than propagated.
                PrePostCommand?.Invoke("Disable");
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error Menus-OnItemDisableClick " + ex.Message);
            }
        }

        private void OnItemMinClick(object sender, EventArgs args)
        {
            try
            {
                Chk_Disable.Opacity = 0;
                Chk_Min.Opacity = 1;
                Chk_BigBlind.Opacity = 0;
                PrePostCommand?.Invoke("Min");
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error Menus-OnItemMinClick " + ex.Message);
            }
        }

        private void OnItemBigBlindClick(object sender, EventArgs args)
        {
            try
            {
                Chk_Disable.Opacity = 0;
                Chk_Min.Opacity = 0;
                Chk_BigBlind.Opacity = 1;
                PrePostCommand?.Invoke("BigBlind");
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error Menus-OnItemBigBlindClick " + ex.Message);
            }
        }

        /// <summary>
        /// Matching is exact and case-sensitive; any other value, including null, matches no branch
        /// and leaves the marks unchanged.
        /// </summary>
        public void UpdatePreflop(string StrName)
        {
            try
            {
                if (StrName == "Disable")
                {
                    Chk_Disable.Opacity = 1;
                    Chk_Min.Opacity = 0;
                    Chk_BigBlind.Opacity = 0;
                }
                else if (StrName == "Min")
                {
                    Chk_Disable.Opacity = 0;
                    Chk_Min.Opacity = 1;
                    Chk_BigBlind.Opacity = 0;
                }
                else if (StrName == "BigBlind")
                {
                    Chk_Disable.Opacity = 0;
                    Chk_Min.Opacity = 0;
                    Chk_BigBlind.Opacity = 1;
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error Menus-UpdatePreflop " + ex.Message);
            }
        }
    }
}
