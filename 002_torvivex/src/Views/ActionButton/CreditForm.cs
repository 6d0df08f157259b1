using System;
using Xamarin.Forms;
using Rg.Plugins.Popup.Pages;

namespace torvivex.Views.ActionButton
{
    public class CreditForm : PopupPage
    {
    }
}
