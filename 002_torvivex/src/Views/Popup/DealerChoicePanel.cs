using System;
using Xamarin.Forms;
using Rg.Plugins.Popup.Pages;

namespace torvivex.Views.Popup
{
    public class DealerChoicePanel : PopupPage
    {
    }
}
