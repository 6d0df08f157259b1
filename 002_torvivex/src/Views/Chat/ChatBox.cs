using System;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using Rg.Plugins.Popup.Pages;
using torvivex.Models;
using torvivex.UtilityClasses;
using torvivex.Views.ActionButton;
using Xamarin.Forms;

namespace torvivex.Views.Chat
{
    /// <summary>
    /// The table's chat: the lines said at the table, oldest first, and an entry whose text Send
    /// hands on through PopupCommand as ["CHAT", text]; Close hands on ["CLOSECHAT", ""].
    /// </summary>
    public class ChatBox : PopupPage
    {
        public event ChatCommandDelegate PopupCommand;

        readonly ObservableCollection<ChatLine> ChatLines = new ObservableCollection<ChatLine>();
        readonly Entry ChatEntry = new Entry { Placeholder = "Type a message", TextColor = Color.White, WidthRequest = 300 };

        public ChatBox()
        {
            var ChatList = new ListView
            {
                ItemsSource = ChatLines,
                HeightRequest = 250,
                HasUnevenRows = true,
                ItemTemplate = new DataTemplate(() =>
                {
                    var LblName = new Label { TextColor = Color.Gold, FontSize = App.DefaultFontSize10 };
                    LblName.SetBinding(Label.TextProperty, nameof(ChatLine.PlayerName));
                    var LblMessage = new Label();
                    LblMessage.SetBinding(Label.TextProperty, nameof(ChatLine.Message));
                    LblMessage.SetBinding(Label.TextColorProperty, nameof(ChatLine.TextColor));
                    LblMessage.SetBinding(Label.FontSizeProperty, nameof(ChatLine.FontSize));
                    return new ViewCell { View = new StackLayout { Spacing = 0, Children = { LblName, LblMessage } } };
                })
            };
            SubmitImage BtnSend = TablePopupLayout.NewButton("Send");
            BtnSend.Completed += (s, e) =>
            {
                if (!string.IsNullOrWhiteSpace(ChatEntry.Text))
                    PopupCommand?.Invoke(new[] { "CHAT", ChatEntry.Text.Trim() });
                ChatEntry.Text = "";
            };
            SubmitImage BtnClose = TablePopupLayout.NewButton("Close");
            BtnClose.Completed += async (s, e) =>
            {
                PopupCommand?.Invoke(new[] { "CLOSECHAT", "" });
                await TablePopupLayout.ClosePopup(this);
            };
            Content = TablePopupLayout.NewPanel(ChatList, ChatEntry, TablePopupLayout.NewButtonRow(BtnSend, BtnClose));
        }

        /// <summary>
        /// A line said at the table joins the chat (a ChatAddDelegate), in the colour and size of
        /// the chat settings: the dealer's colour for the dealer, the players' colour otherwise.
        /// </summary>
        public Task AddChat(ChatLine ChatCommand)
        {
            ChatCommand.TextColor = Color.FromHex(ChatCommand.PlayerName == "Dealer" ? SettingsImplementationChanges.DealerChatColor : SettingsImplementationChanges.PlayerChatColor);
            ChatCommand.FontSize = Device.GetNamedSize((NamedSize)Enum.Parse(typeof(NamedSize), SettingsImplementationChanges.ChatFontSize), typeof(Label));
            ChatLines.Add(ChatCommand);
            return Task.CompletedTask;
        }
    }
}
