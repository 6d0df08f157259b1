/*
 * Shows a three-option font size picker whose check marks are shown or hidden by opacity. A tap on
 * an option shows only that option's check and raises FontSizeCommand with "Small", "Medium" or
 * "Large". FontSizeViewLoad sets the same check state from a saved name but raises no event, so a
 * page can restore the selection without triggering its own handler.
 */
using System;
using torvivex.UtilityClasses;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace torvivex.Views.Menu
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FontSizeSlide : ContentView
    {
        /// <summary>
        /// Gets the chosen size name; with no subscriber the null-conditional invoke does nothing.
        /// </summary>
        public event FontSizeCommandDelegate FontSizeCommand;
        // Constructor
        public FontSizeSlide()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The check is updated before the event is raised, so it still shows the new choice if a
        /// subscriber throws.
        /// </summary>
        void OnItemSmallClick(object sender, EventArgs args)
        {
            try
            {
                Chk_Small.Opacity = 1;
                Chk_Medium.Opacity = 0;
                Chk_Large.Opacity = 0;
                FontSizeCommand?.Invoke("Small");
            }
            catch (Exception e)
            {
                // Errors from the subscriber are logged and swallowed here, so a failing handler
                // does not crash the tap.
                ModCommon.TraceLog("Error Menus-FontSizeSlide-OnItemSmallClick " + e.Message);
            }
        }
        void OnItemMediumClick(object sender, EventArgs args)
        {
            try
            {
                Chk_Small.Opacity = 0;
                Chk_Medium.Opacity = 1;
                Chk_Large.Opacity = 0;
                FontSizeCommand?.Invoke("Medium");
            }
            catch (Exception e)
            {
                ModCommon.TraceLog("Error Menus-FontSizeSlide-OnItemMediumClick " + e.Message);
            }
        }
        void OnItemLargeClick(object sender, EventArgs args)
        {
            try
            {
                Chk_Small.Opacity = 0;
                Chk_Medium.Opacity = 0;
                Chk_Large.Opacity = 1;
                FontSizeCommand?.Invoke("Large");
            }
            catch (Exception e)
            {
                ModCommon.TraceLog("Error Menus-FontSizeSlide-OnItemLargeClick " + e.Message);
            }
        }

        /// <summary>
        /// Any name other than the three exact, case-sensitive values leaves every check as it was.
        /// For example, null or "small" changes nothing.
        /// </summary>
        public void FontSizeViewLoad(string StrName)
        {
            try
            {
                if (StrName == "Small")
                {
                    Chk_Small.Opacity = 1;
                    Chk_Medium.Opacity = 0;
                    Chk_Large.Opacity = 0;
                }
                else if (StrName == "Medium")
                {
                    Chk_Small.Opacity = 0;
                    Chk_Medium.Opacity = 1;
                    Chk_Large.Opacity = 0;
                }
                else if (StrName == "Large")
                {
                    Chk_Small.Opacity = 0;
                    Chk_Medium.Opacity = 0;
                    Chk_Large.Opacity = 1;
                }
            }
            catch (Exception e)
            {
                ModCommon.TraceLog("Error Menus-FontSizeSlide-OnItemLargeClick " + e.Message);
            }
        }
    }
}
