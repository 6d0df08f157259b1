using System;
using Xamarin.Forms;
using Rg.Plugins.Popup.Pages;

namespace torvivex.Views.CocossharpGameTable.POPUPPAGES
{
    public class GameTableSettingPopup : PopupPage
    {
    }
}
