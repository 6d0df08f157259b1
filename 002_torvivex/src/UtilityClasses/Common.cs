using System;
using System.Threading.Tasks;
using Rg.Plugins.Popup.Animations;
using Rg.Plugins.Popup.Enums;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;

namespace torvivex.UtilityClasses
{
    /// <summary>
    /// Opens the fixed popups that slide in like a pushed page.
    /// </summary>
    public static class Common
    {
        /// <summary>
        /// The pages opened with a push animation.
        /// </summary>
        public enum PushAnimationPage
        {
            GameDetails_Table
        }

        /// <summary>
        /// True from the moment a popup starts opening until it closes.
        /// </summary>
        public static bool OpeningPopup;

        /// <summary>
        /// The popup slides in from the right onto the popup stack, which lies over the pages of
        /// every navigation; OpeningPopup is set until it closes.
        /// </summary>
        public static async Task OpenFixedPopupWithPushAnimation(PopupPage ObjPopup, PushAnimationPage Page, INavigation Navigation)
        {
            try
            {
                OpeningPopup = true;
                ObjPopup.Animation = new MoveAnimation { PositionIn = MoveAnimationOptions.Right, PositionOut = MoveAnimationOptions.Right };
                ObjPopup.Disappearing += (s, e) => OpeningPopup = false;
                await PopupNavigation.Instance.PushAsync(ObjPopup, true);
            }
            catch (Exception ex)
            {
                OpeningPopup = false;
                ModCommon.TraceLog("Error Common-OpenFixedPopupWithPushAnimation " + Page + " " + ex.Message);
            }
        }
    }
}
