/*
 * Popup page base whose one static flag all instances share.
 */
using Rg.Plugins.Popup.Pages;

namespace torvivex.Utility
{
    public class PluginPopUp : PopupPage
    {
        public static bool IsPopupOrToastActiveStatic;
    }
}
