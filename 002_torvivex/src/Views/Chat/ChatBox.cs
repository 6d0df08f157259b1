using System;
using Xamarin.Forms;
using Rg.Plugins.Popup.Pages;

namespace torvivex.Views.Chat
{
    public class ChatBox : PopupPage
    {
    }
}
